/*
 * Serializes a fixed record of integer, byte, flag and nested-message fields to a binary stream
 * and reads it back, implementing the IMessage contract. GetLength, Save and Load walk the same
 * fields in the same order, so any field added or moved must change all three together or the
 * reader will misalign. Unless the sub-message flag is set, Save first writes the class identifier
 * as a big-endian 32-bit int and Load checks it. The nested myInfo record is created once in the
 * constructor and refilled in place on every Load.
 */
using XDR;
using Serializer = XDR.Translator.Serializer;


public sealed class XXP_LINEPANGPANG_V30_9_LeaguePlayResultToC : IMessage 
{
	/// <summary>
	/// Identifier written ahead of the payload and compared on load; a peer holding a different
	/// value makes Load throw, so this must match the other side exactly.
	/// </summary>
	public const int nMsgID = 13276634;
	
	/// <summary>
	/// True when this record is embedded in another message; then GetLength, Save and Load all skip
	/// the identifier, and the outer message's layout alone locates the payload.
	/// </summary>
	private bool 				bSubMessageFlag;

	public int 					errCode;
	public uint 				score;
	public uint 				bonusScore;
	public byte 				bonusScoreRate;
	public uint 				itemBonusScore;
	public uint 				itemBonusScoreRate;
	public uint 				rareItemBonusScore;
	public uint 				rareItemBonusScoreRate;
	public uint 				rewardExp;
	public uint 				bestScore;
	public uint 				thisWeekBestScore;
	public sbyte 				displayBlockType;
	public ushort 				plusScoreRate;
	public ushort 				plusExpRate;
	public ushort 				petPlusExpRate;
	public uint 				rewardCoin;
	public bool 				doRestart;
	/// <summary>
	/// Must not be replaced with a record of another shape, because Load fills this instance field
	/// by field through LoadMessage.
	/// </summary>
	public XXP_TELRERO_V20_MyInfo 					myInfo;
	public byte 				leagueTicketCount;


	public XXP_LINEPANGPANG_V30_9_LeaguePlayResultToC()
	{
		bSubMessageFlag = false;

		// Allocated here so Load can fill an existing object without creating one.
		myInfo = new XXP_TELRERO_V20_MyInfo();
	}

	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_9_LeaguePlayResultToC";
	}

	public override int GetLength()
	{
		int len = 0;

		// Counts the identifier only when Save writes it, keeping the reported length equal to the
		// bytes actually written.
		if (!bSubMessageFlag)
			len += Serializer.GetIntLength(nMsgID);

		len += Serializer.GetIntLength(errCode);
		len += Serializer.GetUIntLength(score);
		len += Serializer.GetUIntLength(bonusScore);
		len += Serializer.GetByteLength(bonusScoreRate);
		len += Serializer.GetUIntLength(itemBonusScore);
		len += Serializer.GetUIntLength(itemBonusScoreRate);
		len += Serializer.GetUIntLength(rareItemBonusScore);
		len += Serializer.GetUIntLength(rareItemBonusScoreRate);
		len += Serializer.GetUIntLength(rewardExp);
		len += Serializer.GetUIntLength(bestScore);
		len += Serializer.GetUIntLength(thisWeekBestScore);
		len += Serializer.GetSByteLength(displayBlockType);
		len += Serializer.GetUShortLength(plusScoreRate);
		len += Serializer.GetUShortLength(plusExpRate);
		len += Serializer.GetUShortLength(petPlusExpRate);
		len += Serializer.GetUIntLength(rewardCoin);
		len += Serializer.GetBooleanLength(doRestart);
		len += Serializer.GetMessageLength(myInfo);
		len += Serializer.GetByteLength(leagueTicketCount);
		
		return len;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, score);
		Serializer.SaveUInt(stream, bonusScore);
		Serializer.SaveByte(stream, bonusScoreRate);
		Serializer.SaveUInt(stream, itemBonusScore);
		Serializer.SaveUInt(stream, itemBonusScoreRate);
		Serializer.SaveUInt(stream, rareItemBonusScore);
		Serializer.SaveUInt(stream, rareItemBonusScoreRate);
		Serializer.SaveUInt(stream, rewardExp);
		Serializer.SaveUInt(stream, bestScore);
		Serializer.SaveUInt(stream, thisWeekBestScore);
		Serializer.SaveSByte(stream, displayBlockType);
		Serializer.SaveUShort(stream, plusScoreRate);
		Serializer.SaveUShort(stream, plusExpRate);
		Serializer.SaveUShort(stream, petPlusExpRate);
		Serializer.SaveUInt(stream, rewardCoin);
		Serializer.SaveBoolean(stream, doRestart);
		Serializer.SaveMessage(stream, myInfo);
		Serializer.SaveByte(stream, leagueTicketCount);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Read and converted the same way Save wrote it, before any field is touched, so a
			// mismatch leaves the previous field values intact.
			int TempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (TempMsgID != nMsgID)
				throw new XDR.XDRException("XXP_LINEPANGPANG_V30_9_LeaguePlayResultToC.Load() - Invalid message identifier");
		}

		errCode = Serializer.LoadInt(stream);
		score = Serializer.LoadUInt(stream);
		bonusScore = Serializer.LoadUInt(stream);
		bonusScoreRate = Serializer.LoadByte(stream);
		itemBonusScore = Serializer.LoadUInt(stream);
		itemBonusScoreRate = Serializer.LoadUInt(stream);
		rareItemBonusScore = Serializer.LoadUInt(stream);
		rareItemBonusScoreRate = Serializer.LoadUInt(stream);
		rewardExp = Serializer.LoadUInt(stream);
		bestScore = Serializer.LoadUInt(stream);
		thisWeekBestScore = Serializer.LoadUInt(stream);
		displayBlockType = Serializer.LoadSByte(stream);
		plusScoreRate = Serializer.LoadUShort(stream);
		plusExpRate = Serializer.LoadUShort(stream);
		petPlusExpRate = Serializer.LoadUShort(stream);
		rewardCoin = Serializer.LoadUInt(stream);
		doRestart = Serializer.LoadBoolean(stream);
		// Refills the existing myInfo instead of assigning a new one, so outside references to
		// myInfo see the loaded values.
		Serializer.LoadMessage(stream, myInfo);
		leagueTicketCount = Serializer.LoadByte(stream);
	}
	
	/// <summary>
	/// Must be set to the same value on the writer and the reader before Save or Load; otherwise
	/// one side expects an identifier the other never wrote.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
