/*
 * Defines three event messages built on the XDR.IMessage pattern: one holding only an open flag, a
 * request holding a user number, and a reply. The reply carries an error code, start and end month
 * and day, and mission states with progress bytes. Each message encodes its fields in one fixed
 * order. The fields follow an optional big-endian 4-byte ID that Load verifies before reading
 * them, throwing XDRException on a mismatch.
 */
using System.IO;

using XDR;
using XDR.Translator;

/// <summary>
/// Its payload is one boolean after the optional ID header.
/// </summary>
public sealed class XXP_TELRERO_V9_5_OpenFirstAnniversaryToC : XDR.IMessage
{
	public const int nMsgID = 190477482;
	// Info: wellefen_V9.5_C97 (1주년)
	// 1주년 이벤트를 오픈한다.
	// 클라는 시작할 때 무조건 이 프로토콜을 보냄

 	public bool isOpen;

	/// <summary>
	/// When true, the ID header is skipped in GetLength, Save and Load together.
	/// </summary>
	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_5_OpenFirstAnniversaryToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_5_OpenFirstAnniversaryToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_5_OpenFirstAnniversaryToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_5_OpenFirstAnniversaryToC.nMsgID);
		}

		nLength += Serializer.GetBooleanLength(this.isOpen);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_5_OpenFirstAnniversaryToC.nMsgID));
		}

		Serializer.SaveBoolean(stream, this.isOpen);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_5_OpenFirstAnniversaryToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_5_OpenFirstAnniversaryToC.Load() - Invalid message identifier");
		}
		// Only the flag is read, so a stream holding more data is left positioned just after it.
		this.isOpen = Serializer.LoadBoolean(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// The layout matches the other user-number requests, userNo only. Only the ID tells them apart,
/// and Load rejects the others.
/// </summary>
public sealed class XXP_TELRERO_V9_5_FirstAnniversaryMainToS : XDR.IMessage
{
	public const int nMsgID = 225120154;
	// Info: wellefen_V9.5_C97 (1주년)
	// 1주년 이벤트 정보를 요청한다.

 	public long userNo; // 유저 넘버

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_5_FirstAnniversaryMainToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_5_FirstAnniversaryMainToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_5_FirstAnniversaryMainToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_5_FirstAnniversaryMainToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.userNo);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_5_FirstAnniversaryMainToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_5_FirstAnniversaryMainToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_5_FirstAnniversaryMainToS.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// Reply with ten fields: errCode, four date bytes, then three mission booleans interleaved with
/// the two friend progress bytes.
/// </summary>
public sealed class XXP_TELRERO_V9_5_FirstAnniversaryMainToC : XDR.IMessage
{
	public const int nMsgID = 142548858;
	// Info: wellefen_V9.5_C97 (1주년)
	// 1주년 이벤트 정보를 전달한다.

 	public int errCode; // 에러 코드
 	public byte startMon; // 시작 월
 	public byte startDay; // 시작 일 (1일부터 시작)
 	public byte endMon; // 종료 월
 	public byte endDay; // 종료 일
 	public bool reviewMission; // 캐주얼 레이스에서 모드별로 5종류 이상의 모드에서 한 판씩 다 한 순간 true 이며 그 상태로 유지한다. (기간 내에 클리어만 하면 된다.)
 	public bool friendMission; // 주변 친구 등록 미션 성공 여부. 클라이언트는 주변 친구가 5명이상일 경우 응답에 true가 있으면 미션을 성공 처리한다.
 	/// <summary>
 	/// As a byte this ranges from 0 to 255.
 	/// </summary>
 	public byte friendMission_cur; // 주변 친구 5명: 클라이언트는 주변 친구가 5명을 넘으면 99를 내려준다.
 	public byte friendMission_goal; // 주변 친구 5명: 클라이언트는 고정 5명이여야 한다.
 	public bool brownRankingMission; // 캐주얼 레이스 월간 랭킹 브라운 등급 미션 성공 여부

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_5_FirstAnniversaryMainToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_5_FirstAnniversaryMainToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_5_FirstAnniversaryMainToC";
	}

	/// <summary>
	/// This reply has no lists or strings, so nothing is added per element as it is for the stamp
	/// list.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_5_FirstAnniversaryMainToC.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetByteLength(this.startMon);
		nLength += Serializer.GetByteLength(this.startDay);
		nLength += Serializer.GetByteLength(this.endMon);
		nLength += Serializer.GetByteLength(this.endDay);
		nLength += Serializer.GetBooleanLength(this.reviewMission);
		nLength += Serializer.GetBooleanLength(this.friendMission);
		nLength += Serializer.GetByteLength(this.friendMission_cur);
		nLength += Serializer.GetByteLength(this.friendMission_goal);
		nLength += Serializer.GetBooleanLength(this.brownRankingMission);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_5_FirstAnniversaryMainToC.nMsgID));
		}

		// Each mission flag and counter is written in declaration order, and Load depends on that
		// exact order.
		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveByte(stream, this.startMon);
		Serializer.SaveByte(stream, this.startDay);
		Serializer.SaveByte(stream, this.endMon);
		Serializer.SaveByte(stream, this.endDay);
		Serializer.SaveBoolean(stream, this.reviewMission);
		Serializer.SaveBoolean(stream, this.friendMission);
		Serializer.SaveByte(stream, this.friendMission_cur);
		Serializer.SaveByte(stream, this.friendMission_goal);
		Serializer.SaveBoolean(stream, this.brownRankingMission);
	}

	/// <summary>
	/// Reads back in exactly Save's order. Inserting a field means updating GetLength, Save and
	/// Load together, as well as the peer's matching code.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_5_FirstAnniversaryMainToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_5_FirstAnniversaryMainToC.Load() - Invalid message identifier");
		}
		this.errCode = Serializer.LoadInt(stream);
		this.startMon = Serializer.LoadByte(stream);
		this.startDay = Serializer.LoadByte(stream);
		this.endMon = Serializer.LoadByte(stream);
		this.endDay = Serializer.LoadByte(stream);
		this.reviewMission = Serializer.LoadBoolean(stream);
		this.friendMission = Serializer.LoadBoolean(stream);
		this.friendMission_cur = Serializer.LoadByte(stream);
		this.friendMission_goal = Serializer.LoadByte(stream);
		// This is the last field, so any bytes after it in the stream belong to the next message.
		this.brownRankingMission = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
