/*
 * Serializes a fixed-layout message of seven fields: a UInt32, an SByte, a UInt32, an SByte, an
 * Int32, a UInt32 and a Byte. GetLength, Save and Load walk them in declaration order. Because the
 * field widths differ, one misplaced field shifts every later read. When the sub-message flag is
 * false, the identifier comes before the fields, and Load throws XDRException if it does not equal
 * nMsgID.
 */
using System;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_LeaguePrizeToC : IMessage
{
    public const Int32 nMsgID = 263606522;
    private Boolean bSubMessageFlag;

    public UInt32 leagueSeq; //리그시즌
    /// <summary>
    /// Signed byte, so the range carried is -128 to 127.
    /// </summary>
    public SByte leagueCategory; //리그등급
    public UInt32 rank;
    public SByte rewardType; //보상종류
    /// <summary>
    /// Signed, written by SaveInt while the neighbouring rank and cash use SaveUInt. Changing its
    /// type means switching the helper in all three methods.
    /// </summary>
    public Int32 rewardCount; //보상수량
    public UInt32 cash;
    /// <summary>
    /// A Byte, so the value carried is limited to 0 to 255.
    /// </summary>
    public Byte treasureKey;

    public XXP_LINEPANGPANG_V8_LeaguePrizeToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_LeaguePrizeToC";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Counted in the same order as Save and Load.
        nLength += Serializer.GetUIntLength(leagueSeq);
        nLength += Serializer.GetSByteLength(leagueCategory);
        nLength += Serializer.GetUIntLength(rank);
        nLength += Serializer.GetSByteLength(rewardType);
        nLength += Serializer.GetIntLength(rewardCount);
        nLength += Serializer.GetUIntLength(cash);
        nLength += Serializer.GetByteLength(treasureKey);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveUInt(stream, leagueSeq);
        Serializer.SaveSByte(stream, leagueCategory);
        Serializer.SaveUInt(stream, rank);
        Serializer.SaveSByte(stream, rewardType);
        Serializer.SaveInt(stream, rewardCount);
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveByte(stream, treasureKey);
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // Only standalone messages reach this check; a sub-message begins directly at
            // leagueSeq.
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_LeaguePrizeToC.Load() - Invalid message identifier");
            }
        }

        leagueSeq = Serializer.LoadUInt(stream);
        leagueCategory = Serializer.LoadSByte(stream);
        rank = Serializer.LoadUInt(stream);
        rewardType = Serializer.LoadSByte(stream);
        rewardCount = Serializer.LoadInt(stream);
        cash = Serializer.LoadUInt(stream);
        treasureKey = Serializer.LoadByte(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
