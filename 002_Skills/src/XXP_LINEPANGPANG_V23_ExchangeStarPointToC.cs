/*
 * Carries six values as one binary record: two byte counts, curStar2 and curStar3, followed by
 * four unsigned ints, star2Coin, star3Cash, cash and coin. GetLength, Save and Load visit them in
 * that order after an optional message ID, so the two single-byte fields sit at the front of the
 * payload.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V23_ExchangeStarPointToC : IMessage
{
    public const int nMsgID = 146376282;
    private bool bSubMessageFlag;
    public byte curStar2;
    public byte curStar3;
    public uint star2Coin;
    public uint star3Cash;
    public uint cash;
    public uint coin;
    public XXP_LINEPANGPANG_V23_ExchangeStarPointToC()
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
        return ("XXP_LINEPANGPANG_V23_ExchangeStarPointToC");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // The two byte fields come first. Each holds 0 to 255 and is sized, written and read with
        // the byte-specific Serializer calls.
        nLength += Serializer.GetByteLength(curStar2);
        nLength += Serializer.GetByteLength(curStar3);
        nLength += Serializer.GetUIntLength(star2Coin);
        nLength += Serializer.GetUIntLength(star3Cash);
        nLength += Serializer.GetUIntLength(cash);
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
        Serializer.SaveByte(stream, curStar2);
        Serializer.SaveByte(stream, curStar3);
        Serializer.SaveUInt(stream, star2Coin);
        Serializer.SaveUInt(stream, star3Cash);
        // cash and coin are written after star2Coin and star3Cash, and Load must read them in the
        // same order or the values swap.
        Serializer.SaveUInt(stream, cash);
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
                throw new XDRException("XXP_LINEPANGPANG_V23_ExchangeStarPointToC.Load() - Invalid message identifier");
            }
        }

        curStar2 = Serializer.LoadByte(stream);
        curStar3 = Serializer.LoadByte(stream);
        star2Coin = Serializer.LoadUInt(stream);
        star3Cash = Serializer.LoadUInt(stream);
        cash = Serializer.LoadUInt(stream);
        coin = Serializer.LoadUInt(stream);
    }

    // @Override
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // The flag is the only state the methods share besides the fields. It must be the same
        // when a record is saved and when it is loaded.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // @Override
    public override bool GetSubMessageFlag()
    {
        return (bSubMessageFlag);
    }

};
