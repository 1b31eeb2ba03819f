/*
 * Carries a reward as a signed type code and an unsigned count, serialized as a packet message
 * behind an optional identifier header. GetLength, Save and Load all visit the header only when
 * bSubMessageFlag is false, then rewardType, then rewardCount. Load throws XDRException before
 * touching the fields when the header it reads does not equal nMsgID.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC : IMessage
{
	public const int nMsgID = 0x083B582A;

	bool bSubMessageFlag;

	// Serialized field
	public int rewardType;
	/// <summary>
	/// Unsigned, so it can't hold a negative count; it is written with SaveUInt and read with
	/// LoadUInt, which must stay paired with GetUIntLength.
	/// </summary>
	public uint rewardCount;

	// constructor
	public XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC";
	}

	// calculate total length of this message.
	public override int GetLength()
	{
		int nTotalLength = 0;
		if (!bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		nTotalLength += Serializer.GetIntLength(rewardType);
		nTotalLength += Serializer.GetUIntLength(rewardCount);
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
		Serializer.SaveInt(stream, rewardType);
		Serializer.SaveUInt(stream, rewardCount);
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
				throw new XDRException("XXP_LINEPANGPANG_V30_2_RewardWhiteDayCandyEventToC.Load() - Invalid message identifier");
			}
		}
		rewardType = Serializer.LoadInt(stream);
		rewardCount = Serializer.LoadUInt(stream);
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
