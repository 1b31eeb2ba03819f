/*
 * Describes the result of a daily bonus spin: an error code, a result value, a double-reward flag,
 * cash, hp, a list of 16-bit inventory entries, a level limit and an event type. GetLength, Save
 * and Load process the fields in one fixed order. The inventory list is framed by a 4-byte
 * big-endian element count. The optional message-ID header depends on the sub-message flag, which
 * must have the same value on the writing side and the reading side or the bytes misalign.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/* 
	XXP_TELRERO_V25_DailyBonusSpinToC
*/
public sealed class XXP_TELRERO_V25_DailyBonusSpinToC : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 109580266;
	private bool bSubMessageFlag;
	public Int32 errCode;
	public UInt16 result;
	public bool rewardDouble;
	public UInt32 cash;
	public UInt16 hp;
	/// <summary>
	/// Initialized empty so Save and GetLength can walk it without a null check; Load refills this
	/// same instance.
	/// </summary>
	public List<UInt16> inventory = new List<UInt16>();
	public byte limitLv;
	public sbyte spinEvtType;

	public XXP_TELRERO_V25_DailyBonusSpinToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V25_DailyBonusSpinToC";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetIntLength(errCode);
		nSize += Serializer.GetUShortLength(result);
		nSize += Serializer.GetBooleanLength(rewardDouble);
		nSize += Serializer.GetUIntLength(cash);
		nSize += Serializer.GetUShortLength(hp);
		
		// Counts the 4-byte element count that Save writes before the items; for example, three
		// items give 4 plus three times the per-item size from GetUShortLength.
		nSize += sizeof(Int32);
		foreach(UInt16 element in inventory)
			nSize += Serializer.GetUShortLength(element);
		nSize += Serializer.GetByteLength(limitLv);
		nSize += Serializer.GetSByteLength(spinEvtType);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUShort(stream, result);
		Serializer.SaveBoolean(stream, rewardDouble);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUShort(stream, hp);
		
		// The count is written in network byte order with BinaryWriter directly, matching the
		// ReadInt32 and NetworkToHostOrder pair in Load.
		stream.Write(IPAddress.HostToNetworkOrder(inventory.Count));
		foreach(UInt16 element in inventory)
			Serializer.SaveUShort(stream, element);
			
		Serializer.SaveByte(stream, limitLv);
		Serializer.SaveSByte(stream, spinEvtType);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V25_DailyBonusSpinToC.Load() - Invalid message identifier");
		}
			
		errCode = Serializer.LoadInt(stream);
		result = Serializer.LoadUShort(stream);
		rewardDouble = Serializer.LoadBoolean(stream);
		cash = Serializer.LoadUInt(stream);
		hp = Serializer.LoadUShort(stream);
		
		// Cleared first so a reused instance does not keep entries from an earlier Load.
		inventory.Clear();
		// A zero or negative count makes the loop below read no items.
		Int32 inventorySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < inventorySize; ++i)
		{
			UInt16 element = Serializer.LoadUShort(stream);
			inventory.Add(element);
		}
		limitLv = Serializer.LoadByte(stream);
		spinEvtType = Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


	#endregion
}
