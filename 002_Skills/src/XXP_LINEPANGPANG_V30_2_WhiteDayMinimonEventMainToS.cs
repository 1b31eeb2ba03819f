/*
 * Wraps a single 64-bit userNo in a request packet with a fixed identifier. The shared
 * bSubMessageFlag decides, in GetLength, Save and Load alike, whether the identifier prefix is
 * counted, written and checked, and userNo follows it.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToS : IMessage
{
	public const int nMsgID = 0x099DD4BA;

	bool bSubMessageFlag;

	// Serialized field
	public long userNo;

	// constructor
	public XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToS";
	}

	// calculate total length of this message.
	public override int GetLength()
	{
		int nTotalLength = 0;
		if (!bSubMessageFlag)
		{
			// When bSubMessageFlag is true the header is left out of the total too, so the length
			// stays equal to the bytes Save writes under the same flag.
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		nTotalLength += Serializer.GetLongLength(userNo);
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
		Serializer.SaveLong(stream, userNo);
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
				// Thrown before userNo is read, so a mismatch leaves the previous userNo value in
				// place.
				throw new XDRException("XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToS.Load() - Invalid message identifier");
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
};
