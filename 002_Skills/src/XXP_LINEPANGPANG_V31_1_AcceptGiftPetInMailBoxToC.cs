/*
 * Carries an int errCode, two unsigned values and a nested result record, encoded as a binary
 * message. The three methods list the fields in the order errCode, mailIndex, newMailCount,
 * result. Load depends on that order because it reads by position. A message ID in network byte
 * order comes first unless the sub-message flag has been set.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC : IMessage
{
	public const int nMsgID = 101196314;

	public XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		// Skipped when the flag is set, which keeps this count equal to the bytes Save actually
		// writes.
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);

		// Add struct members
		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetUIntLength(mailIndex);
		length += Serializer.GetUIntLength(newMailCount);
		// The nested record is last, so its encoded size is what varies the total from one message
		// to the next.
		length += Serializer.GetMessageLength(result);

		return length;
	} // of GetLength

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Serialize struct members 
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveUInt(stream, mailIndex);
        Serializer.SaveUInt(stream, newMailCount);
        Serializer.SaveMessage(stream, result);
	} // of Save

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException, and no field is read after that.
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        errCode = Serializer.LoadInt(stream);
        mailIndex = Serializer.LoadUInt(stream);
        newMailCount = Serializer.LoadUInt(stream);
        // Loads into the record created at construction rather than replacing it.
        Serializer.LoadMessage(stream, result);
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
	public uint mailIndex;
	public uint newMailCount;
	/// <summary>
	/// Created up front so GetLength, Save and Load always find an instance to measure, write or
	/// fill.
	/// </summary>
	public XXP_TELRERO_V31_1_HatchPetResultInfo result = new XXP_TELRERO_V31_1_HatchPetResultInfo();
} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetInMailBoxToC
