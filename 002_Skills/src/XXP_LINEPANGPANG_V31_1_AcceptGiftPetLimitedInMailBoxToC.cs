/*
 * Holds an int errCode, two unsigned values and a nested result record, and serializes them as a
 * binary message. GetLength predicts the size that Save produces. Load reverses Save field by
 * field in the same order, after checking a leading message ID. The sub-message flag removes that
 * ID from all three methods at once, so it must be set before any of them runs.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC : IMessage
{
	public const int nMsgID = 31641930;

	public XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		// Counts the ID only when the flag is false, matching the conditional write in Save.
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
		// The ID is the only part written directly; every field goes through Serializer.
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
			// An ID mismatch throws XDRException, so no fields are misread from a different
			// message type.
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        errCode = Serializer.LoadInt(stream);
        mailIndex = Serializer.LoadUInt(stream);
        newMailCount = Serializer.LoadUInt(stream);
        // The nested record is filled in place and keeps its object identity across loads.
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

	/// <summary>
	/// Controls the ID header in GetLength, Save and Load together.
	/// </summary>
	private bool bSubMessageFlag;

	// Declare struct members
	public int errCode;
	public uint mailIndex;
	public uint newMailCount;
	public XXP_TELRERO_V31_1_HatchPetResultInfo result = new XXP_TELRERO_V31_1_HatchPetResultInfo();
} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetLimitedInMailBoxToC
