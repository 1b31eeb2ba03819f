/*
 * Holds a reply made of an int errCode, two unsigned values and a nested result record, and writes
 * it to or reads it from a binary stream. GetLength, Save and Load visit the same fields in the
 * same order. A field added to one of them must go into all three at the same position, or sizes
 * and reads drift. Unless the sub-message flag is set, the data starts with the message ID in
 * network byte order.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC : IMessage
{
	public const int nMsgID = 3788906;

	public XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		// The ID is counted only when Save will write it, because Save and Load test this same
		// flag.
		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);

		// Add struct members
		length += Serializer.GetIntLength(errCode);
		length += Serializer.GetUIntLength(mailIndex);
		length += Serializer.GetUIntLength(newMailCount);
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
			// Reads the ID big-endian and turns it back to host order, mirroring the
			// HostToNetworkOrder write in Save.
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws XDRException before any field is read, so the fields keep
			// their earlier values.
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        errCode = Serializer.LoadInt(stream);
        mailIndex = Serializer.LoadUInt(stream);
        newMailCount = Serializer.LoadUInt(stream);
        // Fills the existing result object in place instead of assigning a new one, so the field
        // must already hold an instance.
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
	public XXP_TELRERO_V31_1_HatchPetResultInfo result = new XXP_TELRERO_V31_1_HatchPetResultInfo();
} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToC
