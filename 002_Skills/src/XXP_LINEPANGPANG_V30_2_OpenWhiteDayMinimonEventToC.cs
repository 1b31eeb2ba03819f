/*
 * Wraps one boolean, isOpen, in a packet message with a fixed identifier and XDR serialization.
 * Save writes the identifier first unless bSubMessageFlag is set, then the boolean. Load mirrors
 * that order and GetLength adds up the same parts, so any new field must go into all three in the
 * same position.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC : IMessage
{
	public const int nMsgID = 0x0D20F95A;

	bool bSubMessageFlag;

	// Serialized field
	public bool isOpen;

	// constructor
	public XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC";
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
			// HostToNetworkOrder on save and NetworkToHostOrder here make the header big-endian on
			// the wire whatever the machine's byte order, so both ends agree on the four bytes.
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_2_OpenWhiteDayMinimonEventToC.Load() - Invalid message identifier");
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
