/*
 * Holds a single int error code and moves it to and from a stream behind an optional 4-byte
 * message ID. When the sub-message flag is true, Save skips writing the ID, Load skips the ID
 * check, and GetLength leaves the ID out.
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

public sealed class XXP_TELRERO_ClientLanguageToC : IMessage
{
	public const int nMsgID = 104766698;
	private bool bSubMessageFlag;
	public int errCode;

	public XXP_TELRERO_ClientLanguageToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_ClientLanguageToC";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetIntLength(errCode);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, errCode);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_ClientLanguageToC.Load() - Invalid message identifier");
			}
		}

		// This line is reached only after the ID check passes or is skipped, so errCode is never
		// set from a mismatched message.
		errCode = Serializer.LoadInt(stream);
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
