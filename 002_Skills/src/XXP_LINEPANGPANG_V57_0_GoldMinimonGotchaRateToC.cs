/*
 * Reads and writes one response message: an error code, an event flag, four single-byte values and
 * a list of PetRateInfo entries. GetLength, Save and Load walk the same fields in the same order,
 * so a field added to one must be added to the other two at the same position. The message ID
 * leads the data only while the sub-message flag is false, and both writer and reader must use the
 * same flag setting or every later field is read from the wrong offset. Load fills an existing
 * instance in place rather than building a new one.
 */
using System.Collections.Generic;

/// <summary>
/// 골드미니몬 뽑기 확률 응답
/// </summary>
public sealed class XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC : XDR.IMessage
{
    /// <summary>
    /// Save writes this first and Load compares the first int it reads against it; any other
    /// leading value makes Load throw.
    /// </summary>
    public const int nMsgID = 93987930;
    /// <summary>
    /// When true, the ID is left out of the length, the written bytes and the read check alike; the
    /// constructor starts it false.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;


    public bool isEvent;


    /// <summary>
    /// startMon, startDay, endMon and endDay are one byte each, so each holds 0 to 255.
    /// </summary>
    public byte startMon;


    public byte startDay;


    public byte endMon;


    public byte endDay;


    /// <summary>
    /// Created in the constructor and only cleared and refilled afterwards, so Save and GetLength
    /// can enumerate it without a null check.
    /// </summary>
    public List<XXP_LINEPANGPANG_V57_0_PetRateInfo> rateInfoList;


    public XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC()
    {
        this.bSubMessageFlag = false;
        this.rateInfoList = new List<XXP_LINEPANGPANG_V57_0_PetRateInfo>();
    }


    public override int GetID()
    {
        return nMsgID;
    }


    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC";
    }


    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += XDR.Translator.Serializer.GetIntLength(this.errCode);
        num += XDR.Translator.Serializer.GetBooleanLength(this.isEvent);
        num += XDR.Translator.Serializer.GetByteLength(this.startMon);
        num += XDR.Translator.Serializer.GetByteLength(this.startDay);
        num += XDR.Translator.Serializer.GetByteLength(this.endMon);
        num += XDR.Translator.Serializer.GetByteLength(this.endDay);
        // Four bytes for the entry count, which Save writes as a raw Int32 through BinaryWriter
        // rather than through the serializer.
        num += 4;
        // Each entry adds its own serialized length; three entries give the fixed fields plus 4
        // plus the three entry lengths.
        foreach (XDR.IMessage message in this.rateInfoList)
        {
            num += XDR.Translator.Serializer.GetMessageLength(message);
        }
        return num;
    }


    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // HostToNetworkOrder puts the ID in big-endian order before BinaryWriter writes its
            // four bytes.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isEvent);
        XDR.Translator.Serializer.SaveByte(stream, this.startMon);
        XDR.Translator.Serializer.SaveByte(stream, this.startDay);
        XDR.Translator.Serializer.SaveByte(stream, this.endMon);
        XDR.Translator.Serializer.SaveByte(stream, this.endDay);
        // The count goes ahead of the entries so Load knows how many to read; a two-entry list
        // writes 2 and then both entries.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.rateInfoList.Count));
        foreach (XDR.IMessage message in this.rateInfoList)
        {
            XDR.Translator.Serializer.SaveMessage(stream, message);
        }
    }


    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                // The ID check runs before any field is assigned, so a mismatch leaves the
                // instance's previous values intact.
                throw new XDR.XDRException("XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.isEvent = XDR.Translator.Serializer.LoadBoolean(stream);
        this.startMon = XDR.Translator.Serializer.LoadByte(stream);
        this.startDay = XDR.Translator.Serializer.LoadByte(stream);
        this.endMon = XDR.Translator.Serializer.LoadByte(stream);
        this.endDay = XDR.Translator.Serializer.LoadByte(stream);
        // Clearing first keeps a reused instance from holding entries left over from an earlier
        // Load.
        this.rateInfoList.Clear();
        // A count of zero, or a negative one, reads no entries and leaves the list empty.
        int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            // A fresh entry per pass; reusing one object would add the same reference to the list
            // several times.
            XXP_LINEPANGPANG_V57_0_PetRateInfo item = new XXP_LINEPANGPANG_V57_0_PetRateInfo();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            this.rateInfoList.Add(item);
        }
    }


    /// <summary>
    /// Set this before GetLength, Save or Load, since all three must see the same value for one
    /// message.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
