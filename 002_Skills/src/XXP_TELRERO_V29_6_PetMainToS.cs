/*
 * Builds the request for the pet main screen, carrying just the user's number after the optional
 * identifier header.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V29_6_PetMainToS : XDR.IMessage
{
	public const int nMsgID = 26742506;

	private bool bSubMessageFlag;

	public long userNo;

	public XXP_TELRERO_V29_6_PetMainToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_6_PetMainToS";
	}

	public override int GetLength()
	{
		int result = 0;

		if (!bSubMessageFlag) {
			result += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		// Total is the optional identifier length plus the long userNo; nothing else is sent.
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

	/// <summary>
	/// Validates the identifier when the header is expected, throwing XDRException on mismatch,
	/// then reads userNo.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V29_6_PetMainToS.Load() - Invalid message identifier");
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
