/*
 * Carries a bingo event result to the client: pet number, the newly added line, the line count,
 * completion flags for five rows, five columns and two diagonals, the mission title, progress and
 * the maximum line count. GetLength, Save and Load walk the fields in one fixed order, so a field
 * added to one of them must be added to the other two at the same position. When bSubMessageFlag
 * is false, a 4-byte message ID in network byte order leads the payload. When it is true, all
 * three methods leave the ID out so the message can be nested inside another.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


// 이벤트미션을 완료하였을 경우 연속되서 이벤트빙고 룰렛 종료 후 호출되는 프로토콜

public sealed class XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC  : IMessage
{
	/// <summary>
	/// Save writes this ID first and Load compares against it, so a stream that starts with any
	/// other ID makes Load throw.
	/// </summary>
	public const int nMsgID = 22110074;

	/// <summary>
	/// Sender and receiver must agree on this flag: if only one side writes the ID, the reader is 4
	/// bytes out of step and the first field is read as the ID.
	/// </summary>
	private bool bSubMessageFlag;

	// 펫 No
	public ushort petNo;

	// 추가된 라인 번호(-1이면 라인 추가 없음)
	public byte newLineNum;

	// 빙고 라인 수
	public byte bingoLineCount;

	// 가로줄 완성여부(1-5)
	public bool[] horizontal = new bool[5];

	// 세로줄 완성여부(1-5)
	public bool[] vertical = new bool[5];

	// 대각선 완성여부(0-1)
	public bool[] diagonal = new bool[2];

	// 빙고 미션 제목(펫은 보유펫). 3줄 * 9
	public String missionTitle;

	// 진행도.
	public uint goalPoint;

	// 가능한 최대 라인 수
	public ushort maxLine;





	public XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC() : base()
	{
		bSubMessageFlag = false;
	}

	#region Message Operations
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC";
	}

	public override int GetLength()
	{
		int size = 0;

		// The ID is counted only when it will actually be written, which keeps this total equal to
		// the bytes Save produces.
		if (!bSubMessageFlag) {
			size	+= Serializer.GetIntLength(nMsgID);
		}
		size	+= Serializer.GetUShortLength(petNo);
		size	+= Serializer.GetByteLength(newLineNum);
		size	+= Serializer.GetByteLength(bingoLineCount);
		size	+= Serializer.GetBooleanLength(horizontal);
		size	+= Serializer.GetBooleanLength(vertical);
		size	+= Serializer.GetBooleanLength(diagonal);
		size	+= Serializer.GetStringLength(missionTitle, "utf-8");
		size	+= Serializer.GetUIntLength(goalPoint);
		size	+= Serializer.GetUShortLength(maxLine);


		return size;
	}

	public override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUShort(stream, petNo);
		Serializer.SaveByte(stream, newLineNum);
		Serializer.SaveByte(stream, bingoLineCount);
		Serializer.SaveBoolean(stream, horizontal);
		Serializer.SaveBoolean(stream, vertical);
		Serializer.SaveBoolean(stream, diagonal);
		Serializer.SaveString(stream, missionTitle, "utf-8");
		Serializer.SaveUInt(stream, goalPoint);
		Serializer.SaveUShort(stream, maxLine);


	}
	
	public override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag) {
			// The ID is converted from network byte order to match HostToNetworkOrder in Save; on
			// a mismatch the exception is thrown after those 4 bytes have already been consumed.
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != nMsgID) {
				throw new XDRException("XXP_TELRERO_V43_0_BingoQuestEventMissionCompleteToC.Load() - Invalid message identifier");
			}
		}
		petNo = Serializer.LoadUShort(stream);
		newLineNum = Serializer.LoadByte(stream);
		bingoLineCount = Serializer.LoadByte(stream);
		// The arrays are passed in rather than reassigned, so horizontal, vertical and diagonal
		// keep the instances created at construction, with lengths 5, 5 and 2.
		Serializer.LoadBoolean(stream, horizontal);
		Serializer.LoadBoolean(stream, vertical);
		Serializer.LoadBoolean(stream, diagonal);
		missionTitle = Serializer.LoadString(stream, "utf-8");
		goalPoint = Serializer.LoadUInt(stream);
		maxLine = Serializer.LoadUShort(stream);


	}
	
	#endregion

	#region Data Probpertices
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag;
	}
	#endregion
}
