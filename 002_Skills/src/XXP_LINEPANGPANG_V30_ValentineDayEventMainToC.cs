/*
 * Delivers the main state of an event as one packet message: an error code, start and end month
 * and day, two seven-element arrays of reward types and counts, a mission number and UTF-8 title,
 * and current and goal points. After the optional identifier header, gated by bSubMessageFlag,
 * GetLength, Save and Load walk the eleven fields in the same order, handing the arrays to the
 * Serializer whole.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_ValentineDayEventMainToC : IMessage
{
	public const int nMsgID = 0x0BE858EA;

	bool bSubMessageFlag;

	// Serialized field
	public int errCode;
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	/// <summary>
	/// Both arrays are created here with seven elements, and Load passes them to the Serializer
	/// instead of assigning new arrays, so these initializers must stay in place.
	/// </summary>
	public int[] rwdType = new int[7];
	public uint[] rwdCnt = new uint[7];
	public byte missionNo;
	/// <summary>
	/// missionTitle's size depends on its text and on the "utf-8" encoding used in all three
	/// methods, so GetLength must be recomputed after the title changes.
	/// </summary>
	public string missionTitle;
	/// <summary>
	/// curPoint comes before goalPoint on the wire, the reverse of the candy event's main message,
	/// so copying code between the two needs care.
	/// </summary>
	public uint curPoint;
	public uint goalPoint;

	// constructor
	public XXP_LINEPANGPANG_V30_ValentineDayEventMainToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_ValentineDayEventMainToC";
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
		nTotalLength += Serializer.GetIntLength(rwdType);
		nTotalLength += Serializer.GetUIntLength(rwdCnt);
		nTotalLength += Serializer.GetByteLength(missionNo);
		nTotalLength += Serializer.GetStringLength(missionTitle, "utf-8");
		nTotalLength += Serializer.GetUIntLength(curPoint);
		nTotalLength += Serializer.GetUIntLength(goalPoint);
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
		Serializer.SaveInt(stream, rwdType);
		Serializer.SaveUInt(stream, rwdCnt);
		Serializer.SaveByte(stream, missionNo);
		Serializer.SaveString(stream, missionTitle, "utf-8");
		Serializer.SaveUInt(stream, curPoint);
		Serializer.SaveUInt(stream, goalPoint);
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
				throw new XDRException("XXP_LINEPANGPANG_V30_ValentineDayEventMainToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		startMon = Serializer.LoadByte(stream);
		startDay = Serializer.LoadByte(stream);
		endMon = Serializer.LoadByte(stream);
		endDay = Serializer.LoadByte(stream);
		Serializer.LoadInt(stream, rwdType);
		Serializer.LoadUInt(stream, rwdCnt);
		missionNo = Serializer.LoadByte(stream);
		// curPoint and goalPoint are read after the title, so a title read wrongly would also
		// throw off these two reads.
		missionTitle = Serializer.LoadString(stream, "utf-8");
		curPoint = Serializer.LoadUInt(stream);
		goalPoint = Serializer.LoadUInt(stream);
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
