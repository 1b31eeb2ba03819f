/*
 * Defines a message with ID 93607466 and converts it to and from a binary stream. It carries an
 * error code, three prices, nine on/off flags, four byte-sized rates, cash and coin balances, and
 * a group of bonus score values. It has no lists or nested messages, so no count prefix is written
 * anywhere. GetLength, Save and Load list the 24 fields in one order, which must stay the same in
 * all three. The fields are grouped by kind, and within each group by NormalCoin, NormalCash and
 * PremiumCash.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V29_4_HatcheryInfoToC : XDR.IMessage
{
	public const int nMsgID = 93607466;
	private bool bSubMessageFlag;

	public int errCode;
	public UInt32 normalCoin;
	public UInt32 normalCash;
	public UInt32 premiumCash;
	/// <summary>
	/// The nine booleans come in three groups of three: onSale, doubleEvt and chanceUp. Each group
	/// runs NormalCoin, NormalCash, PremiumCash, and every method keeps that order.
	/// </summary>
	public bool onSale_NormalCoin;
	public bool onSale_NormalCash;
	public bool onSale_PremiumCash;
	public bool doubleEvt_NormalCoin;
	public bool doubleEvt_NormalCash;
	public bool doubleEvt_PremiumCash;
	public bool chanceUp_NormalCoin;
	public bool chanceUp_NormalCash;
	public bool chanceUp_PremiumCash;
	/// <summary>
	/// A single byte, so it holds 0 through 255. The three accDcRate fields below share this range.
	/// </summary>
	public byte star3_DCRate_premiumCash;
	public byte accDcRate_NormalCoin;
	public byte accDcRate_NormalCash;
	public byte accDcRate_PremiumCash;
	public UInt32 cash;
	public UInt32 coin;
	public byte startBonusScoreLV;
	public UInt32 startBonusScoreMin;
	public UInt32 startBonusScoreMax;
	public UInt32 startBonusScore;
	/// <summary>
	/// Last field on the stream. Every method writes and reads it after startBonusScore.
	/// </summary>
	public UInt32 startBonuxScoreTotalMax;

	public XXP_LINEPANGPANG_V29_4_HatcheryInfoToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEPANGPANG_V29_4_HatcheryInfoToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V29_4_HatcheryInfoToC";
	}

	/// <summary>
	/// Adds one size per field, in Save's order. With the sub-message flag set, only the ID term is
	/// dropped and the 24 field terms remain.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V29_4_HatcheryInfoToC.nMsgID);
		}
		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.normalCoin);
		nLength += Serializer.GetUIntLength(this.normalCash);
		nLength += Serializer.GetUIntLength(this.premiumCash);
		nLength += Serializer.GetBooleanLength(this.onSale_NormalCoin);
		nLength += Serializer.GetBooleanLength(this.onSale_NormalCash);
		nLength += Serializer.GetBooleanLength(this.onSale_PremiumCash);
		nLength += Serializer.GetBooleanLength(this.doubleEvt_NormalCoin);
		nLength += Serializer.GetBooleanLength(this.doubleEvt_NormalCash);
		nLength += Serializer.GetBooleanLength(this.doubleEvt_PremiumCash);
		nLength += Serializer.GetBooleanLength(this.chanceUp_NormalCoin);
		nLength += Serializer.GetBooleanLength(this.chanceUp_NormalCash);
		nLength += Serializer.GetBooleanLength(this.chanceUp_PremiumCash);
		nLength += Serializer.GetByteLength(this.star3_DCRate_premiumCash);
		nLength += Serializer.GetByteLength(this.accDcRate_NormalCoin);
		nLength += Serializer.GetByteLength(this.accDcRate_NormalCash);
		nLength += Serializer.GetByteLength(this.accDcRate_PremiumCash);
		nLength += Serializer.GetUIntLength(this.cash);
		nLength += Serializer.GetUIntLength(this.coin);
		nLength += Serializer.GetByteLength(this.startBonusScoreLV);
		nLength += Serializer.GetUIntLength(this.startBonusScoreMin);
		nLength += Serializer.GetUIntLength(this.startBonusScoreMax);
		nLength += Serializer.GetUIntLength(this.startBonusScore);
		nLength += Serializer.GetUIntLength(this.startBonuxScoreTotalMax);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// Skipped for a nested message, in which case the first bytes written are errCode.
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V29_4_HatcheryInfoToC.nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.normalCoin);
		Serializer.SaveUInt(stream, this.normalCash);
		Serializer.SaveUInt(stream, this.premiumCash);
		Serializer.SaveBoolean(stream, this.onSale_NormalCoin);
		Serializer.SaveBoolean(stream, this.onSale_NormalCash);
		Serializer.SaveBoolean(stream, this.onSale_PremiumCash);
		Serializer.SaveBoolean(stream, this.doubleEvt_NormalCoin);
		Serializer.SaveBoolean(stream, this.doubleEvt_NormalCash);
		Serializer.SaveBoolean(stream, this.doubleEvt_PremiumCash);
		Serializer.SaveBoolean(stream, this.chanceUp_NormalCoin);
		Serializer.SaveBoolean(stream, this.chanceUp_NormalCash);
		Serializer.SaveBoolean(stream, this.chanceUp_PremiumCash);
		// The four rates are saved as bytes, between the flags and cash. Changing one of them to a
		// wider type would shift cash and every later field.
		Serializer.SaveByte(stream, this.star3_DCRate_premiumCash);
		Serializer.SaveByte(stream, this.accDcRate_NormalCoin);
		Serializer.SaveByte(stream, this.accDcRate_NormalCash);
		Serializer.SaveByte(stream, this.accDcRate_PremiumCash);
		Serializer.SaveUInt(stream, this.cash);
		Serializer.SaveUInt(stream, this.coin);
		Serializer.SaveByte(stream, this.startBonusScoreLV);
		Serializer.SaveUInt(stream, this.startBonusScoreMin);
		Serializer.SaveUInt(stream, this.startBonusScoreMax);
		Serializer.SaveUInt(stream, this.startBonusScore);
		Serializer.SaveUInt(stream, this.startBonuxScoreTotalMax);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != XXP_LINEPANGPANG_V29_4_HatcheryInfoToC.nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V29_4_HatcheryInfoToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		this.normalCoin = Serializer.LoadUInt(stream);
		this.normalCash = Serializer.LoadUInt(stream);
		this.premiumCash = Serializer.LoadUInt(stream);
		// The flags are read back in the same three-by-three order that Save writes them. Swapping
		// two of these lines would exchange their values without raising any error.
		this.onSale_NormalCoin = Serializer.LoadBoolean(stream);
		this.onSale_NormalCash = Serializer.LoadBoolean(stream);
		this.onSale_PremiumCash = Serializer.LoadBoolean(stream);
		this.doubleEvt_NormalCoin = Serializer.LoadBoolean(stream);
		this.doubleEvt_NormalCash = Serializer.LoadBoolean(stream);
		this.doubleEvt_PremiumCash = Serializer.LoadBoolean(stream);
		this.chanceUp_NormalCoin = Serializer.LoadBoolean(stream);
		this.chanceUp_NormalCash = Serializer.LoadBoolean(stream);
		this.chanceUp_PremiumCash = Serializer.LoadBoolean(stream);
		this.star3_DCRate_premiumCash = Serializer.LoadByte(stream);
		this.accDcRate_NormalCoin = Serializer.LoadByte(stream);
		this.accDcRate_NormalCash = Serializer.LoadByte(stream);
		this.accDcRate_PremiumCash = Serializer.LoadByte(stream);
		// cash and coin are read after the four rates and before the bonus group, matching Save.
		this.cash = Serializer.LoadUInt(stream);
		this.coin = Serializer.LoadUInt(stream);
		this.startBonusScoreLV = Serializer.LoadByte(stream);
		this.startBonusScoreMin = Serializer.LoadUInt(stream);
		this.startBonusScoreMax = Serializer.LoadUInt(stream);
		this.startBonusScore = Serializer.LoadUInt(stream);
		this.startBonuxScoreTotalMax = Serializer.LoadUInt(stream);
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
