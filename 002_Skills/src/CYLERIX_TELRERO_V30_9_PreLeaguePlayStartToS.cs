/*
 * Reads and writes a message carrying userNo, a count-prefixed list of long buyGameItemCodeList
 * values, a count-prefixed list of byte useInventoryItemList values and a final equipPet byte.
 * Each list is a 4-byte network-order count followed by its elements. GetLength, Save and Load
 * handle the fields in the same order, and all three leave out the header when bSubMessageFlag is
 * true.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToS : IMessage {
	public const int nMsgID = 0x093E7DAA;
	private bool bSubMessageFlag;

	public long userNo;
	public List<long> buyGameItemCodeList = new List<long>();
	public List<byte> useInventoryItemList = new List<byte>();
	public byte equipPet;

	public CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToS() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToS";
	}

	public override int GetLength() {
		int nSize = 0;

		if (bSubMessageFlag == false) {
			nSize += Serializer.GetIntLength(nMsgID);
		}	// if

		nSize += Serializer.GetLongLength(userNo);
		// The count prefix plus one GetLongLength per code: two codes add 4 plus two long lengths.
		nSize += sizeof(int);
		foreach (long i in buyGameItemCodeList) {
			nSize += Serializer.GetLongLength(i);
		}	// foreach

		nSize += sizeof(int);
		foreach (byte i in useInventoryItemList) {
			nSize += Serializer.GetByteLength(i);
		}	// foreach

		nSize += Serializer.GetByteLength(equipPet);
		return nSize;
	}	// GetLength()

	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}	// if

		Serializer.SaveLong(stream, userNo);
		// The count uses List.Count at the moment of the call, so the list must not change between
		// GetLength and Save or the two sizes disagree.
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (long i in buyGameItemCodeList) {
			Serializer.SaveLong(stream, i);
		}	// foreach

		stream.Write(IPAddress.HostToNetworkOrder(useInventoryItemList.Count));
		foreach (byte i in useInventoryItemList) {
			Serializer.SaveByte(stream, i);
		}	// foreach

		Serializer.SaveByte(stream, equipPet);
	}	// Save()

	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false) {
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID) {
				throw new XDRException("CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToS.Load() - Invalid message identifier");
			}	// if
		}	// fi

		userNo = Serializer.LoadLong(stream);

		// The list is cleared before reading so that it holds only this stream's codes.
		buyGameItemCodeList.Clear();
		int buyGameItemCodeListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0 ; i<buyGameItemCodeListLen; i++) {
			long o = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(o);
		}	// for

		useInventoryItemList.Clear();
		// A zero count yields an empty list, and the next read goes straight to equipPet.
		int useInventoryItemListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0 ; i<useInventoryItemListLen; i++) {
			byte o = Serializer.LoadByte(stream);
			useInventoryItemList.Add(o);
		}	// for

		// equipPet follows both lists, so it is read only after all their elements are consumed.
		equipPet = Serializer.LoadByte(stream);
	}	// Load()

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}	// SetSubMessageFlag()

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}	// GetSubMessageFlag()


}	// CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToS
