/*
 * Returns the outcome of a reward request as a packet message: an error code, the reward's type
 * and count, a cash amount and a one-byte treasureKey. The fields go on the wire in declaration
 * order after an optional identifier header controlled by bSubMessageFlag, and GetLength, Save and
 * Load must keep that order identical.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC : IMessage
{
	public const int nMsgID = 0x0040413A;

	bool bSubMessageFlag;

	// Serialized field
	public int errCode;
	public int rewardType;
	public uint rewardCount;
	public uint cash;
	/// <summary>
	/// A single byte, so its values range from 0 to 255; it is sized with GetByteLength and written
	/// with SaveByte.
	/// </summary>
	public byte treasureKey;

	// constructor
	public XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC";
	}

	// calculate total length of this message.
	public override int GetLength()
	{
		int nTotalLength = 0;
		if (!bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		nTotalLength += Serializer.GetIntLength(errCode);
		nTotalLength += Serializer.GetIntLength(rewardType);
		nTotalLength += Serializer.GetUIntLength(rewardCount);
		nTotalLength += Serializer.GetUIntLength(cash);
		nTotalLength += Serializer.GetByteLength(treasureKey);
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
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveInt(stream, rewardType);
		Serializer.SaveUInt(stream, rewardCount);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveByte(stream, treasureKey);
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
				throw new XDRException("XXP_LINEPANGPANG_V30_2_RewardWhiteDayMinimonEventToC.Load() - Invalid message identifier");
			}
		}
		// Fields are read strictly in the order Save wrote them. Swapping two reads of the same
		// type, such as rewardCount and cash, would not throw but would silently exchange their
		// values.
		errCode = Serializer.LoadInt(stream);
		rewardType = Serializer.LoadInt(stream);
		rewardCount = Serializer.LoadUInt(stream);
		cash = Serializer.LoadUInt(stream);
		treasureKey = Serializer.LoadByte(stream);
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
