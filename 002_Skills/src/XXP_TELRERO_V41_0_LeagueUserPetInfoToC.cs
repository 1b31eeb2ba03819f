/*
 * Carries an error code, a league user's number and UTF-8 nickname, that user's pet slots, one
 * equipped pet slot and a list of equipped sub-pet slots, and moves them to and from a binary
 * stream. GetLength sums the sizes of exactly what Save writes, and Load reads the same sequence
 * back, so the three methods must stay in step. Both lists are prefixed by a four-byte big-endian
 * count, while the single equipped slot is written directly between them. Unless the sub-message
 * flag is set, a message ID leads the data and is checked on load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_LeagueUserPetInfoToC : IMessage
{
	public const int nMsgID = 242819322;

	private bool bSubMessageFlag;

	public int errCode;

	public long leagueUserNo;

	public string leagueUserNick;

	public List<XXP_TELRERO_V41_0_PetSlot> petInventory = new List<XXP_TELRERO_V41_0_PetSlot>();

	public XXP_TELRERO_V41_0_EquipPetSlot equipPetSlot = new XXP_TELRERO_V41_0_EquipPetSlot();

	public List<XXP_TELRERO_V41_0_EquipSubPetSlot_Simple> equipSubPetSlot = new List<XXP_TELRERO_V41_0_EquipSubPetSlot_Simple>();

	public XXP_TELRERO_V41_0_LeagueUserPetInfoToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_LeagueUserPetInfoToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetLongLength(leagueUserNo);
		length += Serializer.GetStringLength(leagueUserNick, "utf-8");
		// Four bytes for the pet count that Save writes. With two pet slots, this section adds 4
		// plus the two slots' message lengths.
		length += 4;
		foreach (XXP_TELRERO_V41_0_PetSlot petSlot in petInventory)
		{
			length += Serializer.GetMessageLength(petSlot);
		}
		length += Serializer.GetMessageLength(equipPetSlot);
		length += 4;
		foreach (XXP_TELRERO_V41_0_EquipSubPetSlot_Simple subPetSlot in equipSubPetSlot)
		{
			length += Serializer.GetMessageLength(subPetSlot);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveLong(stream, leagueUserNo);
		Serializer.SaveString(stream, leagueUserNick, "utf-8");
		stream.Write(IPAddress.HostToNetworkOrder(petInventory.Count));
		foreach (XXP_TELRERO_V41_0_PetSlot petSlot in petInventory)
		{
			Serializer.SaveMessage(stream, petSlot);
		}
		// Written without a count, so Load reads exactly one EquipPetSlot here, before the sub-pet
		// count.
		Serializer.SaveMessage(stream, equipPetSlot);
		stream.Write(IPAddress.HostToNetworkOrder(equipSubPetSlot.Count));
		foreach (XXP_TELRERO_V41_0_EquipSubPetSlot_Simple subPetSlot in equipSubPetSlot)
		{
			Serializer.SaveMessage(stream, subPetSlot);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int receivedID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (receivedID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_LeagueUserPetInfoToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		leagueUserNo = Serializer.LoadLong(stream);
		leagueUserNick = Serializer.LoadString(stream, "utf-8");
		// Lists are cleared first, so a reused instance holds only what this stream contained.
		petInventory.Clear();
		int petCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < petCount; i++)
		{
			XXP_TELRERO_V41_0_PetSlot petSlot = new XXP_TELRERO_V41_0_PetSlot();
			Serializer.LoadMessage(stream, petSlot);
			petInventory.Add(petSlot);
		}
		// Fills the existing equipPetSlot instance rather than creating a new one.
		Serializer.LoadMessage(stream, equipPetSlot);
		equipSubPetSlot.Clear();
		int subPetCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < subPetCount; j++)
		{
			XXP_TELRERO_V41_0_EquipSubPetSlot_Simple subPetSlot = new XXP_TELRERO_V41_0_EquipSubPetSlot_Simple();
			Serializer.LoadMessage(stream, subPetSlot);
			equipSubPetSlot.Add(subPetSlot);
		}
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
