/*
 * Carries a single boolean, isOpen, as a packet message that is sized, written and read back
 * through the XDR Serializer. GetLength, Save and Load walk the same sequence: an optional 32-bit
 * message ID header, then the boolean. The shared bSubMessageFlag decides whether the header is
 * present, so all three must run under the same flag value or the reader lands on the wrong bytes.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC : IMessage
{
	public const int nMsgID = 0x0E4E6C5A;

	/// <summary>
	/// Set to false in the constructor, so a fresh instance writes and expects the ID header.
	/// </summary>
	bool bSubMessageFlag;

	// Serialized field
	public bool isOpen;

	// constructor
	public XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC";
	}

	// calculate total length of this message.
	public override int GetLength()
	{
		int nTotalLength = 0;
		if (!bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		nTotalLength += Serializer.GetBooleanLength(isOpen);
		return nTotalLength;
	}

	//! \brief      Save to packet stream.
	//! \param      stream packet stream
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveBoolean(stream, isOpen);
	}

	//! \brief      Load from packet stream.
	//! \param      stream packet stream
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_2_OpenWhiteDayCandyEventToC.Load() - Invalid message identifier");
			}
		}
		isOpen = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
