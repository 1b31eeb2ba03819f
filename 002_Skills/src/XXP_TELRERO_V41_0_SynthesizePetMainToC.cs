/*
 * Writes and reads a reply made of an error code, a flag, three three-element arrays, two unsigned
 * amounts and a count-prefixed list of pet slots. GetLength, Save and Load use one field order,
 * and that order has to stay the same in all three. A 4-byte identifier leads the record unless
 * the sub-message flag is set, and Load throws XDRException when that identifier does not match.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_SynthesizePetMainToC : XDR.IMessage
{


#region 기본 인터페이스

	/// <summary>
	/// XML 메시지 식별자
	/// </summary>
	public const int nMsgID = 0x00e9cd9a;

	/// <summary>
    /// 메시지 식별자를 반환하는 함수
	/// </summary>
	public override int GetID()
	{
		return XXP_TELRERO_V41_0_SynthesizePetMainToC.nMsgID;
	}

	/// <summary>
	/// 메시지 이름을 반환하는 함수
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_SynthesizePetMainToC";
	}

    /// <summary>
    /// 메시지를 바이트 스트림으로 저장할 때의 길이
    /// </summary>
    public override int GetLength()
    {
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetBooleanLength(this.onFusionEvent);
		// The three arrays are passed whole to the Serializer helpers, always in the order
		// priceType, price, onPriceEvent, matching Save and Load.
		nLength += Serializer.GetSByteLength(this.priceType);
		nLength += Serializer.GetUIntLength(this.price);
		nLength += Serializer.GetBooleanLength(this.onPriceEvent);
		nLength += Serializer.GetUIntLength(this.cash);
		nLength += Serializer.GetUIntLength(this.coin);
		// The pet list count is written raw as a 4-byte int in Save, so a constant 4 is added
		// rather than a serializer-computed length.
		nLength += 4;	// for List count of petInventory
		foreach (XDR.IMessage message in this.petInventory)
		{
			nLength += Serializer.GetMessageLength(message);
		}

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
		Serializer.SaveBoolean(stream, this.onFusionEvent);
		Serializer.SaveSByte(stream, this.priceType);
		Serializer.SaveUInt(stream, this.price);
		Serializer.SaveBoolean(stream, this.onPriceEvent);
		Serializer.SaveUInt(stream, this.cash);
		Serializer.SaveUInt(stream, this.coin);
		// The count is written big-endian, and Load converts it back with NetworkToHostOrder
		// before looping.
		stream.Write(IPAddress.HostToNetworkOrder(this.petInventory.Count));
		foreach (XDR.IMessage message in this.petInventory)
		{
			Serializer.SaveMessage(stream, message);
		}
	}

	/// <summary>
	/// 바이트 스트림으로부터 메시지를 로드하는 함수
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
    {
		if (!bSubMessageFlag)
		{
			int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (_nMsgID != XXP_TELRERO_V41_0_SynthesizePetMainToC.nMsgID)
				throw new XDRException("XXP_TELRERO_V41_0_SynthesizePetMainToC.Load() - Invalid message identifier");
		}

		this.errCode = Serializer.LoadInt(stream);
		this.onFusionEvent = Serializer.LoadBoolean(stream);
		// Unlike the scalar fields, these three arrays are passed as arguments instead of being
		// assigned from a return value. Load therefore keeps the same array instances created at
		// construction, and they must be non-null.
		Serializer.LoadSByte(stream, this.priceType);
		Serializer.LoadUInt(stream, this.price);
		Serializer.LoadBoolean(stream, this.onPriceEvent);
		this.cash = Serializer.LoadUInt(stream);
		this.coin = Serializer.LoadUInt(stream);
		// The list is cleared before reading so that a reused instance holds only the slots from
		// this stream. A count of zero leaves the list empty.
		this.petInventory.Clear();
		for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
		{
			XXP_TELRERO_V41_0_PetSlot message = new XXP_TELRERO_V41_0_PetSlot();
			Serializer.LoadMessage(stream, message);
			this.petInventory.Add(message);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;
	#endregion
       	public int			errCode;
	/// <summary>
	/// 결합의 방 펫 가격 할인 이벤트 중인지 여부
	/// </summary>
	public bool			onFusionEvent;
	/// <summary>
	/// Each of the three arrays is created with exactly three elements when the object is
	/// constructed.
	/// </summary>
	public sbyte[]			priceType = new sbyte[3];
	public uint[]			price = new uint[3];
	public bool[]			onPriceEvent = new bool[3];
	public uint			cash;
	public uint			coin;
	public List<XXP_TELRERO_V41_0_PetSlot>	petInventory = new List<XXP_TELRERO_V41_0_PetSlot>();

	public XXP_TELRERO_V41_0_SynthesizePetMainToC()
	{
	this.bSubMessageFlag = false;
	}
}
