/*
 * Serializes one notice record: an Int64, two Int32 values, a Boolean and two UTF-8 strings. It is
 * the element type of the slide notice list message, which creates one instance per entry and
 * loads it through the Serializer. GetLength, Save and Load handle the fields in the same order,
 * so moving or adding a field means changing all three together. The identifier is written and
 * verified only when the sub-message flag is false.
 */
using System;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_2_SlideNoticeInfo : IMessage
{
    public const Int32 nMsgID = 184826650;
    private Boolean bSubMessageFlag;

    public Int64 llNoticeSeq; //시퀀스
    public Int32 nOrders; //우선순위
    public Int32 nNoticeType;
    public Boolean isAlways; //이 공지는 항상 보여줄 것인가
    public String strContent; //컨텐츠(본문)
    public String strUrl; //관련 링크

    public XXP_LINEPANGPANG_V8_2_SlideNoticeInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_2_SlideNoticeInfo";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Fields are counted in declaration order, which is also the write and read order below.
        nLength += Serializer.GetLongLength(llNoticeSeq);
        nLength += Serializer.GetIntLength(nOrders);
        nLength += Serializer.GetIntLength(nNoticeType);
        nLength += Serializer.GetBooleanLength(isAlways);
        nLength += Serializer.GetStringLength(strContent, "utf-8");
        nLength += Serializer.GetStringLength(strUrl, "utf-8");

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, llNoticeSeq);
        Serializer.SaveInt(stream, nOrders);
        Serializer.SaveInt(stream, nNoticeType);
        // The Boolean sits between the integers and the strings, and its position must match
        // LoadBoolean in Load.
        Serializer.SaveBoolean(stream, isAlways);
        Serializer.SaveString(stream, strContent, "utf-8");
        Serializer.SaveString(stream, strUrl, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // A foreign identifier stops the load with XDRException before any field is read.
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_2_SlideNoticeInfo.Load() - Invalid message identifier");
            }
        }

        llNoticeSeq = Serializer.LoadLong(stream);
        nOrders = Serializer.LoadInt(stream);
        nNoticeType = Serializer.LoadInt(stream);
        isAlways = Serializer.LoadBoolean(stream);
        // Both strings are read as UTF-8, the same encoding Save writes them with.
        strContent = Serializer.LoadString(stream, "utf-8");
        strUrl = Serializer.LoadString(stream, "utf-8");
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
