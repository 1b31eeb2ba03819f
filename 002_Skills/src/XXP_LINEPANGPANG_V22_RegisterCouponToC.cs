/*
 * Carries seven values as one binary record: an error code, a reward type and count, and cash, hp,
 * treasureKeyCount and coin. GetLength, Save and Load process them in one fixed order after an
 * optional message ID, so any added field must be placed at the same point in all three methods.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V22_RegisterCouponToC : IMessage
{
    public const int nMsgID = 177180186;
    private bool bSubMessageFlag;
    public int errCode;
    public int rewardType;
    public uint rewardCount;
    public uint cash;
    public uint hp;
    /// <summary>
    /// treasureKeyCount is a byte, so it holds 0 to 255. It uses the byte-sized Serializer calls
    /// while its neighbours use the int and uint ones.
    /// </summary>
    public byte treasureKeyCount;
    public uint coin;
    public XXP_LINEPANGPANG_V22_RegisterCouponToC()
    {
        bSubMessageFlag = false;
    }

    // @Override
    public override int GetID()
    {
        return nMsgID;
    }

    // @Override
    public override string GetName()
    {
        return ("XXP_LINEPANGPANG_V22_RegisterCouponToC");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // Each term matches one Save call in the same order, so the total equals what Save writes
        // for the same flag value.
        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetIntLength(rewardType);
        nLength += Serializer.GetUIntLength(rewardCount);
        nLength += Serializer.GetUIntLength(cash);
        nLength += Serializer.GetUIntLength(hp);
        nLength += Serializer.GetByteLength(treasureKeyCount);
        nLength += Serializer.GetUIntLength(coin);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveInt(stream, rewardType);
        Serializer.SaveUInt(stream, rewardCount);
        Serializer.SaveUInt(stream, cash);
        Serializer.SaveUInt(stream, hp);
        Serializer.SaveByte(stream, treasureKeyCount);
        Serializer.SaveUInt(stream, coin);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V22_RegisterCouponToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        rewardType = Serializer.LoadInt(stream);
        rewardCount = Serializer.LoadUInt(stream);
        cash = Serializer.LoadUInt(stream);
        hp = Serializer.LoadUInt(stream);
        // The byte is read between hp and coin exactly as Save wrote it. Reading it with a wider
        // call would shift coin.
        treasureKeyCount = Serializer.LoadByte(stream);
        coin = Serializer.LoadUInt(stream);
    }

    // @Override
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // @Override
    public override bool GetSubMessageFlag()
    {
        return (bSubMessageFlag);
    }

};
