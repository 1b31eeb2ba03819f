/*
 * Carries a long userNo, a uint mailIndex and three long values as a binary message. The order is
 * the same in GetLength, Save and Load: userNo, mailIndex, mailID, sendUserNo, recvUserNo. Load
 * reads by position, so changing the order in one place shifts every value that follows. A
 * big-endian message ID leads unless the sub-message flag is set.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToS : IMessage
{
	public const int nMsgID = 174095402;

	public XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToS()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToS

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToS";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		// The ID is included in the size only when Save will write it.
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
			// A different ID throws XDRException, leaving every field as it was before the call.
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToS.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        userNo = Serializer.LoadLong(stream);
        mailIndex = Serializer.LoadUInt(stream);
        mailID = Serializer.LoadLong(stream);
        sendUserNo = Serializer.LoadLong(stream);
        // Read last, so a short stream fails here after the earlier fields have already been
        // replaced.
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
	/// Starts false from the constructor, so the ID header is present unless a caller turns it off.
	/// </summary>
	private bool bSubMessageFlag;

	// Declare struct members
	public long userNo;
	public uint mailIndex;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;
} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToS
