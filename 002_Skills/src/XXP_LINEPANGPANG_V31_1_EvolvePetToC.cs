/*
 * Carries an int errCode, a nested result record, four unsigned values and a variable-length list
 * of ushort entries, and moves them to and from a binary stream. A four-byte element count in
 * network byte order comes before the list entries. For that reason GetLength reserves sizeof(int)
 * for the count before adding up the entries. GetLength, Save and Load walk the fields in one
 * order, which Load needs because it reads by position.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_EvolvePetToC : IMessage
{
	public const int nMsgID = 30475786;

	public XXP_LINEPANGPANG_V31_1_EvolvePetToC()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_EvolvePetToC

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_EvolvePetToC";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);

		// Add struct members
		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetMessageLength(result);
		length += Serializer.GetUIntLength(cash);
		length += Serializer.GetUIntLength(treasureKey);
		length += Serializer.GetUIntLength(treasureChest);
		length += Serializer.GetUIntLength(coin);
		// sizeof(int) is 4, matching the Int32 count that Save writes, so an empty list still
		// costs these 4 bytes.
		length += sizeof(int);
		// Example: entries {7, 9, 12} add 4 for the count plus three GetUShortLength results.
		foreach (ushort v in itemInventory)
			length += Serializer.GetUShortLength(v);

		return length;
	} // of GetLength

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Serialize struct members 
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveMessage(stream, result);
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveUInt(stream, treasureKey);
        Serializer.SaveUInt(stream, treasureChest);
        Serializer.SaveUInt(stream, coin);
        // The count goes out big-endian before the entries so Load knows how many to read back.
        stream.Write(IPAddress.HostToNetworkOrder(itemInventory.Count));
        foreach (ushort v in itemInventory)
            Serializer.SaveUShort(stream, v);
	} // of Save

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_EvolvePetToC.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        errCode = Serializer.LoadInt(stream);
        // The nested record is filled in place, so the result field must hold an instance when
        // Load runs.
        Serializer.LoadMessage(stream, result);
        cash = Serializer.LoadUInt(stream);
        treasureKey = Serializer.LoadUInt(stream);
        treasureChest = Serializer.LoadUInt(stream);
        coin = Serializer.LoadUInt(stream);
        // Clearing first stops a reused object from keeping entries from an earlier Load.
        itemInventory.Clear();
        // A zero or negative count skips the loop and leaves the list empty.
        int itemInventoryLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < itemInventoryLength; ++i)
        {
            ushort val = Serializer.LoadUShort(stream);
            // Entries are added in stream order, so their order survives the round trip.
            itemInventory.Add(val);
        }
	} // of Load

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	} // of SetSubMessageFlag

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	} // of GetSubMessageFlag 

	private bool bSubMessageFlag;

	// Declare struct members
	public int errCode;
	public XXP_TELRERO_V31_1_HatchPetResultInfo result = new XXP_TELRERO_V31_1_HatchPetResultInfo();
	public uint cash;
	public uint treasureKey;
	public uint treasureChest;
	public uint coin;
	/// <summary>
	/// Created at construction so GetLength and Save can enumerate it; Load refills this same list.
	/// </summary>
	public List<ushort> itemInventory = new List<ushort>();
} // of XXP_LINEPANGPANG_V31_1_EvolvePetToC
