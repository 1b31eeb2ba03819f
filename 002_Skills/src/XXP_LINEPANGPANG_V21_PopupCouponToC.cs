/*
 * Serializes a coupon popup record: an unsigned remainSec, three signed ints and a fixed array of
 * two nested XXP_LINEPANGPANG_V21_CouponProductInfo messages. GetLength, Save and Load walk these
 * in the same order, with the optional ID header governed by the sub-message flag. Each method
 * hands the whole product array to the Serializer message helpers in a single call.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V21_PopupCouponToC : IMessage
{
    public const int nMsgID = 204905242;
    private bool bSubMessageFlag;
    public uint remainSec;
    public int titleType;
    public int rewardType;
    public int rewardParam;
    /// <summary>
    /// The array is created with exactly two slots. Its length is set here rather than read from
    /// the stream.
    /// </summary>
    public XXP_LINEPANGPANG_V21_CouponProductInfo[] product = new XXP_LINEPANGPANG_V21_CouponProductInfo[2];
    public XXP_LINEPANGPANG_V21_PopupCouponToC()
    {
        bSubMessageFlag = false;
            // Both slots are filled at construction so that each holds an instance when the array
            // reaches GetMessageLength, SaveMessage or LoadMessage.
            product[0] = new XXP_LINEPANGPANG_V21_CouponProductInfo();
            product[1] = new XXP_LINEPANGPANG_V21_CouponProductInfo();
    }

    // @Override
    public override int GetID()
    {
        return nMsgID;
    }

    // @Override
    public override string GetName()
    {
        return ("XXP_LINEPANGPANG_V21_PopupCouponToC");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(remainSec);
        nLength += Serializer.GetIntLength(titleType);
        nLength += Serializer.GetIntLength(rewardType);
        nLength += Serializer.GetIntLength(rewardParam);
        nLength += Serializer.GetMessageLength(product);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, remainSec);
        Serializer.SaveInt(stream, titleType);
        Serializer.SaveInt(stream, rewardType);
        Serializer.SaveInt(stream, rewardParam);
        Serializer.SaveMessage(stream, product);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V21_PopupCouponToC.Load() - Invalid message identifier");
            }
        }

        remainSec = Serializer.LoadUInt(stream);
        titleType = Serializer.LoadInt(stream);
        rewardType = Serializer.LoadInt(stream);
        rewardParam = Serializer.LoadInt(stream);
        // LoadMessage receives the existing array and nothing is assigned back, so the loaded data
        // can only land in the objects already held in product.
        Serializer.LoadMessage(stream, product);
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
