/*
 * Sends the shop's items on sale as a count-prefixed sequence of XXP_LINEPANGPANG_GameItemInfo
 * entries. Save writes the optional big-endian identifier, then the entry count as a four-byte
 * big-endian int, then each entry through SaveMessage. Load reverses these steps and GetLength
 * sums the same parts. bSubMessageFlag controls whether the identifier appears in all three.
 */
using System.Collections.Generic;

/// <summary>
/// 140909 - LINEPANGPANG 게임 내 상점
/// </summary>
public sealed class XXP_LINEPANGPANG_GameItemShopToC : XDR.IMessage
{
    public const int nMsgID = 15999546; // 140909 - LINEPANGPANG 게임 내 상점

    private bool bSubMessageFlag;

    // tag(*)=1, 판매중인 항목
    public List<XXP_LINEPANGPANG_GameItemInfo> saleGameItemList = new List<XXP_LINEPANGPANG_GameItemInfo>();

    public XXP_LINEPANGPANG_GameItemShopToC()
    {
        bSubMessageFlag = false;
    } // XXP_LINEPANGPANG_GameItemShopToC()

    public override int GetID()
    {
        return nMsgID;
    } // GetID()

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_GameItemShopToC";
    } // GetName()

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // Four bytes for the count prefix, present even when the list is empty; in that case the
        // body is just these four bytes.
        nLength += sizeof(int);
        foreach (XXP_LINEPANGPANG_GameItemInfo v in this.saleGameItemList)
            nLength += XDR.Translator.Serializer.GetMessageLength(v);

        return nLength;
    } // GetLength()

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        // The count goes first so Load knows how many entries follow.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.saleGameItemList.Count));
        foreach (XXP_LINEPANGPANG_GameItemInfo v in this.saleGameItemList)
            XDR.Translator.Serializer.SaveMessage(stream, v);
    } // Save()

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
                throw new XDR.XDRException("XXP_LINEPANGPANG_GameItemShopToC.Load() - Invalid message identifier");
        } // if

        // Cleared before filling so a reused instance holds only the entries from this stream.
        this.saleGameItemList.Clear();
        int nSaleGameItemListSize = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nSaleGameItemListSize; i++)
        {
            // A new instance on each iteration, so the entries are distinct objects added in
            // stream order.
            XXP_LINEPANGPANG_GameItemInfo v = new XXP_LINEPANGPANG_GameItemInfo();

            XDR.Translator.Serializer.LoadMessage(stream, v);

            this.saleGameItemList.Add(v);
        } // for
    } // Load()

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    } // SetSubMessageFlag()

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    } // GetSubMessageFlag()
} // XXP_LINEPANGPANG_GameItemShopToC
