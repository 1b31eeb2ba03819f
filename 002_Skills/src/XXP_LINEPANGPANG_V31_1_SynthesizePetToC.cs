/*
 * Carries an int errCode, a nested result record and two unsigned values, and reads or writes them
 * as a binary message. The order is errCode, result, cash, coin in GetLength, Save and Load alike.
 * The nested record sits between the int and the two uints, so its encoded size decides where cash
 * begins. A network-order ID comes first unless the sub-message flag is set.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V31_1_SynthesizePetToC : IMessage
{
	public const int nMsgID = 262900394;

	public XXP_LINEPANGPANG_V31_1_SynthesizePetToC()
	{
		bSubMessageFlag = false;
	} // of XXP_LINEPANGPANG_V31_1_SynthesizePetToC

	public override int GetID()
	{
		return nMsgID;
	} // of GetID

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_1_SynthesizePetToC";
	} // of GetName

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
			length += Serializer.GetIntLength(nMsgID);

		// Add struct members
		length += Serializer.GetIntLength(errCode);
		// The record reports its own size, so this total changes with what the record contains.
		length += Serializer.GetMessageLength(result);
		length += Serializer.GetUIntLength(cash);
		length += Serializer.GetUIntLength(coin);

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
        Serializer.SaveUInt(stream, coin);
	} // of Save

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws XDRException before errCode is touched.
			if (msgID != nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V31_1_SynthesizePetToC.Load() - Invalid message identifier");
		}

        // Deserialize struct members 
        errCode = Serializer.LoadInt(stream);
        // Loaded into the existing result instance, so the field must not be null when Load runs.
        Serializer.LoadMessage(stream, result);
        cash = Serializer.LoadUInt(stream);
        // Read last; it follows directly after cash with no separator.
        coin = Serializer.LoadUInt(stream);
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
	public uint coin;
} // of XXP_LINEPANGPANG_V31_1_SynthesizePetToC
