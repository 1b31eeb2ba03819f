/*
 * Defines a message with ID 121655722 and converts it to and from a binary stream. It carries an
 * error code, a list of nested pet result messages, a coin amount, two groups of level, range and
 * score values, and a signed petEvtType. The list comes second, right after errCode, as a
 * four-byte count followed by each element. Every later field's position therefore depends on that
 * count and on the element lengths. GetLength, Save and Load must keep the same field order and
 * types, including the byte-sized LV fields and the signed petEvtType.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToC : XDR.IMessage
{
	public const int nMsgID = 121655722;
	private bool bSubMessageFlag;

	public int errCode;
	/// <summary>
	/// Starts empty rather than null. With no results set, Save writes a zero count and GetLength
	/// adds just 4.
	/// </summary>
	public List<XXP_LINEPANGPANG_V25_HatchPetResultInfo> resultList = new List<XXP_LINEPANGPANG_V25_HatchPetResultInfo>();
	public UInt32 coin;
	/// <summary>
	/// Stored as a byte, so its value is limited to 0 through 255. GetLength sizes it with
	/// GetByteLength, while the Min, Max and score fields beside it use the UInt size.
	/// </summary>
	public byte preStartBonusScoreLV;
	public UInt32 preStartBonusScoreMin;
	public UInt32 preStartBonusScoreMax;
	public UInt32 preStartBonusScore;
	public byte startBonusScoreLV;
	public UInt32 startBonusScoreMin;
	public UInt32 startBonusScoreMax;
	public UInt32 startBonusScore;
	public sbyte petEvtType;

	public XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToC.nMsgID);
		}
		nLength += Serializer.GetIntLength(this.errCode);
		// Counts the four bytes of the list count that Save writes with stream.Write(int). With
		// three results, the list adds 4 plus the three element lengths.
		nLength += 4;
		foreach (XDR.IMessage element in this.resultList)
		{
			nLength += Serializer.GetMessageLength(element);
		}
		nLength += Serializer.GetUIntLength(this.coin);
		nLength += Serializer.GetByteLength(this.preStartBonusScoreLV);
		nLength += Serializer.GetUIntLength(this.preStartBonusScoreMin);
		nLength += Serializer.GetUIntLength(this.preStartBonusScoreMax);
		nLength += Serializer.GetUIntLength(this.preStartBonusScore);
		nLength += Serializer.GetByteLength(this.startBonusScoreLV);
		nLength += Serializer.GetUIntLength(this.startBonusScoreMin);
		nLength += Serializer.GetUIntLength(this.startBonusScoreMax);
		nLength += Serializer.GetUIntLength(this.startBonusScore);
		nLength += Serializer.GetSByteLength(this.petEvtType);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToC.nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		// The count is written in network byte order, matching Load, which reads it back through
		// NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(resultList.Count));
		foreach (XXP_LINEPANGPANG_V25_HatchPetResultInfo element in this.resultList)
		{
			Serializer.SaveMessage(stream, element);
		}
		Serializer.SaveUInt(stream, this.coin);
		Serializer.SaveByte(stream, this.preStartBonusScoreLV);
		Serializer.SaveUInt(stream, this.preStartBonusScoreMin);
		Serializer.SaveUInt(stream, this.preStartBonusScoreMax);
		Serializer.SaveUInt(stream, this.preStartBonusScore);
		Serializer.SaveByte(stream, this.startBonusScoreLV);
		Serializer.SaveUInt(stream, this.startBonusScoreMin);
		Serializer.SaveUInt(stream, this.startBonusScoreMax);
		Serializer.SaveUInt(stream, this.startBonusScore);
		Serializer.SaveSByte(stream, this.petEvtType);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToC.nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V29_4_HatchPetNormalCoinToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		// Clearing first stops results from an earlier Load on the same instance from staying in
		// the list.
		this.resultList.Clear();
		int nResultListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or less leaves the list empty, and coin is then read straight after the
		// count.
		for (int i = 0; i < nResultListLength; ++i)
		{
			XXP_LINEPANGPANG_V25_HatchPetResultInfo element = new XXP_LINEPANGPANG_V25_HatchPetResultInfo();
			Serializer.LoadMessage(stream, element);
			this.resultList.Add(element);
		}
		this.coin = Serializer.LoadUInt(stream);
		this.preStartBonusScoreLV = Serializer.LoadByte(stream);
		this.preStartBonusScoreMin = Serializer.LoadUInt(stream);
		this.preStartBonusScoreMax = Serializer.LoadUInt(stream);
		this.preStartBonusScore = Serializer.LoadUInt(stream);
		this.startBonusScoreLV = Serializer.LoadByte(stream);
		this.startBonusScoreMin = Serializer.LoadUInt(stream);
		this.startBonusScoreMax = Serializer.LoadUInt(stream);
		this.startBonusScore = Serializer.LoadUInt(stream);
		// This is the last field, so Load stops here. Any bytes after it stay unread in the
		// stream.
		this.petEvtType = Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
