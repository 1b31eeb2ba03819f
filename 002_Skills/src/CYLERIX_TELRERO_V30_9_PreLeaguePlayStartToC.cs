/*
 * Reads and writes a message with an error code, gameSeq, isEnoughHP, hp, cash, startDate, lv, a
 * rare-item flag and a count-prefixed list of XXP_TELRERO_V7_RareItemInfo entries. Save emits the
 * optional identifier header, then these fields in declaration order with the list last. Load
 * reads them back in that same order, and GetLength sums their sizes plus 4 bytes for the list
 * count.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC : IMessage {
	public const int nMsgID = 0x007BD4CA;
	private bool bSubMessageFlag;

	public int errCode;
	public uint gameSeq;
	public bool isEnoughHP;
	public ushort hp;
	public uint cash;
	public long startDate;
	public byte lv;
	/// <summary>
	/// enableRareItem and rareItemInfo are separate on the wire: the list is written with its own
	/// count whatever the flag holds.
	/// </summary>
	public bool enableRareItem;
	public List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new List<XXP_TELRERO_V7_RareItemInfo>();

	public CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC";
	}

	public override int GetLength() {
		int nSize = 0;

		if (bSubMessageFlag == false) {
			nSize += Serializer.GetIntLength(nMsgID);
		}	// if

		nSize += Serializer.GetIntLength(errCode);
		nSize += Serializer.GetUIntLength(gameSeq);
		nSize += Serializer.GetBooleanLength(isEnoughHP);
		nSize += Serializer.GetUShortLength(hp);
		nSize += Serializer.GetUIntLength(cash);
		nSize += Serializer.GetLongLength(startDate);
		nSize += Serializer.GetByteLength(lv);
		nSize += Serializer.GetBooleanLength(enableRareItem);
		// Four bytes for the list count; an empty rareItemInfo list contributes only these.
		nSize += sizeof(int);
		foreach (IMessage o in rareItemInfo) {
			nSize += Serializer.GetMessageLength(o);
		}	// foreach
		return nSize;
	}	// GetLength()

	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}	// if

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, gameSeq);
		Serializer.SaveBoolean(stream, isEnoughHP);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveLong(stream, startDate);
		Serializer.SaveByte(stream, lv);
		Serializer.SaveBoolean(stream, enableRareItem);
		// The count goes before the entries so that Load knows how many objects to create.
		stream.Write(IPAddress.HostToNetworkOrder(rareItemInfo.Count));
		foreach (IMessage o in rareItemInfo) {
			Serializer.SaveMessage(stream, o);
		}	// foreach
	}	// Save()

	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false) {
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID) {
				throw new XDRException("CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC.Load() - Invalid message identifier");
			}	// if
		}	// fi

		errCode = Serializer.LoadInt(stream);
		gameSeq = Serializer.LoadUInt(stream);
		isEnoughHP = Serializer.LoadBoolean(stream);
		hp = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);
		startDate = Serializer.LoadLong(stream);
		lv = Serializer.LoadByte(stream);
		enableRareItem = Serializer.LoadBoolean(stream);

		// The list is cleared first so that entries from an earlier Load of this instance are
		// dropped.
		rareItemInfo.Clear();
		int rareItemInfoLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0 ; i<rareItemInfoLen; i++) {
			// A new XXP_TELRERO_V7_RareItemInfo is made for each entry; reusing one object would
			// make every list slot refer to the same instance.
			XXP_TELRERO_V7_RareItemInfo o = new XXP_TELRERO_V7_RareItemInfo();
			Serializer.LoadMessage(stream, o);
			rareItemInfo.Add(o);
		}	// for
	}	// Load()

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}	// SetSubMessageFlag()

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}	// GetSubMessageFlag()


}	// CYLERIX_TELRERO_V30_9_PreLeaguePlayStartToC
