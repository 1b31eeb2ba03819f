/*
 * Serializes a response made of scalar fields, two lists of nested records and one nested record,
 * and restores it from a binary stream as an IMessage. Each list is written as a 32-bit big-endian
 * count and then each element through Serializer.SaveMessage; Load creates a fresh element for
 * every entry and fills it with LoadMessage. The single equipPetSlot record is instead allocated
 * once and refilled in place. Field order in GetLength, Save and Load forms the wire layout and
 * has to stay identical across all three.
 */
using System;
using XDR;
using Serializer = XDR.Translator.Serializer;


public sealed class XXP_LINEPANGPANG_V31_PetMainToC : IMessage 
{
	public const int nMsgID = 241176266;
	
	private bool 								bSubMessageFlag;

	public int 									errCode;
	public uint 								cash;
	public uint 								coin;
	/// <summary>
	/// Elements are typed as the concrete slot record so Load can construct them; Save and
	/// GetLength treat them only through XDR.IMessage.
	/// </summary>
	public System.Collections.Generic.List<XXP_TELRERO_V30_5_PetSlot> 		petInventory;
	public XXP_TELRERO_V29_6_EquipPetSlot 	equipPetSlot;
	public System.Collections.Generic.List<XXP_TELRERO_V29_6_EquipSubPetSlot> 		equipSubPetSlot;
	public sbyte 								petEvtType;
	public bool 								onSaleEvolvePet;
	public bool 								onSaleSynthesizePet;


	public XXP_LINEPANGPANG_V31_PetMainToC()
	{
		bSubMessageFlag = false;

		// Lists and the single slot record are created here so Load can clear, fill or refill them
		// without null checks.
		petInventory = new System.Collections.Generic.List<XXP_TELRERO_V30_5_PetSlot>();
		equipPetSlot = new XXP_TELRERO_V29_6_EquipPetSlot();
		equipSubPetSlot = new System.Collections.Generic.List<XXP_TELRERO_V29_6_EquipSubPetSlot>();
	}

	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_PetMainToC";
	}

	public override int GetLength()
	{
		int len = 0;

		if (!bSubMessageFlag)
			len += Serializer.GetIntLength(nMsgID);

		len += Serializer.GetIntLength(errCode);
		len += Serializer.GetUIntLength(cash);
		len += Serializer.GetUIntLength(coin);
		// Adds the list's 4-byte count prefix; each element then contributes whatever
		// GetMessageLength reports for it, so a list of two records adds 4 plus their two lengths.
		len += 4;
		foreach (XDR.IMessage petInventoryElem in petInventory)
		{
			len += Serializer.GetMessageLength(petInventoryElem);
		}
		len += Serializer.GetMessageLength(equipPetSlot);
		len += 4;
		foreach (XDR.IMessage equipSubPetSlotElem in equipSubPetSlot)
		{
			len += Serializer.GetMessageLength(equipSubPetSlotElem);
		}
		len += Serializer.GetSByteLength(petEvtType);
		len += Serializer.GetBooleanLength(onSaleEvolvePet);
		len += Serializer.GetBooleanLength(onSaleSynthesizePet);
		
		return len;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUInt(stream, coin);
		// Element count written big-endian ahead of the records; Load reads this same value to
		// know how many records to decode.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(petInventory.Count));
		foreach (XDR.IMessage petInventoryElem in petInventory)
		{
			Serializer.SaveMessage(stream, petInventoryElem);
		}
		Serializer.SaveMessage(stream, equipPetSlot);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(equipSubPetSlot.Count));
		foreach (XDR.IMessage equipSubPetSlotElem in equipSubPetSlot)
		{
			Serializer.SaveMessage(stream, equipSubPetSlotElem);
		}
		Serializer.SaveSByte(stream, petEvtType);
		Serializer.SaveBoolean(stream, onSaleEvolvePet);
		Serializer.SaveBoolean(stream, onSaleSynthesizePet);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int TempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (TempMsgID != nMsgID)
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_PetMainToC.Load() - Invalid message identifier");
		}

		errCode = Serializer.LoadInt(stream);
		cash = Serializer.LoadUInt(stream);
		coin = Serializer.LoadUInt(stream);
		// Clearing first means a reused message ends with exactly the records from this stream,
		// not the previous ones as well.
		petInventory.Clear();
		int petInventoryCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < petInventoryCount; ++i)
		{
			// A new instance per entry keeps each list element a distinct object, so filling one
			// record cannot overwrite another.
			XXP_TELRERO_V30_5_PetSlot petInventoryElem = new XXP_TELRERO_V30_5_PetSlot();
			Serializer.LoadMessage(stream, petInventoryElem);
			petInventory.Add(petInventoryElem);
		}
		// Loaded into the instance the constructor made rather than a new one, unlike the list
		// entries above.
		Serializer.LoadMessage(stream, equipPetSlot);
		equipSubPetSlot.Clear();
		// Zero or negative counts leave the list empty because the loop never runs.
		int equipSubPetSlotCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < equipSubPetSlotCount; ++i)
		{
			XXP_TELRERO_V29_6_EquipSubPetSlot equipSubPetSlotElem = new XXP_TELRERO_V29_6_EquipSubPetSlot();
			Serializer.LoadMessage(stream, equipSubPetSlotElem);
			equipSubPetSlot.Add(equipSubPetSlotElem);
		}
		petEvtType = Serializer.LoadSByte(stream);
		onSaleEvolvePet = Serializer.LoadBoolean(stream);
		onSaleSynthesizePet = Serializer.LoadBoolean(stream);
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
