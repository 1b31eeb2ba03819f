/*
 * Sends one UTF-8 string, couponSn, as a packet message identified by nMsgID. GetLength, Save and
 * Load handle the optional identifier header under bSubMessageFlag and then the string, using the
 * same "utf-8" encoding name in each.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC : IMessage
{
	public const int nMsgID = 0x079F3A7A;

	bool bSubMessageFlag;

	// Serialized field
	public string couponSn;

	// constructor
	public XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC";
	}

	// calculate total length of this message.
	public override int GetLength()
	{
		int nTotalLength = 0;
		if (!bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		// The string's size depends on its content and encoding, so GetLength has to be recomputed
		// after couponSn changes. The encoding name must match the one in Save and Load or the
		// measured and written sizes can disagree.
		nTotalLength += Serializer.GetStringLength(couponSn, "utf-8");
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
		Serializer.SaveString(stream, couponSn, "utf-8");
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
				throw new XDRException("XXP_LINEPANGPANG_V30_2_PopupDravaRia2CouponToC.Load() - Invalid message identifier");
			}
		}
		couponSn = Serializer.LoadString(stream, "utf-8");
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
