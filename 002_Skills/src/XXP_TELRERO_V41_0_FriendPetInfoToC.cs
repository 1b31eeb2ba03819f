/*
 * Carries an error code, a friend's user number and UTF-8 nickname, the friend's pet slots, one
 * equipped pet slot and a list of equipped sub-pet slots, and encodes them to and from a binary
 * stream. GetLength, Save and Load share one field order. Each list is preceded by a four-byte
 * big-endian count, while the single equipped slot is written with no count. Any change to the
 * layout must be made in all three methods together. Without the sub-message flag, a message ID
 * comes first, and Load throws on a mismatch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_FriendPetInfoToC : IMessage
{
	public const int nMsgID = 30285738;

	private bool bSubMessageFlag;

	public int errCode;

	public long friendUserNo;

	public string friendUserNick;

	public List<XXP_TELRERO_V41_0_PetSlot> petInventory = new List<XXP_TELRERO_V41_0_PetSlot>();

	/// <summary>
	/// Created along with the message, so Load can fill this same instance in place rather than
	/// replacing it.
	/// </summary>
	public XXP_TELRERO_V41_0_EquipPetSlot equipPetSlot = new XXP_TELRERO_V41_0_EquipPetSlot();

	public List<XXP_TELRERO_V41_0_EquipSubPetSlot_Simple> equipSubPetSlot = new List<XXP_TELRERO_V41_0_EquipSubPetSlot_Simple>();

	public XXP_TELRERO_V41_0_FriendPetInfoToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_FriendPetInfoToC";
	}

	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}
		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetLongLength(friendUserNo);
		length += Serializer.GetStringLength(friendUserNick, "utf-8");
		// Four bytes for the pet count. The equipped slot that follows has no count of its own, so
		// only its message length is added.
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
		Serializer.SaveLong(stream, friendUserNo);
		Serializer.SaveString(stream, friendUserNick, "utf-8");
		stream.Write(IPAddress.HostToNetworkOrder(petInventory.Count));
		foreach (XXP_TELRERO_V41_0_PetSlot petSlot in petInventory)
		{
			Serializer.SaveMessage(stream, petSlot);
		}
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
				throw new XDRException("XXP_TELRERO_V41_0_FriendPetInfoToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		friendUserNo = Serializer.LoadLong(stream);
		friendUserNick = Serializer.LoadString(stream, "utf-8");
		petInventory.Clear();
		int petCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < petCount; i++)
		{
			XXP_TELRERO_V41_0_PetSlot petSlot = new XXP_TELRERO_V41_0_PetSlot();
			Serializer.LoadMessage(stream, petSlot);
			petInventory.Add(petSlot);
		}
		// Loads into the existing equipPetSlot object, overwriting its fields. It must be read
		// between the two lists to match the order Save uses.
		Serializer.LoadMessage(stream, equipPetSlot);
		// Cleared before the count is read, so repeated loads into one instance don't accumulate
		// entries.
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
