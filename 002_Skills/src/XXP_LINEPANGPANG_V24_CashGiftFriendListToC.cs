/*
 * Serializes an error code followed by a counted list of CashGiftFriendInfo messages. GetLength
 * adds the optional header, the error code, a 4-byte count and each element's length from
 * Serializer.GetMessageLength. Save writes the count big-endian and then each element through
 * Serializer.SaveMessage. Load clears the list, reads the count, and fills a new
 * CashGiftFriendInfo for each entry through Serializer.LoadMessage.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_CashGiftFriendListToC  181287642
///
public sealed class XXP_LINEPANGPANG_V24_CashGiftFriendListToC : IMessage
{
    public const int nMsgID = 181287642;
    #region attribute field
    public int errCode;
    /// <summary>
    /// Initialized inline so that GetLength and Save can enumerate it on a new instance.
    /// </summary>
    public List<XXP_LINEPANGPANG_V24_CashGiftFriendInfo> friendList = new List<XXP_LINEPANGPANG_V24_CashGiftFriendInfo>();
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_CashGiftFriendListToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_CashGiftFriendListToC";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetIntLength(this.errCode);
        // Counts the raw int that Save writes before the elements, so an empty list still adds 4
        // bytes.
        dataSize += 4;
        foreach(IMessage iterfriendList in this.friendList)
        {
            dataSize += Serializer.GetMessageLength(iterfriendList);
        }
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.errCode);
        // friendList.Count is written through HostToNetworkOrder, which makes it big-endian to
        // match the NetworkToHostOrder read in Load.
        stream.Write(IPAddress.HostToNetworkOrder(this.friendList.Count));
        foreach(IMessage iterfriendList in this.friendList)
        {
            Serializer.SaveMessage(stream, iterfriendList);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_CashGiftFriendListToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = Serializer.LoadInt(stream);
        // Clearing stops a second Load on the same instance from keeping the entries of the first.
        this.friendList.Clear();
        int friendListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int iterfriendList = 0; iterfriendList < friendListLength; iterfriendList++)
        {
            // A fresh instance is created for each entry, so no list element shares state with
            // another; a count of zero or below adds nothing.
            XXP_LINEPANGPANG_V24_CashGiftFriendInfo element = new XXP_LINEPANGPANG_V24_CashGiftFriendInfo();
            Serializer.LoadMessage(stream, element);
            this.friendList.Add(element);
        }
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
