/*
 * Delivers the main view of an event as one packet message: an error code, start and end month and
 * day as single bytes, a goal and a current point total, and the reward's type and count. Each
 * method handles the optional identifier header first, guarded by bSubMessageFlag, then the nine
 * fields in one fixed order, so the length sum, the writes and the reads must be kept in step when
 * fields are added or moved.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC : IMessage
{
	public const int nMsgID = 0x082AE5FA;

	bool bSubMessageFlag;

	// Serialized field
	public int errCode;
	/// <summary>
	/// Month and day each fit in a byte (0 to 255) and are sent as four separate fields rather than
	/// a combined date.
	/// </summary>
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	/// <summary>
	/// goalPoint is unsigned while curPoint is a signed int, so they go through SaveUInt and
	/// SaveInt respectively, and code comparing the two must allow for the mixed signedness.
	/// </summary>
	public uint goalPoint;
	public int curPoint;
	public int rewardType;
	public uint rewardCount;

	// constructor
	public XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC";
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
		nTotalLength += Serializer.GetUIntLength(goalPoint);
		nTotalLength += Serializer.GetIntLength(curPoint);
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
		Serializer.SaveUInt(stream, goalPoint);
		Serializer.SaveInt(stream, curPoint);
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
				throw new XDRException("XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC.Load() - Invalid message identifier");
			}
		}
		// Reading back follows exactly the order of Save; a reordered read of two fields of the
		// same type would raise no error, only give wrong values.
		errCode = Serializer.LoadInt(stream);
		startMon = Serializer.LoadByte(stream);
		startDay = Serializer.LoadByte(stream);
		endMon = Serializer.LoadByte(stream);
		endDay = Serializer.LoadByte(stream);
		goalPoint = Serializer.LoadUInt(stream);
		curPoint = Serializer.LoadInt(stream);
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
