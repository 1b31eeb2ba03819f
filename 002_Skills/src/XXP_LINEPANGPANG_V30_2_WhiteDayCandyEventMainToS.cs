/*
 * A request packet carrying only a 64-bit userNo after an optional message identifier. GetLength,
 * Save and Load agree on that layout through the shared bSubMessageFlag, which starts false so a
 * new instance writes and checks the identifier.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToS : IMessage
{
	public const int nMsgID = 0x0A6A044A;

	bool bSubMessageFlag;

	// Serialized field
	public long userNo;

	// constructor
	public XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToS";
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
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The long variants of the Serializer calls are used in all three methods; changing one
		// without the others would make the size, the written bytes and the read bytes disagree.
		Serializer.SaveLong(stream, userNo);
	}

	//! \brief      Load from packet stream.
	//! \param      stream packet stream
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Converting back from network order before comparing is required because Save wrote
			// the ID with HostToNetworkOrder.
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToS.Load() - Invalid message identifier");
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
