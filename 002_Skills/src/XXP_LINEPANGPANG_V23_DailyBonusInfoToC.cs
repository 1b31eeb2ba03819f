/*
 * Serializes and parses a fixed-layout record of six scalar fields: an int error code, two uints,
 * a byte and two booleans. GetLength predicts the encoded size, Save writes the fields, and Load
 * reads them back in the same order, so any field change has to be made in all three methods. The
 * private sub-message flag decides whether a 4-byte big-endian message ID comes before the fields,
 * and it must have the same value when the message is written and when it is read.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V23_DailyBonusInfoToC  29801642
///
public sealed class XXP_LINEPANGPANG_V23_DailyBonusInfoToC : IMessage
{
    /// <summary>
    /// Save writes this as the header and Load compares the incoming header with it, so a stream
    /// that starts with any other ID makes Load throw.
    /// </summary>
    public const int nMsgID = 29801642;
    #region attribute field
    public int errCode;
    public uint remainFreeSec;
    public uint price;
    public byte limitLV;
    public bool onSale;
    public bool doubleEvent;
    #endregion

    /// <summary>
    /// Starts false, so a standalone message carries its ID header; once it is set true, GetLength,
    /// Save and Load all skip the header together.
    /// </summary>
    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V23_DailyBonusInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V23_DailyBonusInfoToC";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetIntLength(this.errCode);
        dataSize += Serializer.GetUIntLength(this.remainFreeSec);
        dataSize += Serializer.GetUIntLength(this.price);
        dataSize += Serializer.GetByteLength(this.limitLV);
        dataSize += Serializer.GetBooleanLength(this.onSale);
        dataSize += Serializer.GetBooleanLength(this.doubleEvent);
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.errCode);
        Serializer.SaveUInt(stream, this.remainFreeSec);
        Serializer.SaveUInt(stream, this.price);
        Serializer.SaveByte(stream, this.limitLV);
        Serializer.SaveBoolean(stream, this.onSale);
        Serializer.SaveBoolean(stream, this.doubleEvent);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // ReadInt32 reads little-endian, and NetworkToHostOrder reverses the big-endian write
            // made by Save, so the value equals nMsgID only for this message type; a mismatch
            // throws before any field is assigned.
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V23_DailyBonusInfoToC.Load() - Invalid message identifier");
            }
        }
        // This read order mirrors Save; swapping two lines shifts every later field onto the wrong
        // bytes.
        this.errCode = Serializer.LoadInt(stream);
        this.remainFreeSec = Serializer.LoadUInt(stream);
        this.price = Serializer.LoadUInt(stream);
        this.limitLV = Serializer.LoadByte(stream);
        this.onSale = Serializer.LoadBoolean(stream);
        this.doubleEvent = Serializer.LoadBoolean(stream);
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
