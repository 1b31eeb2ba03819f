/*
 * Packs a long userNo and a single byte petId into a binary message. A network-order message ID
 * comes first unless the sub-message flag is set. GetLength, Save and Load handle the two fields
 * in the same order, long then byte.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_EvolvePetToS : IMessage
{
	public const int nMsgID = 145368170;

	public XXP_LINEPANGPANG_V31_1_EvolvePetToS()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_EvolvePetToS

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_EvolvePetToS";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);

		// Add struct members
		length += Serializer.GetLongLength(userNo);
		// The byte field is last, so the message ends right after it.
		length += Serializer.GetByteLength(petId);

		return length;
	} // of GetLength

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Serialize struct members 
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveByte(stream, petId);
	} // of Save

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws XDRException before userNo is read, so both fields keep their old
			// values.
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_EvolvePetToS.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        userNo = Serializer.LoadLong(stream);
        // Read after userNo, matching the order in which Save writes them.
        petId = Serializer.LoadByte(stream);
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
	/// Set only by SetSubMessageFlag; when true, no ID is counted, written or expected.
	/// </summary>
	private bool bSubMessageFlag;

	// Declare struct members
	public long userNo;
	public byte petId;
} // of XXP_LINEPANGPANG_V31_1_EvolvePetToS
