/*
 * Packs a long userNo, a uint mailIndex and three long values into a binary message, optionally
 * led by a network-order message ID. GetLength sums the same five fields that Save writes and Load
 * reads, in the same order. That order is the only thing tying each value to its position, because
 * no names or tags are sent. The sub-message flag starts false, so the ID is included by default.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToS : IMessage
{
	public const int nMsgID = 106658058;

	public XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToS()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToS

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToS";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		// With no ID, the total is exactly the five field lengths.
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);

		// Add struct members
		length += Serializer.GetLongLength(userNo);
		length += Serializer.GetUIntLength(mailIndex);
		length += Serializer.GetLongLength(mailID);
		length += Serializer.GetLongLength(sendUserNo);
		length += Serializer.GetLongLength(recvUserNo);

		return length;
	} // of GetLength

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Serialize struct members 
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveUInt(stream, mailIndex);
        Serializer.SaveLong(stream, mailID);
        Serializer.SaveLong(stream, sendUserNo);
        Serializer.SaveLong(stream, recvUserNo);
	} // of Save

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Load accepts only this class's ID; any other value throws XDRException.
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToS.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        userNo = Serializer.LoadLong(stream);
        // Read second, matching its place between userNo and mailID in Save.
        mailIndex = Serializer.LoadUInt(stream);
        mailID = Serializer.LoadLong(stream);
        sendUserNo = Serializer.LoadLong(stream);
        recvUserNo = Serializer.LoadLong(stream);
	} // of Load

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	} // of SetSubMessageFlag

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	} // of GetSubMessageFlag 

	/// <summary>
	/// Left false by the constructor until SetSubMessageFlag changes it.
	/// </summary>
	private bool bSubMessageFlag;

	// Declare struct members
	public long userNo;
	public uint mailIndex;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;
} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToS
