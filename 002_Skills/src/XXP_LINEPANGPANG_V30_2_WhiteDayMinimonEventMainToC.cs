/*
 * Delivers the main state of an event as one packet message: an error code, start and end month
 * and day, and three five-element arrays of flags, reward types and reward counts. After the
 * optional identifier header, which bSubMessageFlag controls, GetLength, Save and Load handle the
 * scalar fields first and then the three arrays in the same order.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC : IMessage
{
	public const int nMsgID = 0x0A4588AA;

	bool bSubMessageFlag;

	// Serialized field
	public int errCode;
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	/// <summary>
	/// The three arrays are created here with five elements each, and nothing in this class
	/// replaces them, so Load depends on these instances existing.
	/// </summary>
	public sbyte[] isRewared = new sbyte[5];
	public int[] rewardType = new int[5];
	public uint[] rewardCount = new uint[5];

	// constructor
	public XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC";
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
		nTotalLength += Serializer.GetByteLength(startMon);
		nTotalLength += Serializer.GetByteLength(startDay);
		nTotalLength += Serializer.GetByteLength(endMon);
		nTotalLength += Serializer.GetByteLength(endDay);
		// The array overloads are sized, saved and loaded in the order isRewared, rewardType,
		// rewardCount; the three methods must keep that order.
		nTotalLength += Serializer.GetSByteLength(isRewared);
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
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveByte(stream, startMon);
		Serializer.SaveByte(stream, startDay);
		Serializer.SaveByte(stream, endMon);
		Serializer.SaveByte(stream, endDay);
		Serializer.SaveSByte(stream, isRewared);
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
				throw new XDRException("XXP_LINEPANGPANG_V30_2_WhiteDayMinimonEventMainToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		startMon = Serializer.LoadByte(stream);
		startDay = Serializer.LoadByte(stream);
		endMon = Serializer.LoadByte(stream);
		endDay = Serializer.LoadByte(stream);
		// Unlike the scalar fields, the arrays are not assigned from a return value: the existing
		// arrays are handed to the Serializer rather than replaced, so the instances from the
		// initializers stay in place after Load.
		Serializer.LoadSByte(stream, isRewared);
		Serializer.LoadInt(stream, rewardType);
		Serializer.LoadUInt(stream, rewardCount);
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
