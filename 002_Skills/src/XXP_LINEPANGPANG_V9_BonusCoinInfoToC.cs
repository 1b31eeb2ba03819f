/*
 * Serializes seven Byte fields, written and read in declaration order. A standalone message is the
 * 4-byte big-endian identifier followed by the seven fields. As a sub-message, only the fields are
 * written. Load throws XDRException when the leading identifier is not nMsgID.
 */
using System;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V9_BonusCoinInfoToC : IMessage
{
    public const Int32 nMsgID = 223113706;
    private Boolean bSubMessageFlag;

    /// <summary>
    /// Each field is a single Byte, so each carries 0 to 255.
    /// </summary>
    public Byte playGame;
    public Byte inviteFriend;
    public Byte giveHP;
    public Byte reqHP;
    public Byte lvUP;
    public Byte bestScore;
    public Byte changeRanking;

    public XXP_LINEPANGPANG_V9_BonusCoinInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V9_BonusCoinInfoToC";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Same order as Save and Load. Because every field is a Byte, reordering one method would
        // not be detected and would only mix up values.
        nLength += Serializer.GetByteLength(playGame);
        nLength += Serializer.GetByteLength(inviteFriend);
        nLength += Serializer.GetByteLength(giveHP);
        nLength += Serializer.GetByteLength(reqHP);
        nLength += Serializer.GetByteLength(lvUP);
        nLength += Serializer.GetByteLength(bestScore);
        nLength += Serializer.GetByteLength(changeRanking);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            // Written big-endian through HostToNetworkOrder, matching NetworkToHostOrder in Load.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveByte(stream, playGame);
        Serializer.SaveByte(stream, inviteFriend);
        Serializer.SaveByte(stream, giveHP);
        Serializer.SaveByte(stream, reqHP);
        Serializer.SaveByte(stream, lvUP);
        Serializer.SaveByte(stream, bestScore);
        Serializer.SaveByte(stream, changeRanking);
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V9_BonusCoinInfoToC.Load() - Invalid message identifier");
            }
        }

        // Reads the seven Bytes in exactly the order Save wrote them.
        playGame = Serializer.LoadByte(stream);
        inviteFriend = Serializer.LoadByte(stream);
        giveHP = Serializer.LoadByte(stream);
        reqHP = Serializer.LoadByte(stream);
        lvUP = Serializer.LoadByte(stream);
        bestScore = Serializer.LoadByte(stream);
        changeRanking = Serializer.LoadByte(stream);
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
