/*
 * Encodes and decodes a larger message: an error code, two unsigned amounts, a counted list of pet
 * slots, one nested equip slot, a counted list of sub-slots, a signed byte and three flags. Each
 * list is sent as a 4-byte big-endian count followed by its elements, while the single nested slot
 * has no count. GetLength, Save and Load must keep this exact sequence.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_7_PetMainToC : IMessage
{
	public const int nMsgID = 265188362;
	private bool bSubMessageFlag;
	
	
	public int errCode;
	public uint cash;
	public uint coin;
	public List<XXP_TELRERO_V30_5_PetSlot> petInventory = new List<XXP_TELRERO_V30_5_PetSlot>();
	/// <summary>
	/// Created along with the object and filled in place by Load, unlike list elements, which Load
	/// creates fresh.
	/// </summary>
	public XXP_TELRERO_V29_6_EquipPetSlot equipPetSlot = new XXP_TELRERO_V29_6_EquipPetSlot();
	public List<XXP_TELRERO_V29_6_EquipSubPetSlot> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot>();
	public sbyte petEvtType;
	public bool onSaleEvolvePet;
	public bool onSaleSynthesizePet;
	public bool onFusionEvent;
	public XXP_TELRERO_V31_7_PetMainToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V31_7_PetMainToC";
	}

	public override int GetLength()
	{
		int nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.cash);
		nLength += Serializer.GetUIntLength(this.coin);
		// This sizeof(int) covers the count prefix Save writes for petInventory. The nested
		// equipPetSlot that follows has no count, and the second sizeof(int) below is the count
		// for equipSubPetSlot.
		nLength += sizeof (int);
		foreach (XXP_TELRERO_V30_5_PetSlot petInventory in this.petInventory)
		{
			nLength += Serializer.GetMessageLength(petInventory);
		}
		nLength += Serializer.GetMessageLength(this.equipPetSlot);
		// With one pet slot and two sub-slots, the body is the three scalars, then 4 plus one slot
		// length, the equip slot length, 4 plus two sub-slot lengths, and finally the sbyte length
		// and three boolean lengths.
		nLength += sizeof (int);
		foreach (XXP_TELRERO_V29_6_EquipSubPetSlot equipSubPetSlot in this.equipSubPetSlot)
		{
			nLength += Serializer.GetMessageLength(equipSubPetSlot);
		}
		nLength += Serializer.GetSByteLength(this.petEvtType);
		nLength += Serializer.GetBooleanLength(this.onSaleEvolvePet);
		nLength += Serializer.GetBooleanLength(this.onSaleSynthesizePet);
		nLength += Serializer.GetBooleanLength(this.onFusionEvent);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.cash);
		Serializer.SaveUInt(stream, this.coin);
		stream.Write(IPAddress.HostToNetworkOrder(this.petInventory.Count));
		foreach (XXP_TELRERO_V30_5_PetSlot petInventory in this.petInventory)
		{
			Serializer.SaveMessage(stream, petInventory);
		}
		// The single slot sits between the two lists, so Load must read it after the pet list and
		// before the second count.
		Serializer.SaveMessage(stream, this.equipPetSlot);
		stream.Write(IPAddress.HostToNetworkOrder(this.equipSubPetSlot.Count));
		foreach (XXP_TELRERO_V29_6_EquipSubPetSlot equipSubPetSlot in this.equipSubPetSlot)
		{
			Serializer.SaveMessage(stream, equipSubPetSlot);
		}
		Serializer.SaveSByte(stream, this.petEvtType);
		Serializer.SaveBoolean(stream, this.onSaleEvolvePet);
		Serializer.SaveBoolean(stream, this.onSaleSynthesizePet);
		Serializer.SaveBoolean(stream, this.onFusionEvent);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V31_7_PetMainToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		this.cash = Serializer.LoadUInt(stream);
		this.coin = Serializer.LoadUInt(stream);
		// Each list is cleared and then refilled from its count, and a count of zero or less
		// leaves it empty.
		this.petInventory.Clear();
        int countOfpetInventory = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < countOfpetInventory; i++)
		{
			XXP_TELRERO_V30_5_PetSlot newpetInventory = new XXP_TELRERO_V30_5_PetSlot();
			Serializer.LoadMessage(stream, newpetInventory);
			this.petInventory.Add(newpetInventory);
		}
		Serializer.LoadMessage(stream, this.equipPetSlot);
		this.equipSubPetSlot.Clear();
        int countOfequipSubPetSlot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < countOfequipSubPetSlot; i++)
		{
			XXP_TELRERO_V29_6_EquipSubPetSlot newequipSubPetSlot = new XXP_TELRERO_V29_6_EquipSubPetSlot();
			Serializer.LoadMessage(stream, newequipSubPetSlot);
			this.equipSubPetSlot.Add(newequipSubPetSlot);
		}
		// The four trailing scalars are read only after both lists, so a wrong count earlier in
		// the stream shifts every one of them.
		this.petEvtType = Serializer.LoadSByte(stream);
		this.onSaleEvolvePet = Serializer.LoadBoolean(stream);
		this.onSaleSynthesizePet = Serializer.LoadBoolean(stream);
		this.onFusionEvent = Serializer.LoadBoolean(stream);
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
