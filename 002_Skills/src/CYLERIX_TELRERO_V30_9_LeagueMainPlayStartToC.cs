/*
 * Reads and writes a message with an error code, a game item flag, and three count-prefixed lists:
 * inventory ushorts, isInventoryItemfreeEvent sbytes and equipSubPet bytes. It also carries the
 * equipped pet, two event types, a start bonus score and item package counters. Each list is
 * written as a 4-byte network-order count followed by its elements, placed among the scalar fields
 * in a fixed order. GetLength, Save and Load all follow that order, so moving a field in one
 * without the others shifts every later read. The list fields are created once and refilled by
 * Load.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC : IMessage {
	public const int nMsgID = 0x09E707FA;
	private bool bSubMessageFlag;

	public int errCode;
	public bool enableGameItem;
	/// <summary>
	/// Nothing in this code ties inventory to isInventoryItemfreeEvent; each list carries its own
	/// count, so the two may differ in length.
	/// </summary>
	public List<ushort> inventory = new List<ushort>();
	public List<sbyte> isInventoryItemfreeEvent = new List<sbyte>();
	public byte equipPet;
	public List<byte> equipSubPet = new List<byte>();
	public sbyte petEvtType;
	public sbyte spinEvtType;
	public uint startBonusScore;
	public bool enableItemPackage;
	public byte ItemPackageMaxCount;
	public byte ItemPackageCount;
	public long ItemPackageRemainSec;

	public CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC";
	}

	public override int GetLength() {
		int nSize = 0;

		if (bSubMessageFlag == false) {
			nSize += Serializer.GetIntLength(nMsgID);
		}	// if

		nSize += Serializer.GetIntLength(errCode);
		nSize += Serializer.GetBooleanLength(enableGameItem);
		// This is the count prefix for inventory: three entries make the list add 4 plus three
		// GetUShortLength values.
		nSize += sizeof(int);
		foreach (ushort i in inventory) {
			nSize += Serializer.GetUShortLength(i);
		}	// foreach

		nSize += sizeof(int);
		foreach (sbyte e in isInventoryItemfreeEvent) {
			nSize += Serializer.GetSByteLength(e);
		}	// foreach

		nSize += Serializer.GetByteLength(equipPet);
		nSize += sizeof(int);
		foreach (byte i in equipSubPet) {
			nSize += Serializer.GetByteLength(i);
		}	// foreach

		nSize += Serializer.GetSByteLength(petEvtType);
		nSize += Serializer.GetSByteLength(spinEvtType);
		nSize += Serializer.GetUIntLength(startBonusScore);
		nSize += Serializer.GetBooleanLength(enableItemPackage);
		nSize += Serializer.GetByteLength(ItemPackageMaxCount);
		nSize += Serializer.GetByteLength(ItemPackageCount);
		nSize += Serializer.GetLongLength(ItemPackageRemainSec);
		return nSize;
	}	// GetLength()

	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}	// if

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveBoolean(stream, enableGameItem);
		// The count is converted to network order so that a reader on any host decodes the same
		// value.
		stream.Write(IPAddress.HostToNetworkOrder(inventory.Count));
		foreach (ushort i in inventory) {
			Serializer.SaveUShort(stream, i);
		}	// foreach

		stream.Write(IPAddress.HostToNetworkOrder(isInventoryItemfreeEvent.Count));
		foreach (sbyte e in isInventoryItemfreeEvent) {
			Serializer.SaveSByte(stream, e);
		}	// foreach

		// equipPet sits between two lists, so its position in Save and Load must not move relative
		// to them.
		Serializer.SaveByte(stream, equipPet);
		stream.Write(IPAddress.HostToNetworkOrder(equipSubPet.Count));
		foreach (byte i in equipSubPet) {
			Serializer.SaveByte(stream, i);
		}	// foreach

		Serializer.SaveSByte(stream, petEvtType);
		Serializer.SaveSByte(stream, spinEvtType);
		Serializer.SaveUInt(stream, startBonusScore);
		Serializer.SaveBoolean(stream, enableItemPackage);
		Serializer.SaveByte(stream, ItemPackageMaxCount);
		Serializer.SaveByte(stream, ItemPackageCount);
		Serializer.SaveLong(stream, ItemPackageRemainSec);
	}	// Save()

	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false) {
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID) {
				throw new XDRException("CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC.Load() - Invalid message identifier");
			}	// if
		}	// fi

		errCode = Serializer.LoadInt(stream);
		enableGameItem = Serializer.LoadBoolean(stream);

		// Each list is cleared before refilling so that a reused instance holds only the values
		// from this stream.
		inventory.Clear();
		// A zero count leaves the list empty, and a negative count also skips the loop.
		int inventoryLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0 ; i<inventoryLen; i++) {
			ushort o = Serializer.LoadUShort(stream);
			inventory.Add(o);
		}	// for

		isInventoryItemfreeEvent.Clear();
		int isInventoryItemfreeEventLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0 ; i<isInventoryItemfreeEventLen; i++) {
			sbyte o = Serializer.LoadSByte(stream);
			isInventoryItemfreeEvent.Add(o);
		}	// for

		equipPet = Serializer.LoadByte(stream);

		equipSubPet.Clear();
		int equipSubPetLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0 ; i<equipSubPetLen; i++) {
			byte o = Serializer.LoadByte(stream);
			equipSubPet.Add(o);
		}	// for

		petEvtType = Serializer.LoadSByte(stream);
		spinEvtType = Serializer.LoadSByte(stream);
		startBonusScore = Serializer.LoadUInt(stream);
		enableItemPackage = Serializer.LoadBoolean(stream);
		ItemPackageMaxCount = Serializer.LoadByte(stream);
		ItemPackageCount = Serializer.LoadByte(stream);
		// ItemPackageRemainSec is the last field read, and any bytes after it stay in the stream
		// for the caller.
		ItemPackageRemainSec = Serializer.LoadLong(stream);
	}	// Load()

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}	// SetSubMessageFlag()

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}	// GetSubMessageFlag()


}	// CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToC
