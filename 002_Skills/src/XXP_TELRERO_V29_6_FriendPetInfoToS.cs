/*
 * Builds a request naming two users: the sender and a friend whose pet data is asked for. Both
 * numbers are longs written after the optional identifier header that the sub-message flag
 * controls.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V29_6_FriendPetInfoToS : XDR.IMessage
{
	public const int nMsgID = 210237898;

	private bool bSubMessageFlag;

	/// <summary>
	/// userNo and friendUserNo are written back to back with no tag, so only their order in Save
	/// and Load keeps them apart; swapping them in one method but not the other exchanges the two
	/// values.
	/// </summary>
	public long userNo;
	public long friendUserNo;

	public XXP_TELRERO_V29_6_FriendPetInfoToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_6_FriendPetInfoToS";
	}

	public override int GetLength()
	{
		int result = 0;

		if (!bSubMessageFlag) {
			result += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		result += XDR.Translator.Serializer.GetLongLength(userNo);

		result += XDR.Translator.Serializer.GetLongLength(friendUserNo);

		return result;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		XDR.Translator.Serializer.SaveLong(stream, userNo);

		XDR.Translator.Serializer.SaveLong(stream, friendUserNo);
	}

	/// <summary>
	/// Reads userNo first, then friendUserNo, mirroring Save, after checking the identifier when
	/// the header is expected.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V29_6_FriendPetInfoToS.Load() - Invalid message identifier");
			}
		}

		userNo = XDR.Translator.Serializer.LoadLong(stream);

		friendUserNo = XDR.Translator.Serializer.LoadLong(stream);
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
