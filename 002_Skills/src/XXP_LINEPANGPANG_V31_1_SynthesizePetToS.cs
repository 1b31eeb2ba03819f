/*
 * Sends a long userNo and a list of byte petId values, with the list framed by a four-byte
 * big-endian count. GetLength counts sizeof(int) plus each byte's length. Save writes the count
 * and then the bytes, and Load clears the list and reads that many bytes back. The ID header comes
 * before everything unless the sub-message flag is set.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_SynthesizePetToS : IMessage
{
	public const int nMsgID = 8045226;

	public XXP_LINEPANGPANG_V31_1_SynthesizePetToS()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_SynthesizePetToS

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_SynthesizePetToS";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);

		// Add struct members
		length += Serializer.GetLongLength(userNo);
		// Example: petId {3, 5} costs 4 for the count plus two GetByteLength results.
		length += sizeof(int);
		foreach (byte v in petId)
			length += Serializer.GetByteLength(v);

		return length;
	} // of GetLength

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Serialize struct members 
        Serializer.SaveLong(stream, userNo);
        // The count is List.Count, so duplicate bytes are each written and counted.
        stream.Write(IPAddress.HostToNetworkOrder(petId.Count));
        foreach (byte v in petId)
            Serializer.SaveByte(stream, v);
	} // of Save

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_SynthesizePetToS.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        userNo = Serializer.LoadLong(stream);
        // Cleared so a reused message holds only the entries just read.
        petId.Clear();
        int petIdLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or less reads no bytes and leaves the list empty.
        for (int i = 0; i < petIdLength; ++i)
        {
            byte val = Serializer.LoadByte(stream);
            petId.Add(val);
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
	public long userNo;
	/// <summary>
	/// Created at construction so the methods can enumerate it even when nothing has been added.
	/// </summary>
	public List<byte> petId = new List<byte>();
} // of XXP_LINEPANGPANG_V31_1_SynthesizePetToS
