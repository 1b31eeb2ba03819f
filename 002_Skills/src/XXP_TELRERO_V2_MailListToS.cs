/*
 * Holds a single user number and serializes it behind an optional 4-byte message ID. GetLength,
 * Save and Load each include the ID only while the sub-message flag is false, which is its value
 * after construction.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// C->S
// XXP_TELRERO_V2_MailListToS
// Length:8
// long - userNo//

public sealed class XXP_TELRERO_V2_MailListToS : IMessage
{
	public const int nMsgID = 155925850;
	private bool bSubMessageFlag;
	/// <summary>
	/// The only payload field, it follows the ID directly in the stream.
	/// </summary>
	public long userNo;

	public XXP_TELRERO_V2_MailListToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V2_MailListToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetLongLength(userNo);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				// Throwing here leaves userNo at its previous value, since the field is assigned
				// only after the check.
				throw new XDRException("XXP_TELRERO_V2_MailListToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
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
