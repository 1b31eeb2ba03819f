/*
 * Holds a request of five fields: a long userNo, a uint mailIndex and three more long values. It
 * converts them to and from a binary message. Load reads by position with no field tags, so
 * GetLength, Save and Load must keep one fixed order. Moving one field in a single method misreads
 * every field after it. The sub-message flag, false from the constructor, decides whether a
 * leading message ID is present.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToS : IMessage
{
	/// <summary>
	/// Written first by Save and compared on Load to tell this layout apart from other messages.
	/// </summary>
	public const int nMsgID = 77397098;

	public XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToS()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToS

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToS";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		// With the flag false the total is the ID's length plus the five fields; with it true only
		// the fields count.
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
			// Any other ID throws XDRException after the four ID bytes have already been taken
			// from the stream.
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToS.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        userNo = Serializer.LoadLong(stream);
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
	/// Changed only through SetSubMessageFlag; it is the single switch for the ID header in all
	/// three methods.
	/// </summary>
	private bool bSubMessageFlag;

	// Declare struct members
	public long userNo;
	public uint mailIndex;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;
} // of XXP_LINEPANGPANG_V31_1_AcceptGiftPetGotchaInMailBoxToS
