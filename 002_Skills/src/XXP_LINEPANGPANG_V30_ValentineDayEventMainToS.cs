/*
 * A request packet carrying a 64-bit userNo after an optional message identifier. GetLength, Save
 * and Load read the shared bSubMessageFlag to decide on the identifier and then handle userNo, so
 * the flag must be set the same way on the writing and the reading side.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_ValentineDayEventMainToS : IMessage
{
	public const int nMsgID = 0x03FCC6DA;

	bool bSubMessageFlag;

	// Serialized field
	public long userNo;

	// constructor
	public XXP_LINEPANGPANG_V30_ValentineDayEventMainToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_ValentineDayEventMainToS";
	}

	// calculate total length of this message.
	public override int GetLength()
	{
		int nTotalLength = 0;
		if (!bSubMessageFlag)
		{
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
			// HostToNetworkOrder puts the identifier in big-endian order before BinaryWriter
			// writes its four bytes, matching the conversion Load applies after ReadInt32.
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
			// A different identifier throws XDRException naming this class, and userNo is not
			// read.
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_ValentineDayEventMainToS.Load() - Invalid message identifier");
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
