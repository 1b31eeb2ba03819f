/*
 * Holds a user number and a signed language-type byte and serializes them in that order behind an
 * optional message ID. GetLength, Save and Load list the fields identically. The ID is written and
 * read as a raw Int32 converted with HostToNetworkOrder, while the fields go through Serializer.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// C->S
// XXP_TELRERO_ClientLanguageToS
// Length:9
// long - userNo
// sbyte - langType
//
// S->C
// XXP_TELRERO_ClientLanguageToC
// Length:4
// int - errCode//

public sealed class XXP_TELRERO_ClientLanguageToS : IMessage
{
	public const int nMsgID = 2018026;
	private bool bSubMessageFlag;
	public long userNo;
	/// <summary>
	/// Signed, so negative values can be carried.
	/// </summary>
	public sbyte langType;

	public XXP_TELRERO_ClientLanguageToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_ClientLanguageToS";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetLongLength(userNo);
		length += Serializer.GetSByteLength(langType);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveSByte(stream, langType);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_ClientLanguageToS.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
		// Read after userNo because Save writes it second. Swapping the order here alone would
		// misread both fields.
		langType = Serializer.LoadSByte(stream);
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
