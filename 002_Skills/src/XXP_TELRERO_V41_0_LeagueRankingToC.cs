using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_LeagueRankingToC : IMessage
{
	public const int nMsgID = 81880922;

	private bool bSubMessageFlag;

	public int errCode;

	public uint myRanking;

	public uint myScore;

	public long remainLeagueSec;

	public byte leagueTicketCount;

	public int rankingOffset;

	public List<XXP_TELRERO_V41_0_LeagueRankingInfo> leagueRankingList = new List<XXP_TELRERO_V41_0_LeagueRankingInfo>();

	public XXP_TELRERO_V41_0_LeagueRankingToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_LeagueRankingToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetIntLength(errCode);
		num += Serializer.GetUIntLength(myRanking);
		num += Serializer.GetUIntLength(myScore);
		num += Serializer.GetLongLength(remainLeagueSec);
		num += Serializer.GetByteLength(leagueTicketCount);
		num += Serializer.GetIntLength(rankingOffset);
		// Accounts for the 4-byte count that Save writes with stream.Write; with two entries, the
		// list adds 4 plus the two GetMessageLength results.
		num += 4;
		foreach (XXP_TELRERO_V41_0_LeagueRankingInfo leagueRanking in leagueRankingList)
		{
			num += Serializer.GetMessageLength(leagueRanking);
		}
		return num;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, myRanking);
		Serializer.SaveUInt(stream, myScore);
		Serializer.SaveLong(stream, remainLeagueSec);
		Serializer.SaveByte(stream, leagueTicketCount);
		Serializer.SaveInt(stream, rankingOffset);
		stream.Write(IPAddress.HostToNetworkOrder(leagueRankingList.Count));
		foreach (XXP_TELRERO_V41_0_LeagueRankingInfo leagueRanking in leagueRankingList)
		{
			Serializer.SaveMessage(stream, leagueRanking);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_LeagueRankingToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		myRanking = Serializer.LoadUInt(stream);
		myScore = Serializer.LoadUInt(stream);
		remainLeagueSec = Serializer.LoadLong(stream);
		leagueTicketCount = Serializer.LoadByte(stream);
		rankingOffset = Serializer.LoadInt(stream);
		// Clearing first means a reused instance replaces its old entries instead of appending to
		// them.
		leagueRankingList.Clear();
		int rankingCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count leaves the list empty; each entry consumes exactly the bytes
		// its own Load reads, so the next entry starts where the previous one ended.
		for (int i = 0; i < rankingCount; i++)
		{
			XXP_TELRERO_V41_0_LeagueRankingInfo rankingInfo = new XXP_TELRERO_V41_0_LeagueRankingInfo();
			Serializer.LoadMessage(stream, rankingInfo);
			leagueRankingList.Add(rankingInfo);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
