/*
 * Reads and writes a response with an error code, an event flag, four one-byte values and an
 * int-to-int map. GetLength, Save and Load cover the same fields in the same order; the map goes
 * last as a count followed by key/value pairs. While the sub-message flag is false, a leading ID
 * is counted, written and checked, so both ends must agree on the flag. Load refills an existing
 * instance, clearing the map before reading pairs into it.
 */
using System.Collections.Generic;

/// <summary>
/// 보물상자 뽑기 확률 응답
/// </summary>
public sealed class XXP_LINEPANGPANG_V57_0_TreasureChestRateToC : XDR.IMessage
{
    /// <summary>
    /// Save writes this first and Load rejects any stream whose first int differs.
    /// </summary>
    public const int nMsgID = 133097898;
    /// <summary>
    /// Starts false; when true the ID is skipped in all three serializing methods.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;


    public bool isEvent;


    /// <summary>
    /// Each start and end value uses one byte on the wire, so each holds 0 to 255.
    /// </summary>
    public byte startMon;


    public byte startDay;


    public byte endMon;


    public byte endDay;


    /// <summary>
    /// Created in the constructor and never replaced; Load clears and refills it.
    /// </summary>
    public Dictionary<int, int> rateMap;


    public XXP_LINEPANGPANG_V57_0_TreasureChestRateToC()
    {
        this.bSubMessageFlag = false;
        this.rateMap = new Dictionary<int, int>();
    }


    public override int GetID()
    {
        return nMsgID;
    }


    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V57_0_TreasureChestRateToC";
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
        // Four bytes for the pair count that Save writes as a plain Int32.
        num += 4;
        // Each pair adds two int lengths, key then value; with three pairs, six int lengths follow
        // the count.
        foreach (KeyValuePair<int, int> current in this.rateMap)
        {
            num += XDR.Translator.Serializer.GetIntLength(current.Key);
            num += XDR.Translator.Serializer.GetIntLength(current.Value);
        }
        return num;
    }


    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The ID goes out in big-endian order, as the count does later.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isEvent);
        XDR.Translator.Serializer.SaveByte(stream, this.startMon);
        XDR.Translator.Serializer.SaveByte(stream, this.startDay);
        XDR.Translator.Serializer.SaveByte(stream, this.endMon);
        XDR.Translator.Serializer.SaveByte(stream, this.endDay);
        // The count comes before the pairs; three entries write 3 and then six ints.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.rateMap.Count));
        // Pairs go out in the dictionary's enumeration order, which is not guaranteed to follow
        // the keys, so the byte sequence can differ for equal maps.
        foreach (KeyValuePair<int, int> current in this.rateMap)
        {
            XDR.Translator.Serializer.SaveInt(stream, current.Key);
            XDR.Translator.Serializer.SaveInt(stream, current.Value);
        }
    }


    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                // Raised before any field is set, so a mismatch leaves the instance unchanged.
                throw new XDR.XDRException("XXP_LINEPANGPANG_V57_0_TreasureChestRateToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.isEvent = XDR.Translator.Serializer.LoadBoolean(stream);
        this.startMon = XDR.Translator.Serializer.LoadByte(stream);
        this.startDay = XDR.Translator.Serializer.LoadByte(stream);
        this.endMon = XDR.Translator.Serializer.LoadByte(stream);
        this.endDay = XDR.Translator.Serializer.LoadByte(stream);
        // Clearing first keeps pairs from an earlier Load out of the map.
        this.rateMap.Clear();
        // A zero or negative count reads no pairs.
        int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            int key = XDR.Translator.Serializer.LoadInt(stream);
            int value = XDR.Translator.Serializer.LoadInt(stream);
            // Dictionary.Add throws on a key that is already present, so a stream repeating a key
            // stops Load with the map only partly filled.
            this.rateMap.Add(key, value);
        }
    }


    /// <summary>
    /// Must match on both ends, since it decides whether the ID precedes errCode.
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
