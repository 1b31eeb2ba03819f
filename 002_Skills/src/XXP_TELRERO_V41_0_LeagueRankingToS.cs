using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_LeagueRankingToS : IMessage
{
	public const int nMsgID = 110864618;

	private bool bSubMessageFlag;

	public long userNo;

	public int rankingOffset;

	public XXP_TELRERO_V41_0_LeagueRankingToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_LeagueRankingToS";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetLongLength(userNo);
		return num + Serializer.GetIntLength(rankingOffset);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveInt(stream, rankingOffset);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Rejects a stream led by any other id, including the other ranking request's id.
			if (num != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_LeagueRankingToS.Load() - Invalid message identifier");
			}
		}
		userNo = Serializer.LoadLong(stream);
		rankingOffset = Serializer.LoadInt(stream);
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
