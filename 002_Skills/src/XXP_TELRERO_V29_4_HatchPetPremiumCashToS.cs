/*
 * Builds the request for a premium hatch, carrying only a user number. With the header, the
 * message is the 4-byte identifier followed by userNo; as a sub-message it is userNo alone.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V29_4_HatchPetPremiumCashToS : XDR.IMessage
{
	public const int nMsgID = 117605434;

	private bool bSubMessageFlag;

	/// <summary>
	/// The single payload field; GetLength, Save and Load each handle just this value after the
	/// optional header.
	/// </summary>
	public long userNo;

	public XXP_TELRERO_V29_4_HatchPetPremiumCashToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_4_HatchPetPremiumCashToS";
	}

	public override int GetLength()
	{
		int result = 0;

		if (!bSubMessageFlag) {
			result += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		result += XDR.Translator.Serializer.GetLongLength(userNo);

		return result;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throws XDRException when the leading identifier differs, so a different message
			// arriving here is rejected rather than read as a user number.
			if (msgID != nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V29_4_HatchPetPremiumCashToS.Load() - Invalid message identifier");
			}
		}

		userNo = XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
