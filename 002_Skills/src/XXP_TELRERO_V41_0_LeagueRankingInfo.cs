using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V41_0_LeagueRankingInfo : IMessage
{
	public const int nMsgID = 70226138;

	private bool bSubMessageFlag;

	public uint rank;

	public long userNo;

	public string nick;

	public uint score;

	public string photoURL;

	public byte equipFrameIndex;

	/// <summary>
	/// Sent as an unsigned 16-bit value, 0 to 65535.
	/// </summary>
	public ushort equipPetID;

	public XXP_TELRERO_V41_0_LeagueRankingInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_LeagueRankingInfo";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetUIntLength(rank);
		num += Serializer.GetLongLength(userNo);
		// String sizes depend on the UTF-8 encoded content, so GetLength must use the same
		// encoding name as Save, or the reported length will not match the bytes written.
		num += Serializer.GetStringLength(nick, "utf-8");
		num += Serializer.GetUIntLength(score);
		num += Serializer.GetStringLength(photoURL, "utf-8");
		num += Serializer.GetByteLength(equipFrameIndex);
		return num + Serializer.GetUShortLength(equipPetID);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, rank);
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveString(stream, nick, "utf-8");
		Serializer.SaveUInt(stream, score);
		Serializer.SaveString(stream, photoURL, "utf-8");
		Serializer.SaveByte(stream, equipFrameIndex);
		Serializer.SaveUShort(stream, equipPetID);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V41_0_LeagueRankingInfo.Load() - Invalid message identifier");
			}
		}
		rank = Serializer.LoadUInt(stream);
		userNo = Serializer.LoadLong(stream);
		nick = Serializer.LoadString(stream, "utf-8");
		score = Serializer.LoadUInt(stream);
		photoURL = Serializer.LoadString(stream, "utf-8");
		equipFrameIndex = Serializer.LoadByte(stream);
		equipPetID = Serializer.LoadUShort(stream);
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
