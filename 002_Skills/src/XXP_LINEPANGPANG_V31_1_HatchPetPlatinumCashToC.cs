/*
 * Carries an int errCode, a list of nested result records, an unsigned value and a signed byte
 * petEvtType, serialized in that order. The list starts with a four-byte big-endian count, and
 * each record follows as a nested message. So GetLength adds sizeof(int) plus each record's own
 * length. Load rebuilds the list from scratch and creates a fresh record for every entry.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC : IMessage
{
	public const int nMsgID = 258674314;

	public XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);

		// Add struct members
		length += Serializer.GetIntLength(errCode);
		// Count prefix: Save writes it with stream.Write of an Int32, which takes 4 bytes.
		length += sizeof(int);
		// Example: two records add 4 plus both GetMessageLength values; an empty list adds just 4.
		foreach (IMessage v in resultList)
			length += Serializer.GetMessageLength(v);
		length += Serializer.GetUIntLength(cash);
		length += Serializer.GetSByteLength(petEvtType);

		return length;
	} // of GetLength

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Serialize struct members 
        Serializer.SaveInt(stream, errCode);
        // Written before the records so Load knows how many times to loop.
        stream.Write(IPAddress.HostToNetworkOrder(resultList.Count));
        foreach (IMessage v in resultList)
            Serializer.SaveMessage(stream, v);
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveSByte(stream, petEvtType);
	} // of Save

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        errCode = Serializer.LoadInt(stream);
        // Drops the records from any earlier Load before the new count is read.
        resultList.Clear();
        // A count of zero or less gives an empty list and goes straight on to cash.
        int resultListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < resultListLength; ++i)
        {
            // A new instance for each entry, so the list items do not share one object.
            XXP_TELRERO_V31_1_HatchPetResultInfo val = new XXP_TELRERO_V31_1_HatchPetResultInfo();
            Serializer.LoadMessage(stream, val);
            resultList.Add(val);
        }
        // Read after the last record, so a count that disagrees with the records actually present
        // shifts this field and petEvtType.
        cash = Serializer.LoadUInt(stream);
        petEvtType = Serializer.LoadSByte(stream);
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
	public List<XXP_TELRERO_V31_1_HatchPetResultInfo> resultList = new List<XXP_TELRERO_V31_1_HatchPetResultInfo>();
	public uint cash;
	public sbyte petEvtType;
} // of XXP_LINEPANGPANG_V31_1_HatchPetPlatinumCashToC
