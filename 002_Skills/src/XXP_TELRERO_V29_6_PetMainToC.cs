/*
 * Carries the pet main-screen reply: an error code, cash and coin, a pet inventory list, one
 * equipped-slot message, a list of sub-slot messages, an event type and a block of
 * start-bonus-score values. The wire order differs from the declaration order; errCode, cash and
 * coin come first, then the three collections, then the scalar tail. GetLength, Save and Load must
 * follow that layout, and each nested slot is encoded through the serializer's message helpers. As
 * elsewhere, the sub-message flag decides whether a 4-byte identifier leads the body.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

public sealed class XXP_TELRERO_V29_6_PetMainToC : XDR.IMessage
{
	public const int nMsgID = 85499338;

	private bool bSubMessageFlag;

	public int errCode;
	public List<XXP_TELRERO_V29_6_PetSlot> petInventory = new List<XXP_TELRERO_V29_6_PetSlot>();
	/// <summary>
	/// A single nested message with no count prefix; Load fills this existing instance in place
	/// instead of creating a new one.
	/// </summary>
	public XXP_TELRERO_V29_6_EquipPetSlot equipPetSlot = new XXP_TELRERO_V29_6_EquipPetSlot();
	public List<XXP_TELRERO_V29_6_EquipSubPetSlot> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot>();
	public uint cash;
	public uint coin;
	public sbyte petEvtType;
	public byte startBonusScoreLV;
	public uint startBonusScoreMin;
	public uint startBonusScoreMax;
	public uint startBonusScore;
	/// <summary>
	/// Name kept as it stands; it is the last value written and read.
	/// </summary>
	public uint startBonuxScoreTotalMax;

	public XXP_TELRERO_V29_6_PetMainToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_6_PetMainToC";
	}

	/// <summary>
	/// GetLength adds fields in a different sequence from the declarations; the order of additions
	/// does not change the total, but Save and Load must keep their shared order.
	/// </summary>
	public override int GetLength()
	{
		int result = 0;

		if (!bSubMessageFlag) {
			result += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		result += XDR.Translator.Serializer.GetIntLength(errCode);

		result += XDR.Translator.Serializer.GetUIntLength(cash);

		result += XDR.Translator.Serializer.GetUIntLength(coin);

		// 4 bytes for the pet count written by Save as a raw Int32.
		result += 4; // Length of petInventory
		foreach (XDR.IMessage element in petInventory) {
			result += XDR.Translator.Serializer.GetMessageLength(element);
		}

		result += XDR.Translator.Serializer.GetMessageLength(equipPetSlot);

		result += 4; // Length of equipSubPetSlot
		foreach (XDR.IMessage element in equipSubPetSlot) {
			result += XDR.Translator.Serializer.GetMessageLength(element);
		}

		result += XDR.Translator.Serializer.GetSByteLength(petEvtType);

		result += XDR.Translator.Serializer.GetByteLength(startBonusScoreLV);

		result += XDR.Translator.Serializer.GetUIntLength(startBonusScoreMin);

		result += XDR.Translator.Serializer.GetUIntLength(startBonusScoreMax);

		result += XDR.Translator.Serializer.GetUIntLength(startBonusScore);

		result += XDR.Translator.Serializer.GetUIntLength(startBonuxScoreTotalMax);

		return result;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Cash and coin follow errCode directly, ahead of the lists; moving them would shift every
		// later field on the reading side.
		XDR.Translator.Serializer.SaveInt(stream, errCode);

		XDR.Translator.Serializer.SaveUInt(stream, cash);

		XDR.Translator.Serializer.SaveUInt(stream, coin);

		// With 2 pets and no sub slots the body continues 00 00 00 02, two PetSlot encodings, the
		// equipped slot, then 00 00 00 00 with nothing after it.
		stream.Write(IPAddress.HostToNetworkOrder(petInventory.Count));
		foreach (XDR.IMessage element in petInventory) {
			XDR.Translator.Serializer.SaveMessage(stream, element);
		}

		XDR.Translator.Serializer.SaveMessage(stream, equipPetSlot);

		stream.Write(IPAddress.HostToNetworkOrder(equipSubPetSlot.Count));
		foreach (XDR.IMessage element in equipSubPetSlot) {
			XDR.Translator.Serializer.SaveMessage(stream, element);
		}

		XDR.Translator.Serializer.SaveSByte(stream, petEvtType);

		XDR.Translator.Serializer.SaveByte(stream, startBonusScoreLV);

		XDR.Translator.Serializer.SaveUInt(stream, startBonusScoreMin);

		XDR.Translator.Serializer.SaveUInt(stream, startBonusScoreMax);

		XDR.Translator.Serializer.SaveUInt(stream, startBonusScore);

		XDR.Translator.Serializer.SaveUInt(stream, startBonuxScoreTotalMax);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V29_6_PetMainToC.Load() - Invalid message identifier");
			}
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);

		cash = XDR.Translator.Serializer.LoadUInt(stream);

		coin = XDR.Translator.Serializer.LoadUInt(stream);

		// Cleared first so a repeated Load replaces the inventory rather than appending to it.
		petInventory.Clear();
		int petInventory_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int loop = 0; loop < petInventory_Length; loop++) {
			// Each entry gets a fresh instance, so entries loaded earlier are never overwritten by
			// later ones.
			XXP_TELRERO_V29_6_PetSlot element = new XXP_TELRERO_V29_6_PetSlot();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			petInventory.Add(element);
		}

		// No count is read here; exactly one equipped-slot encoding is expected between the two
		// lists.
		XDR.Translator.Serializer.LoadMessage(stream, equipPetSlot);

		equipSubPetSlot.Clear();
		// A zero or negative count leaves equipSubPetSlot empty.
		int equipSubPetSlot_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int loop = 0; loop < equipSubPetSlot_Length; loop++) {
			XXP_TELRERO_V29_6_EquipSubPetSlot element = new XXP_TELRERO_V29_6_EquipSubPetSlot();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			equipSubPetSlot.Add(element);
		}

		// The scalar tail follows in the same order Save uses: event type, level, min, max, score,
		// total max.
		petEvtType = XDR.Translator.Serializer.LoadSByte(stream);

		startBonusScoreLV = XDR.Translator.Serializer.LoadByte(stream);

		startBonusScoreMin = XDR.Translator.Serializer.LoadUInt(stream);

		startBonusScoreMax = XDR.Translator.Serializer.LoadUInt(stream);

		startBonusScore = XDR.Translator.Serializer.LoadUInt(stream);

		startBonuxScoreTotalMax = XDR.Translator.Serializer.LoadUInt(stream);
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
