/*
 * Carries the client's request to start a pre-league game: user number, purchased item codes,
 * chosen inventory slots and the equipped pet. On the wire, equipPet comes last, after both lists,
 * even though it is declared before them; GetLength, Save and Load all use that wire order. Each
 * list is sent as a 4-byte big-endian count followed by its elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


// 사전진출전에서 게임 시작시 호출하는 함수

public sealed class XXP_TELRERO_V44_0_PreLeaguePlayStartToS  : IMessage
{
	public const int nMsgID = 14304698;

	private bool bSubMessageFlag;

	// 유저 번호.
	public long userNo;

	// 현재 장착중인 펫.
	public ushort equipPet;

	// 구매한 아이템 리스트. 펫도 포함된다. 
	public List<long> buyGameItemCodeList = new List<long>();

	// 쓰고자 하는 아이템 리스트. 펫은 대표펫에 따라 자동 포함 된다. 
	public List<byte> useInventoryItemList = new List<byte>();





	public XXP_TELRERO_V44_0_PreLeaguePlayStartToS() : base()
	{
		bSubMessageFlag = false;
	}

	#region Message Operations
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V44_0_PreLeaguePlayStartToS";
	}

	public override int GetLength()
	{
		int size = 0;

		if (!bSubMessageFlag) {
			size	+= Serializer.GetIntLength(nMsgID);
		}
		size	+= Serializer.GetLongLength(userNo);
		// The count prefix for buyGameItemCodeList. With two codes and three inventory bytes, the
		// total is the optional header, then userNo, then 4 plus two long lengths, then 4 plus
		// three byte lengths, then equipPet.
		size	+= 4; 
		foreach (long item in buyGameItemCodeList){
			size	+= Serializer.GetLongLength(item);
		}
		size	+= 4; 
		foreach (byte item in useInventoryItemList){
			size	+= Serializer.GetByteLength(item);
		}
		size	+= Serializer.GetUShortLength(equipPet);


		return size;
	}

	public override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		// Each list's count is written before its elements, so Load can read them back without a
		// terminator.
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (long item in buyGameItemCodeList){
			Serializer.SaveLong(stream, item);
		
		}
		stream.Write(IPAddress.HostToNetworkOrder(useInventoryItemList.Count));
		foreach (byte item in useInventoryItemList){
			Serializer.SaveByte(stream, item);
		
		}
		Serializer.SaveUShort(stream, equipPet);


	}
	
	public override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag) {
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != nMsgID) {
				throw new XDRException("XXP_TELRERO_V44_0_PreLeaguePlayStartToS.Load() - Invalid message identifier");
			}
		}
		userNo	= Serializer.LoadLong(stream);
		// The lists are cleared before reading, so a reused object holds only this stream's items;
		// a count of zero or below leaves a list empty.
		buyGameItemCodeList.Clear();
		int len1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < len1; i++){
			long value = Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(value);
		}
		useInventoryItemList.Clear();
		int len2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < len2; i++){
			byte value = Serializer.LoadByte(stream);
			useInventoryItemList.Add(value);
		}
		// Read after both lists to match the position where Save writes it.
		equipPet	= Serializer.LoadUShort(stream);


	}
	
	#endregion

	#region Data Probpertices
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag;
	}
	#endregion
}
