using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_LastLeagueRankingToS : IMessage
{
	public const int nMsgID = 174762394;

	private bool bSubMessageFlag;

	public long userNo;

	public int rankingOffset;

	public XXP_TELRERO_V41_0_LastLeagueRankingToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_LastLeagueRankingToS";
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
			// NetworkToHostOrder undoes the HostToNetworkOrder used in Save, so the id compares
			// correctly on both little-endian and big-endian hosts.
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_LastLeagueRankingToS.Load() - Invalid message identifier");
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
