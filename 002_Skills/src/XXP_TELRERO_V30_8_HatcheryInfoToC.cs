/*
 * Converts a large flat message to and from a binary stream: an int, ten unsigned ints, thirty
 * byte or boolean fields and two closing unsigned ints, optionally led by a four-byte ID. The
 * fields form parallel groups that repeat the same order, two silver values, two gold values, then
 * one platinum value. The tier groups instead go silver, gold, platinum. GetLength, Save and Load
 * each walk all forty-one fields in exactly the layout-block order, so any change must be made in
 * all three and in the block together.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Message XXP_TELRERO_V30_8_HatcheryInfoToC.
/// </summary>
public sealed class XXP_TELRERO_V30_8_HatcheryInfoToC : IMessage
{
    /*
    [int][errCode]
    [unsigned int][silverCash]
    [unsigned int][silverCoin]
    [unsigned int][goldCash]
    [unsigned int][goldCoin]
    [unsigned int][platinumCash]
    [unsigned int][silverCashOrg]
    [unsigned int][silverCoinOrg]
    [unsigned int][goldCashOrg]
    [unsigned int][goldCoinOrg]
    [unsigned int][platinumCashOrg]
    [byte][silverStarMin]
    [byte][silverStarMax]
    [byte][goldStarMin]
    [byte][goldStarMax]
    [byte][platinumStarMin]
    [byte][platinumStarMax]
    [boolean][onSale_silverCash]
    [boolean][onSale_silverCoin]
    [boolean][onSale_goldCash]
    [boolean][onSale_goldCoin]
    [boolean][onSale_platinumCash]
    [byte][onSaleDCRate_silverCash]
    [byte][onSaleDCRate_silverCoin]
    [byte][onSaleDCRate_goldCash]
    [byte][onSaleDCRate_goldCoin]
    [byte][onSaleDCRate_platinumCash]
    [boolean][doubleEvt_silver]
    [boolean][doubleEvt_gold]
    [boolean][doubleEvt_platinum]
    [boolean][chanceUp_silver]
    [boolean][chanceUp_gold]
    [boolean][chanceUp_platinum]
    [byte][highPet_DCRate_premiumCash]
    [byte][accDcRate_silverCash]
    [byte][accDcRate_silverCoin]
    [byte][accDcRate_goldCash]
    [byte][accDcRate_goldCoin]
    [byte][accDcRate_platinumCash]
    [unsigned int][cash]
    [unsigned int][coin]
    */
    public const int nMsgID = 50106026;
    /// <summary>
    /// When true, the ID header is left out of the size, the write and the read; the constructor
    /// starts it false.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// The first price group has five values: silver and gold each have a Cash and a Coin value,
    /// while platinum has only Cash, so the groups are not symmetric across tiers.
    /// </summary>
    public uint silverCash;
    public uint silverCoin;
    public uint goldCash;
    public uint goldCoin;
    public uint platinumCash;
    /// <summary>
    /// A second group of five in the same order as the first; the class carries both side by side
    /// and never derives one from the other.
    /// </summary>
    public uint silverCashOrg;
    public uint silverCoinOrg;
    public uint goldCashOrg;
    public uint goldCoinOrg;
    public uint platinumCashOrg;
    /// <summary>
    /// Min and max byte pairs for silver, gold and platinum, each limited to 0 to 255; nothing here
    /// checks that min is not above max.
    /// </summary>
    public byte silverStarMin;
    public byte silverStarMax;
    public byte goldStarMin;
    public byte goldStarMax;
    public byte platinumStarMin;
    public byte platinumStarMax;
    /// <summary>
    /// Five flags in the same order as the price groups, one per price slot, each written as a
    /// boolean.
    /// </summary>
    public bool onSale_silverCash;
    public bool onSale_silverCoin;
    public bool onSale_goldCash;
    public bool onSale_goldCoin;
    public bool onSale_platinumCash;
    /// <summary>
    /// Five byte rates, again in price-slot order, so each rate is bounded to 0 to 255 by its type.
    /// </summary>
    public byte onSaleDCRate_silverCash;
    public byte onSaleDCRate_silverCoin;
    public byte onSaleDCRate_goldCash;
    public byte onSaleDCRate_goldCoin;
    public byte onSaleDCRate_platinumCash;
    /// <summary>
    /// Three per-tier flags, silver, gold, platinum, with no Cash or Coin split, unlike the
    /// five-slot groups above.
    /// </summary>
    public bool doubleEvt_silver;
    public bool doubleEvt_gold;
    public bool doubleEvt_platinum;
    /// <summary>
    /// A second set of three per-tier flags in the same tier order, sent right after the previous
    /// three.
    /// </summary>
    public bool chanceUp_silver;
    public bool chanceUp_gold;
    public bool chanceUp_platinum;
    /// <summary>
    /// A lone byte between the tier flags and the last five-slot group; it belongs to no group,
    /// which makes it easy to drop or misplace when editing the order.
    /// </summary>
    public byte highPet_DCRate_premiumCash;
    /// <summary>
    /// The last five-slot group, in the same slot order as the price groups.
    /// </summary>
    public byte accDcRate_silverCash;
    public byte accDcRate_silverCoin;
    public byte accDcRate_goldCash;
    public byte accDcRate_goldCoin;
    public byte accDcRate_platinumCash;
    /// <summary>
    /// Two closing unsigned ints, written after every group above.
    /// </summary>
    public uint cash;
    public uint coin;

    /// <summary>
    /// Only the flag is set; every other field keeps its default of zero or false until the caller
    /// fills it or Load runs.
    /// </summary>
    public XXP_TELRERO_V30_8_HatcheryInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V30_8_HatcheryInfoToC";
    }

    /// <summary>
    /// Returns the sum of forty-one field sizes, plus the ID size when the flag is false, and must
    /// cover the same fields Save writes for the size to match the bytes produced.
    /// </summary>
    public override int GetLength()
    {
        int size = 0;
        // The ID counts only for a top-level message, matching the header test in Save and Load.
        if (!bSubMessageFlag) size += Serializer.GetIntLength(nMsgID);
        size += Serializer.GetIntLength(errCode); // errCode
        size += Serializer.GetUIntLength(silverCash); // silverCash
        size += Serializer.GetUIntLength(silverCoin); // silverCoin
        size += Serializer.GetUIntLength(goldCash); // goldCash
        size += Serializer.GetUIntLength(goldCoin); // goldCoin
        size += Serializer.GetUIntLength(platinumCash); // platinumCash
        size += Serializer.GetUIntLength(silverCashOrg); // silverCashOrg
        size += Serializer.GetUIntLength(silverCoinOrg); // silverCoinOrg
        size += Serializer.GetUIntLength(goldCashOrg); // goldCashOrg
        size += Serializer.GetUIntLength(goldCoinOrg); // goldCoinOrg
        size += Serializer.GetUIntLength(platinumCashOrg); // platinumCashOrg
        // The six star bytes follow the ten unsigned ints, pair by pair in tier order.
        size += Serializer.GetByteLength(silverStarMin); // silverStarMin
        size += Serializer.GetByteLength(silverStarMax); // silverStarMax
        size += Serializer.GetByteLength(goldStarMin); // goldStarMin
        size += Serializer.GetByteLength(goldStarMax); // goldStarMax
        size += Serializer.GetByteLength(platinumStarMin); // platinumStarMin
        size += Serializer.GetByteLength(platinumStarMax); // platinumStarMax
        // Boolean and byte groups alternate from here, and each must sit in the same slot here as
        // in Save and Load.
        size += Serializer.GetBooleanLength(onSale_silverCash); // onSale_silverCash
        size += Serializer.GetBooleanLength(onSale_silverCoin); // onSale_silverCoin
        size += Serializer.GetBooleanLength(onSale_goldCash); // onSale_goldCash
        size += Serializer.GetBooleanLength(onSale_goldCoin); // onSale_goldCoin
        size += Serializer.GetBooleanLength(onSale_platinumCash); // onSale_platinumCash
        size += Serializer.GetByteLength(onSaleDCRate_silverCash); // onSaleDCRate_silverCash
        size += Serializer.GetByteLength(onSaleDCRate_silverCoin); // onSaleDCRate_silverCoin
        size += Serializer.GetByteLength(onSaleDCRate_goldCash); // onSaleDCRate_goldCash
        size += Serializer.GetByteLength(onSaleDCRate_goldCoin); // onSaleDCRate_goldCoin
        size += Serializer.GetByteLength(onSaleDCRate_platinumCash); // onSaleDCRate_platinumCash
        size += Serializer.GetBooleanLength(doubleEvt_silver); // doubleEvt_silver
        size += Serializer.GetBooleanLength(doubleEvt_gold); // doubleEvt_gold
        size += Serializer.GetBooleanLength(doubleEvt_platinum); // doubleEvt_platinum
        size += Serializer.GetBooleanLength(chanceUp_silver); // chanceUp_silver
        size += Serializer.GetBooleanLength(chanceUp_gold); // chanceUp_gold
        size += Serializer.GetBooleanLength(chanceUp_platinum); // chanceUp_platinum
        size += Serializer.GetByteLength(highPet_DCRate_premiumCash); // highPet_DCRate_premiumCash
        size += Serializer.GetByteLength(accDcRate_silverCash); // accDcRate_silverCash
        size += Serializer.GetByteLength(accDcRate_silverCoin); // accDcRate_silverCoin
        size += Serializer.GetByteLength(accDcRate_goldCash); // accDcRate_goldCash
        size += Serializer.GetByteLength(accDcRate_goldCoin); // accDcRate_goldCoin
        size += Serializer.GetByteLength(accDcRate_platinumCash); // accDcRate_platinumCash
        size += Serializer.GetUIntLength(cash); // cash
        size += Serializer.GetUIntLength(coin); // coin
        return size;
    }

    /// <summary>
    /// The write order is the wire format. Example: if onSale_goldCoin were left out here but kept
    /// in Load, Load would read the first DCRate byte into onSale_goldCoin, and every later field
    /// would shift by one position.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        // The ID is byte-swapped before BinaryWriter writes its four bytes, and Load reverses the
        // swap, so both sides see the same number.
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream,errCode); // errCode
        Serializer.SaveUInt(stream,silverCash); // silverCash
        Serializer.SaveUInt(stream,silverCoin); // silverCoin
        Serializer.SaveUInt(stream,goldCash); // goldCash
        Serializer.SaveUInt(stream,goldCoin); // goldCoin
        Serializer.SaveUInt(stream,platinumCash); // platinumCash
        Serializer.SaveUInt(stream,silverCashOrg); // silverCashOrg
        Serializer.SaveUInt(stream,silverCoinOrg); // silverCoinOrg
        Serializer.SaveUInt(stream,goldCashOrg); // goldCashOrg
        Serializer.SaveUInt(stream,goldCoinOrg); // goldCoinOrg
        Serializer.SaveUInt(stream,platinumCashOrg); // platinumCashOrg
        // The star pairs go min then max per tier; swapping them here without doing the same in
        // Load would exchange the values on decode.
        Serializer.SaveByte(stream,silverStarMin); // silverStarMin
        Serializer.SaveByte(stream,silverStarMax); // silverStarMax
        Serializer.SaveByte(stream,goldStarMin); // goldStarMin
        Serializer.SaveByte(stream,goldStarMax); // goldStarMax
        Serializer.SaveByte(stream,platinumStarMin); // platinumStarMin
        Serializer.SaveByte(stream,platinumStarMax); // platinumStarMax
        Serializer.SaveBoolean(stream,onSale_silverCash); // onSale_silverCash
        Serializer.SaveBoolean(stream,onSale_silverCoin); // onSale_silverCoin
        Serializer.SaveBoolean(stream,onSale_goldCash); // onSale_goldCash
        Serializer.SaveBoolean(stream,onSale_goldCoin); // onSale_goldCoin
        Serializer.SaveBoolean(stream,onSale_platinumCash); // onSale_platinumCash
        Serializer.SaveByte(stream,onSaleDCRate_silverCash); // onSaleDCRate_silverCash
        Serializer.SaveByte(stream,onSaleDCRate_silverCoin); // onSaleDCRate_silverCoin
        Serializer.SaveByte(stream,onSaleDCRate_goldCash); // onSaleDCRate_goldCash
        Serializer.SaveByte(stream,onSaleDCRate_goldCoin); // onSaleDCRate_goldCoin
        Serializer.SaveByte(stream,onSaleDCRate_platinumCash); // onSaleDCRate_platinumCash
        Serializer.SaveBoolean(stream,doubleEvt_silver); // doubleEvt_silver
        Serializer.SaveBoolean(stream,doubleEvt_gold); // doubleEvt_gold
        Serializer.SaveBoolean(stream,doubleEvt_platinum); // doubleEvt_platinum
        Serializer.SaveBoolean(stream,chanceUp_silver); // chanceUp_silver
        Serializer.SaveBoolean(stream,chanceUp_gold); // chanceUp_gold
        Serializer.SaveBoolean(stream,chanceUp_platinum); // chanceUp_platinum
        // The lone byte is written between the chanceUp flags and the accDcRate group, matching
        // its place in GetLength and Load.
        Serializer.SaveByte(stream,highPet_DCRate_premiumCash); // highPet_DCRate_premiumCash
        Serializer.SaveByte(stream,accDcRate_silverCash); // accDcRate_silverCash
        Serializer.SaveByte(stream,accDcRate_silverCoin); // accDcRate_silverCoin
        Serializer.SaveByte(stream,accDcRate_goldCash); // accDcRate_goldCash
        Serializer.SaveByte(stream,accDcRate_goldCoin); // accDcRate_goldCoin
        Serializer.SaveByte(stream,accDcRate_platinumCash); // accDcRate_platinumCash
        Serializer.SaveUInt(stream,cash); // cash
        Serializer.SaveUInt(stream,coin); // coin
    }

    /// <summary>
    /// Assigns every field in place from the stream; the ID check comes first, so a mismatch leaves
    /// all forty-one fields unchanged.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Reads four bytes and undoes the byte swap from Save before comparing them with this
            // class's ID.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_8_HatcheryInfoToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream); // errCode
        silverCash = Serializer.LoadUInt(stream); // silverCash
        silverCoin = Serializer.LoadUInt(stream); // silverCoin
        goldCash = Serializer.LoadUInt(stream); // goldCash
        goldCoin = Serializer.LoadUInt(stream); // goldCoin
        platinumCash = Serializer.LoadUInt(stream); // platinumCash
        silverCashOrg = Serializer.LoadUInt(stream); // silverCashOrg
        silverCoinOrg = Serializer.LoadUInt(stream); // silverCoinOrg
        goldCashOrg = Serializer.LoadUInt(stream); // goldCashOrg
        goldCoinOrg = Serializer.LoadUInt(stream); // goldCoinOrg
        platinumCashOrg = Serializer.LoadUInt(stream); // platinumCashOrg
        // The reads mirror Save step by step, so each value lands in the field it was written from
        // only while the two orders match.
        silverStarMin = Serializer.LoadByte(stream); // silverStarMin
        silverStarMax = Serializer.LoadByte(stream); // silverStarMax
        goldStarMin = Serializer.LoadByte(stream); // goldStarMin
        goldStarMax = Serializer.LoadByte(stream); // goldStarMax
        platinumStarMin = Serializer.LoadByte(stream); // platinumStarMin
        platinumStarMax = Serializer.LoadByte(stream); // platinumStarMax
        onSale_silverCash = Serializer.LoadBoolean(stream); // onSale_silverCash
        onSale_silverCoin = Serializer.LoadBoolean(stream); // onSale_silverCoin
        onSale_goldCash = Serializer.LoadBoolean(stream); // onSale_goldCash
        onSale_goldCoin = Serializer.LoadBoolean(stream); // onSale_goldCoin
        onSale_platinumCash = Serializer.LoadBoolean(stream); // onSale_platinumCash
        onSaleDCRate_silverCash = Serializer.LoadByte(stream); // onSaleDCRate_silverCash
        onSaleDCRate_silverCoin = Serializer.LoadByte(stream); // onSaleDCRate_silverCoin
        onSaleDCRate_goldCash = Serializer.LoadByte(stream); // onSaleDCRate_goldCash
        onSaleDCRate_goldCoin = Serializer.LoadByte(stream); // onSaleDCRate_goldCoin
        onSaleDCRate_platinumCash = Serializer.LoadByte(stream); // onSaleDCRate_platinumCash
        doubleEvt_silver = Serializer.LoadBoolean(stream); // doubleEvt_silver
        doubleEvt_gold = Serializer.LoadBoolean(stream); // doubleEvt_gold
        doubleEvt_platinum = Serializer.LoadBoolean(stream); // doubleEvt_platinum
        chanceUp_silver = Serializer.LoadBoolean(stream); // chanceUp_silver
        chanceUp_gold = Serializer.LoadBoolean(stream); // chanceUp_gold
        chanceUp_platinum = Serializer.LoadBoolean(stream); // chanceUp_platinum
        highPet_DCRate_premiumCash = Serializer.LoadByte(stream); // highPet_DCRate_premiumCash
        accDcRate_silverCash = Serializer.LoadByte(stream); // accDcRate_silverCash
        accDcRate_silverCoin = Serializer.LoadByte(stream); // accDcRate_silverCoin
        accDcRate_goldCash = Serializer.LoadByte(stream); // accDcRate_goldCash
        accDcRate_goldCoin = Serializer.LoadByte(stream); // accDcRate_goldCoin
        accDcRate_platinumCash = Serializer.LoadByte(stream); // accDcRate_platinumCash
        // The last two reads consume the closing unsigned ints; any bytes after them are left in
        // the stream for the caller.
        cash = Serializer.LoadUInt(stream); // cash
        coin = Serializer.LoadUInt(stream); // coin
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
