/*
 * Request holding a user number and a ranking offset, written after the optional big-endian ID and
 * read back in that order. Load throws XDRException when the leading ID does not match.
 */
using XDR;
using XDR.Translator;

/// <summary>
/// 리그 신규 랭킹 조회
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_9_LeagueRankingToS : IMessage
{
	public const int nMsgID = 216960986;
	private bool bSubMessageFlag;

	public long userNo;
	/// <summary>
	/// Sent exactly as set; neither Save nor Load checks the value, so negative offsets pass
	/// through unchanged.
	/// </summary>
	public int rankingOffset;


	public XXP_LINEPANGPANG_V30_9_LeagueRankingToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_9_LeagueRankingToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetIntLength(rankingOffset);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveLong(stream, userNo);
		// rankingOffset follows userNo, and Load reads them in the same order.
		Serializer.SaveInt(stream, rankingOffset);

	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_9_LeagueRankingToS.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_9_LeagueRankingToS.Load() - Invalid message identifier");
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
