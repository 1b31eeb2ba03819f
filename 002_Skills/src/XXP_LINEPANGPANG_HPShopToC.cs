/*
 * Sends the list of HP item entries. After the optional ID header comes a 4-byte big-endian entry
 * count, followed by each entry serialized by the shared serializer. GetLength, Save and Load all
 * follow this header, count, entries order, so the peer must read the count before reading any
 * entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

public sealed class XXP_LINEPANGPANG_HPShopToC : XDR.IMessage
{
    public const int nMsgID = 24122794;

    private bool bSubMessageFlag;

    /// <summary>
    /// The list is created here, so Save and GetLength work on a new object. Load clears and
    /// refills it instead of replacing it.
    /// </summary>
    public List<XXP_LINEPANGPANG_HPItemInfo> saleHPItemList = new List<XXP_LINEPANGPANG_HPItemInfo>();

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public XXP_LINEPANGPANG_HPShopToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_HPShopToC";
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // These are the four bytes of the entry count, which Save writes directly with
        // BinaryWriter.Write(int) rather than through the serializer. For example, two entries
        // give the header (when the flag is false) plus 4 plus each entry's GetMessageLength.
        num += 4;
        foreach (XDR.IMessage current in this.saleHPItemList)
        {
            num += XDR.Translator.Serializer.GetMessageLength(current);
        }
        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count is written in network order so that Load's NetworkToHostOrder restores it.
        stream.Write(IPAddress.HostToNetworkOrder(this.saleHPItemList.Count));
        foreach (XDR.IMessage current in this.saleHPItemList)
        {
            XDR.Translator.Serializer.SaveMessage(stream, current);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_HPShopToC.Load() - Invalid message identifier");
            }
        }
        // Clearing first keeps repeated Loads from piling up entries. If an entry throws, the list
        // keeps only the entries read before it.
        this.saleHPItemList.Clear();
        int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero, or a negative count, skips the loop and leaves the list empty.
        for (int i = 0; i < num2; i++)
        {
            XXP_LINEPANGPANG_HPItemInfo item = new XXP_LINEPANGPANG_HPItemInfo();
            XDR.Translator.Serializer.LoadMessage(stream, item);
            this.saleHPItemList.Add(item);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
