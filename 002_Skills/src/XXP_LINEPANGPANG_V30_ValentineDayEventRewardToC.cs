/*
 * Sends a single byte, missionNo, as a packet message with its own identifier. GetLength counts,
 * Save writes and Load reads the optional identifier header, present only while bSubMessageFlag is
 * false, and then that byte.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC : IMessage
{
	public const int nMsgID = 0x008CAF4A;

	bool bSubMessageFlag;

	// Serialized field
	public byte missionNo;

	// constructor
	public XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC";
	}

	// calculate total length of this message.
	public override int GetLength()
	{
		int nTotalLength = 0;
		if (!bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		// missionNo is a byte, so it covers 0 to 255; it is sized, saved and loaded with the Byte
		// variants, the same type as missionNo in the event main message.
		nTotalLength += Serializer.GetByteLength(missionNo);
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
		Serializer.SaveByte(stream, missionNo);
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
				// Load validates the header before reading missionNo, so a stream holding a
				// different message fails here instead of yielding a wrong mission number.
				throw new XDRException("XXP_LINEPANGPANG_V30_ValentineDayEventRewardToC.Load() - Invalid message identifier");
			}
		}
		missionNo = Serializer.LoadByte(stream);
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
