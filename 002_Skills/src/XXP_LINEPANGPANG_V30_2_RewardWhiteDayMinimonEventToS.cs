/*
 * A request packet holding a 64-bit userNo and a signed one-byte rewardIndex, serialized after an
 * optional message identifier. GetLength, Save and Load share bSubMessageFlag to decide whether
 * that identifier is present, and each then handles userNo before rewardIndex.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToS : IMessage
{
	public const int nMsgID = 0x0E23243A;

	bool bSubMessageFlag;

	// Serialized field
	public long userNo;
	/// <summary>
	/// sbyte, so the index spans -128 to 127; all three methods use the SByte variants of the
	/// Serializer calls for it, not the Byte ones.
	/// </summary>
	public sbyte rewardIndex;

	// constructor
	public XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToS";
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
		nTotalLength += Serializer.GetSByteLength(rewardIndex);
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
		Serializer.SaveSByte(stream, rewardIndex);
	}

	//! \brief      Load from packet stream.
	//! \param      stream packet stream
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// A mismatched identifier means the stream holds another message or is misaligned, so
			// Load throws XDRException and leaves userNo and rewardIndex untouched.
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		rewardIndex = Serializer.LoadSByte(stream);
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
