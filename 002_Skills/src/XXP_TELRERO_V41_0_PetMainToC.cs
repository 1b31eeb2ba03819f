/*
 * Writes and reads a reply made of an error code, two unsigned amounts, a list of pet slots, one
 * equipped slot, a list of sub-slots, an sbyte and three flags, all as one binary record.
 * GetLength, Save and Load visit the fields in the same fixed order, so changing the order or
 * adding a field means editing all three together. Each list is preceded by a 4-byte element count
 * in network byte order. When the sub-message flag is set, all three skip the leading 4-byte
 * identifier, so a nested copy carries no header.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_PetMainToC : XDR.IMessage
{


#region 기본 인터페이스

	/// <summary>
	/// XML 메시지 식별자
	/// </summary>
	public const int nMsgID = 0x0c03668a;

	/// <summary>
    /// 메시지 식별자를 반환하는 함수
	/// </summary>
	public override int GetID()
	{
		return XXP_TELRERO_V41_0_PetMainToC.nMsgID;
	}

	/// <summary>
	/// 메시지 이름을 반환하는 함수
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_PetMainToC";
	}

    /// <summary>
    /// 메시지를 바이트 스트림으로 저장할 때의 길이
    /// </summary>
    public override int GetLength()
    {
		int nLength = 0;

		// The header is counted under the same test that Save and Load use, so the computed length
		// matches the bytes actually written.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.cash);
		nLength += Serializer.GetUIntLength(this.coin);
		// Save writes this count directly with stream.Write as a 4-byte int, so a fixed 4 is added
		// here. For example, two slots of length 10 each add 4 + 10 + 10 = 24.
		nLength += 4;	// for List count of petInventory
		foreach (XDR.IMessage message in this.petInventory)
		{
			nLength += Serializer.GetMessageLength(message);
		}
		nLength += Serializer.GetMessageLength(this.equipPetSlot);
		nLength += 4;	// for List count of equipSubPetSlot
		foreach (XDR.IMessage message in this.equipSubPetSlot)
		{
			nLength += Serializer.GetMessageLength(message);
		}
		nLength += Serializer.GetSByteLength(this.petEvtType);
		nLength += Serializer.GetBooleanLength(this.onSaleEvolvePet);
		nLength += Serializer.GetBooleanLength(this.onSaleSynthesizePet);
		nLength += Serializer.GetBooleanLength(this.onFusionEvent);

		return nLength;
	}

	/// <summary>
	/// 메시지를 바이트 스트림으로 저장하는 함수
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
    {
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.cash);
		Serializer.SaveUInt(stream, this.coin);
		// The count is converted to big-endian here, and Load converts it back with
		// NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(this.petInventory.Count));
		foreach (XDR.IMessage message in this.petInventory)
		{
			Serializer.SaveMessage(stream, message);
		}
		Serializer.SaveMessage(stream, this.equipPetSlot);
		stream.Write(IPAddress.HostToNetworkOrder(this.equipSubPetSlot.Count));
		foreach (XDR.IMessage message in this.equipSubPetSlot)
		{
			Serializer.SaveMessage(stream, message);
		}
		Serializer.SaveSByte(stream, this.petEvtType);
		Serializer.SaveBoolean(stream, this.onSaleEvolvePet);
		Serializer.SaveBoolean(stream, this.onSaleSynthesizePet);
		Serializer.SaveBoolean(stream, this.onFusionEvent);
	}

	/// <summary>
	/// 바이트 스트림으로부터 메시지를 로드하는 함수
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
    {
		if (!bSubMessageFlag)
		{
			int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong identifier throws before any field is read, so the fields keep their
			// previous values.
			if (_nMsgID != XXP_TELRERO_V41_0_PetMainToC.nMsgID)
				throw new XDRException("XXP_TELRERO_V41_0_PetMainToC.Load() - Invalid message identifier");
		}

		this.errCode = Serializer.LoadInt(stream);
		this.cash = Serializer.LoadUInt(stream);
		this.coin = Serializer.LoadUInt(stream);
		// Clearing first means a reused instance does not append to entries from an earlier load.
		// The loop reads exactly the count it was given, and a count of zero or less reads no
		// elements.
		this.petInventory.Clear();
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
		{
			XXP_TELRERO_V41_0_PetSlot message = new XXP_TELRERO_V41_0_PetSlot();
			Serializer.LoadMessage(stream, message);
			this.petInventory.Add(message);
		}
		// The data is loaded into the instance created at field initialisation, so equipPetSlot
		// must be non-null when Load runs.
		Serializer.LoadMessage(stream, this.equipPetSlot);
		this.equipSubPetSlot.Clear();
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
		{
			XXP_TELRERO_V41_0_EquipSubPetSlot message = new XXP_TELRERO_V41_0_EquipSubPetSlot();
			Serializer.LoadMessage(stream, message);
			this.equipSubPetSlot.Add(message);
		}
		// These trailing fields are read as an sbyte and then three booleans, matching the order
		// in Save.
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

	/// <summary>
	/// The constructor sets this to false. Callers nesting this message set it through
	/// SetSubMessageFlag before calling GetLength, Save or Load.
	/// </summary>
	private bool bSubMessageFlag;
	#endregion
       	public int			errCode;
	public uint			cash;
	public uint			coin;
	/// <summary>
	/// GetLength and Save iterate this list and equipSubPetSlot, so replacing either with null
	/// makes those calls throw NullReferenceException.
	/// </summary>
	public List<XXP_TELRERO_V41_0_PetSlot>	petInventory = new List<XXP_TELRERO_V41_0_PetSlot>();
	public XXP_TELRERO_V41_0_EquipPetSlot	equipPetSlot = new XXP_TELRERO_V41_0_EquipPetSlot();
	public List<XXP_TELRERO_V41_0_EquipSubPetSlot>	equipSubPetSlot = new List<XXP_TELRERO_V41_0_EquipSubPetSlot>();
	public sbyte			petEvtType;
	public bool			onSaleEvolvePet;
	public bool			onSaleSynthesizePet;
	/// <summary>
	/// 결합의 방 펫 가격 할인 이벤트 중인지 여부
	/// </summary>
	public bool			onFusionEvent;

	public XXP_TELRERO_V41_0_PetMainToC()
	{
	this.bSubMessageFlag = false;
	}
}
