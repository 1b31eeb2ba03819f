using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_OpenTreasureChestToC : IMessage
{
	public const int nMsgID = 91903434;

	private bool bSubMessageFlag;

	public int errCode;

	public byte chestCount;

	public byte keyCount;

	public int result;

	public uint cash;

	/// <summary>
	/// Each element is an unsigned 16-bit value, and the list is length-prefixed on the wire.
	/// </summary>
	public List<ushort> itemInventory = new List<ushort>();

	/// <summary>
	/// Each element is a single byte, so frame values range from 0 to 255.
	/// </summary>
	public List<byte> frameInventory = new List<byte>();

	public uint bingoTicket;

	public byte preStartBonusScoreLV;

	public uint preStartBonusScoreMin;

	public uint preStartBonusScoreMax;

	public uint preStartBonusScore;

	public byte startBonusScoreLV;

	public uint startBonusScoreMin;

	public uint startBonusScoreMax;

	public uint startBonusScore;

	public uint startBonusScoreTotalMax;

	public XXP_TELRERO_V41_0_OpenTreasureChestToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_OpenTreasureChestToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetIntLength(errCode);
		num += Serializer.GetByteLength(chestCount);
		num += Serializer.GetByteLength(keyCount);
		num += Serializer.GetIntLength(result);
		num += Serializer.GetUIntLength(cash);
		// This 4, and the one at the frame list, match the two count ints that Save writes; for 3
		// items and 2 frames, the lists add 4 + 3 × GetUShortLength plus 4 + 2 × GetByteLength.
		num += 4;
		foreach (ushort item in itemInventory)
		{
			num += Serializer.GetUShortLength(item);
		}
		num += 4;
		foreach (byte frame in frameInventory)
		{
			num += Serializer.GetByteLength(frame);
		}
		num += Serializer.GetUIntLength(bingoTicket);
		num += Serializer.GetByteLength(preStartBonusScoreLV);
		num += Serializer.GetUIntLength(preStartBonusScoreMin);
		num += Serializer.GetUIntLength(preStartBonusScoreMax);
		num += Serializer.GetUIntLength(preStartBonusScore);
		num += Serializer.GetByteLength(startBonusScoreLV);
		num += Serializer.GetUIntLength(startBonusScoreMin);
		num += Serializer.GetUIntLength(startBonusScoreMax);
		num += Serializer.GetUIntLength(startBonusScore);
		return num + Serializer.GetUIntLength(startBonusScoreTotalMax);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveByte(stream, chestCount);
		Serializer.SaveByte(stream, keyCount);
		Serializer.SaveInt(stream, result);
		Serializer.SaveUInt(stream, cash);
		// The count is written with stream.Write rather than Serializer, so it is a raw 4-byte
		// big-endian int that Load reads back with ReadInt32.
		stream.Write(IPAddress.HostToNetworkOrder(itemInventory.Count));
		foreach (ushort item in itemInventory)
		{
			Serializer.SaveUShort(stream, item);
		}
		stream.Write(IPAddress.HostToNetworkOrder(frameInventory.Count));
		foreach (byte frame in frameInventory)
		{
			Serializer.SaveByte(stream, frame);
		}
		Serializer.SaveUInt(stream, bingoTicket);
		Serializer.SaveByte(stream, preStartBonusScoreLV);
		Serializer.SaveUInt(stream, preStartBonusScoreMin);
		Serializer.SaveUInt(stream, preStartBonusScoreMax);
		Serializer.SaveUInt(stream, preStartBonusScore);
		Serializer.SaveByte(stream, startBonusScoreLV);
		Serializer.SaveUInt(stream, startBonusScoreMin);
		Serializer.SaveUInt(stream, startBonusScoreMax);
		Serializer.SaveUInt(stream, startBonusScore);
		Serializer.SaveUInt(stream, startBonusScoreTotalMax);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_OpenTreasureChestToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		chestCount = Serializer.LoadByte(stream);
		keyCount = Serializer.LoadByte(stream);
		result = Serializer.LoadInt(stream);
		cash = Serializer.LoadUInt(stream);
		// Both lists are cleared before reading, so a reused instance does not keep entries from
		// an earlier load; a count of zero or less leaves a list empty.
		itemInventory.Clear();
		int itemCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < itemCount; i++)
		{
			ushort item = Serializer.LoadUShort(stream);
			itemInventory.Add(item);
		}
		frameInventory.Clear();
		int frameCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < frameCount; j++)
		{
			byte frame = Serializer.LoadByte(stream);
			frameInventory.Add(frame);
		}
		// Fields after the lists start at an offset that depends on both counts, so a wrong count
		// shifts every remaining value.
		bingoTicket = Serializer.LoadUInt(stream);
		preStartBonusScoreLV = Serializer.LoadByte(stream);
		preStartBonusScoreMin = Serializer.LoadUInt(stream);
		preStartBonusScoreMax = Serializer.LoadUInt(stream);
		preStartBonusScore = Serializer.LoadUInt(stream);
		startBonusScoreLV = Serializer.LoadByte(stream);
		startBonusScoreMin = Serializer.LoadUInt(stream);
		startBonusScoreMax = Serializer.LoadUInt(stream);
		startBonusScore = Serializer.LoadUInt(stream);
		startBonusScoreTotalMax = Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
