/*
 * Defines fixed-layout binary messages, each implementing XDR.IMessage by hand. GetLength sizes a
 * message, Save writes it to a BinaryWriter and Load reads it back from a BinaryReader, always
 * field by field in one fixed order. Unless the sub-message flag is set, every message is framed
 * by a 4-byte big-endian identifier: Save writes it first, and Load checks it first and throws
 * XDRException on a mismatch. FriendListToC is the one composite type; it writes a 4-byte count
 * and then nests SimpleFriendInfo messages through Serializer. The three methods of a class must
 * stay in step, because a field added to one and not the others shifts every later byte.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries three byte fields, remainLevel, remainExpRate and itemType, which Save and Load move in
/// that order after the optional identifier header.
/// </summary>
public sealed class XXP_LINEPANGPANG_SinglePlayPreItemUnLockResultToC : XDR.IMessage
{
    /// <summary>
    /// Save writes this big-endian as the frame header and Load compares against it. As a public
    /// const, its value is compiled into any code that references it, so changing it means
    /// rebuilding those callers too.
    /// </summary>
    public const int nMsgID = 81366170;
    /// <summary>
    /// When true, the identifier header is left out of GetLength, Save and Load alike, so an
    /// embedded message is read and written without it. Writer and reader must agree on this
    /// setting, or the reader starts four bytes off.
    /// </summary>
    private bool bSubMessageFlag;
    public byte remainLevel;
    public byte remainExpRate;
    public byte itemType;

    /// <summary>
    /// A fresh instance is a standalone message, so it writes and expects the identifier header
    /// until SetSubMessageFlag changes that.
    /// </summary>
    public XXP_LINEPANGPANG_SinglePlayPreItemUnLockResultToC() 
    {
        bSubMessageFlag = false;
    }
    
    /// <summary>
    /// Returns the same constant that Save writes and Load checks, so an instance can be matched to
    /// a header without serializing it.
    /// </summary>
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        // Returns a fixed literal rather than nameof, so renaming the class leaves this string,
        // and the text in Load's exception, unchanged.
        return "XXP_LINEPANGPANG_SinglePlayPreItemUnLockResultToC";
    }

    /// <summary>
    /// Counts the header only when Save would write it, then adds one entry per field. The total
    /// must equal what Save emits, so any new field needs a matching line here.
    /// </summary>
    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetByteLength(remainLevel);
        nBytes += Serializer.GetByteLength(remainExpRate);
        nBytes += Serializer.GetByteLength(itemType);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder makes the int big-endian before BinaryWriter writes its 4 bytes,
            // which swaps the bytes on a little-endian machine. Load undoes this with
            // NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveByte( stream, remainLevel );
        Serializer.SaveByte( stream, remainExpRate );
        Serializer.SaveByte( stream, itemType );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // ReadInt32 consumes the 4 header bytes even when the check below fails. On a mismatch
            // the stream has moved on, but no field of this object has been assigned. If fewer
            // than 4 bytes remain, ReadInt32 throws EndOfStreamException before any check runs.
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_SinglePlayPreItemUnLockResultToC.Load() - Invalid message identifier");
            }
        }
        // Read in the same order Save writes them. Swapping two of these lines raises no error;
        // each field silently receives the other's byte.
        remainLevel = Serializer.LoadByte(stream);
        remainExpRate = Serializer.LoadByte(stream);
        itemType = Serializer.LoadByte(stream);
    }

    /// <summary>
    /// Takes effect on the next GetLength, Save or Load, because each of them tests the flag when
    /// it starts.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// Reports the flag as last set; a new instance reports false.
    /// </summary>
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Single-field message whose only payload is lv, framed like the others by the optional identifier
/// header.
/// </summary>
public sealed class XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC : XDR.IMessage
{
    public const int nMsgID = 63419594;
    private bool bSubMessageFlag;
    public byte lv;

    public XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC";
    }

    /// <summary>
    /// With the flag clear, the size is the identifier's length plus lv's; with it set, lv alone is
    /// counted.
    /// </summary>
    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetByteLength(lv);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveByte( stream, lv );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The identifier is checked before lv is touched, so a frame meant for another message
            // type is rejected rather than misread as lv.
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_SinglePlayItemUnLockResultToC.Load() - Invalid message identifier");
            }
        }
        lv = Serializer.LoadByte(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Describes one friend as userNo, nick and photoURL. It serves as a standalone message and as the
/// element type that FriendListToC nests in its friendList.
/// </summary>
public sealed class XXP_LINEPANGPANG_SimpleFriendInfo : XDR.IMessage
{
    public const int nMsgID = 123818538;
    private bool bSubMessageFlag;
    public long userNo;
    public string nick;
    public string photoURL;

    public XXP_LINEPANGPANG_SimpleFriendInfo() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_SimpleFriendInfo";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetLongLength(userNo);
        // Strings are sized with the same encoding name that Save and Load pass. Changing it in
        // only one of the three places would make the reported length disagree with the bytes
        // actually written or read.
        nBytes += Serializer.GetStringLength(nick, "utf-8");
        nBytes += Serializer.GetStringLength(photoURL, "utf-8");
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong( stream, userNo );
        // The nick and photoURL strings are variable-length, so a reader can reach photoURL only
        // by first reading nick with the same encoding.
        Serializer.SaveString( stream, nick, "utf-8" );
        Serializer.SaveString( stream, photoURL, "utf-8" );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_SimpleFriendInfo.Load() - Invalid message identifier");
            }
        }
        // userNo comes first at a fixed offset after the header; the two strings follow in the
        // order Save wrote them.
        userNo = Serializer.LoadLong(stream);
        nick = Serializer.LoadString(stream, "utf-8");
        photoURL = Serializer.LoadString(stream, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Carries userNo, a signed reqType and an unsigned offset. The signed and unsigned byte fields use
/// separate Serializer calls, so each must keep its SByte or Byte call in all three methods.
/// </summary>
public sealed class XXP_LINEPANGPANG_FriendListToS : XDR.IMessage
{
    public const int nMsgID = 239030698;
    private bool bSubMessageFlag;
    public long userNo;
    public sbyte reqType;
    public byte offset;

    public XXP_LINEPANGPANG_FriendListToS() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_FriendListToS";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetLongLength(userNo);
        // reqType is sized with the SByte call to match SaveSByte and LoadSByte below; offset uses
        // the Byte call for the same reason.
        nBytes += Serializer.GetSByteLength(reqType);
        nBytes += Serializer.GetByteLength(offset);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong( stream, userNo );
        Serializer.SaveSByte( stream, reqType );
        Serializer.SaveByte( stream, offset );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_FriendListToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        // reqType is an sbyte here and in FriendListToC, so a value copies between the two without
        // a cast.
        reqType = Serializer.LoadSByte(stream);
        offset = Serializer.LoadByte(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Combines errCode and reqType with a variable-length list of SimpleFriendInfo entries. The list
/// goes on the wire as a 4-byte count followed by each entry in list order.
/// </summary>
public sealed class XXP_LINEPANGPANG_FriendListToC : XDR.IMessage
{
    public const int nMsgID = 166141034;
    private bool bSubMessageFlag;
    public int errCode;
    public sbyte reqType;
    /// <summary>
    /// Created non-null at construction and refilled by Load, so Count can be read straight away.
    /// Entries are written in the order they sit in the list.
    /// </summary>
    public List<XXP_LINEPANGPANG_SimpleFriendInfo> friendList = new List<XXP_LINEPANGPANG_SimpleFriendInfo>();

    public XXP_LINEPANGPANG_FriendListToC() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_FriendListToC";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetIntLength(errCode);
        nBytes += Serializer.GetSByteLength(reqType);
        // Reserves 4 bytes for the count that Save writes with BinaryWriter.Write(int), even when
        // the list is empty. Example: with no friends and the flag clear, the total is header plus
        // errCode plus reqType plus these 4 bytes.
        nBytes += 1 * 4;
        // Each entry is sized with Serializer.GetMessageLength, the counterpart of the SaveMessage
        // call in Save, so the count and the write handle a nested item the same way.
        foreach (XXP_LINEPANGPANG_SimpleFriendInfo friendListItem in friendList)
        {
            IMessage friendListObj = friendListItem;
            nBytes += Serializer.GetMessageLength(friendListObj);
        }
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt( stream, errCode );
        Serializer.SaveSByte( stream, reqType );
        // The count goes out big-endian in 4 bytes. With three friends that is 00 00 00 03, and
        // Load reads it back through NetworkToHostOrder before looping.
        stream.Write(IPAddress.HostToNetworkOrder(friendList.Count));
        foreach (XXP_LINEPANGPANG_SimpleFriendInfo friendListItem in friendList)
        {
            IMessage friendListObj = friendListItem;
            Serializer.SaveMessage( stream, friendListObj );
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_FriendListToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        reqType = Serializer.LoadSByte(stream);
        // The count is read before the list is cleared. A zero or negative count skips the loop
        // and leaves the list empty.
        int friendListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());;
        // Clearing drops entries from an earlier Load or set by the caller, so reusing one
        // instance never appends to old items.
        friendList.Clear();
        for (int friendListIndex = 0; friendListIndex < friendListCount; friendListIndex++)
        {
            // Each pass creates a new SimpleFriendInfo, so every element is its own object filled
            // by Serializer.LoadMessage. If one entry throws, the entries added before it remain
            // in the list.
            XXP_LINEPANGPANG_SimpleFriendInfo friendListItem = new XXP_LINEPANGPANG_SimpleFriendInfo();
            IMessage friendListObj = (IMessage)friendListItem;
            Serializer.LoadMessage( stream, friendListObj );
            friendList.Add(friendListItem);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Request shape holding only userNo after the optional identifier header.
/// </summary>
public sealed class XXP_LINEPANGPANG_LinkUpLineToS : XDR.IMessage
{
    public const int nMsgID = 12407082;
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_LINEPANGPANG_LinkUpLineToS() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_LinkUpLineToS";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetLongLength(userNo);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong( stream, userNo );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_LinkUpLineToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Carries only errCode after the optional header.
/// </summary>
public sealed class XXP_LINEPANGPANG_LinkUpLineToC : XDR.IMessage
{
    public const int nMsgID = 259796778;
    private bool bSubMessageFlag;
    public int errCode;

    public XXP_LINEPANGPANG_LinkUpLineToC() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_LinkUpLineToC";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        // With the flag set this counts errCode alone, since there is no other field.
        nBytes += Serializer.GetIntLength(errCode);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt( stream, errCode );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_LinkUpLineToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Carries userNo, friendIndex and friendUserNo, with the int between the two longs. The order in
/// Save and Load fixes where each value lands on the wire.
/// </summary>
public sealed class XXP_LINEPANGPANG_ReqHPFriendToS : XDR.IMessage
{
    public const int nMsgID = 190426938;
    private bool bSubMessageFlag;
    public long userNo;
    public int friendIndex;
    public long friendUserNo;

    public XXP_LINEPANGPANG_ReqHPFriendToS() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_ReqHPFriendToS";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetLongLength(userNo);
        nBytes += Serializer.GetIntLength(friendIndex);
        nBytes += Serializer.GetLongLength(friendUserNo);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong( stream, userNo );
        Serializer.SaveInt( stream, friendIndex );
        // friendUserNo is written last; Load must read the same type at the same position, or both
        // longs and the int are misaligned.
        Serializer.SaveLong( stream, friendUserNo );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_ReqHPFriendToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        friendIndex = Serializer.LoadInt(stream);
        friendUserNo = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Shares friendIndex with ReqHPFriendToS and puts errCode ahead of it on the wire.
/// </summary>
public sealed class XXP_LINEPANGPANG_ReqHPFriendToC : XDR.IMessage
{
    public const int nMsgID = 113919370;
    private bool bSubMessageFlag;
    public int errCode;
    public int friendIndex;

    public XXP_LINEPANGPANG_ReqHPFriendToC() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_ReqHPFriendToC";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetIntLength(errCode);
        nBytes += Serializer.GetIntLength(friendIndex);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt( stream, errCode );
        Serializer.SaveInt( stream, friendIndex );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_ReqHPFriendToC.Load() - Invalid message identifier");
            }
        }
        // errCode is read before friendIndex, matching Save. Both are ints, so swapping these
        // lines would not fail but would exchange the two values.
        errCode = Serializer.LoadInt(stream);
        friendIndex = Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Same field list and order as ReqHPFriendToS, with its own identifier. Only the header tells the
/// two apart, so Load rejects the other type's bytes only while the header is present.
/// </summary>
public sealed class XXP_LINEPANGPANG_GiveHPFirendToS : XDR.IMessage
{
    public const int nMsgID = 220857098;
    private bool bSubMessageFlag;
    public long userNo;
    public int friendIndex;
    public long friendUserNo;

    public XXP_LINEPANGPANG_GiveHPFirendToS() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_GiveHPFirendToS";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetLongLength(userNo);
        nBytes += Serializer.GetIntLength(friendIndex);
        nBytes += Serializer.GetLongLength(friendUserNo);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong( stream, userNo );
        Serializer.SaveInt( stream, friendIndex );
        Serializer.SaveLong( stream, friendUserNo );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_GiveHPFirendToS.Load() - Invalid message identifier");
            }
        }
        // With the sub-message flag set, bytes saved by ReqHPFriendToS would load here without
        // error, since the layouts are identical.
        userNo = Serializer.LoadLong(stream);
        friendIndex = Serializer.LoadInt(stream);
        friendUserNo = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Same layout as ReqHPFriendToC, errCode then friendIndex, told apart only by nMsgID.
/// </summary>
public sealed class XXP_LINEPANGPANG_GiveHPFirendToC : XDR.IMessage
{
    public const int nMsgID = 222658330;
    private bool bSubMessageFlag;
    public int errCode;
    public int friendIndex;

    public XXP_LINEPANGPANG_GiveHPFirendToC() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_GiveHPFirendToC";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetIntLength(errCode);
        nBytes += Serializer.GetIntLength(friendIndex);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt( stream, errCode );
        Serializer.SaveInt( stream, friendIndex );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_GiveHPFirendToC.Load() - Invalid message identifier");
            }
        }
        // Same two-int sequence as ReqHPFriendToC.Load; only the identifier check above separates
        // the two.
        errCode = Serializer.LoadInt(stream);
        friendIndex = Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Carries userNo, an unsigned mailIndex and a long mailID. mailIndex uses the UInt Serializer
/// calls and cannot hold negatives; it must stay uint in all three methods to keep the byte layout.
/// </summary>
public sealed class XXP_LINEPANGPANG_UseHPInMailBoxToS_2 : XDR.IMessage
{
    public const int nMsgID = 31472314;
    private bool bSubMessageFlag;
    public long userNo;
    public uint mailIndex;
    public long mailID;

    public XXP_LINEPANGPANG_UseHPInMailBoxToS_2() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_UseHPInMailBoxToS_2";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetLongLength(userNo);
        nBytes += Serializer.GetUIntLength(mailIndex);
        nBytes += Serializer.GetLongLength(mailID);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong( stream, userNo );
        Serializer.SaveUInt( stream, mailIndex );
        Serializer.SaveLong( stream, mailID );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_UseHPInMailBoxToS_2.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        // mailIndex is loaded between the two longs, mirroring the order Save writes.
        mailIndex = Serializer.LoadUInt(stream);
        mailID = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Carries errCode, mailIndex, newMailCount and a ushort hp, in that wire order. As a ushort, hp
/// ranges from 0 to 65535.
/// </summary>
public sealed class XXP_LINEPANGPANG_UseHPInMailBoxToC_2 : XDR.IMessage
{
    public const int nMsgID = 78858138;
    private bool bSubMessageFlag;
    public int errCode;
    public uint mailIndex;
    public uint newMailCount;
    public ushort hp;

    public XXP_LINEPANGPANG_UseHPInMailBoxToC_2() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_UseHPInMailBoxToC_2";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetIntLength(errCode);
        nBytes += Serializer.GetUIntLength(mailIndex);
        nBytes += Serializer.GetUIntLength(newMailCount);
        // hp uses the UShort calls. Widening its type here without changing Save and Load would
        // make GetLength disagree with the bytes written.
        nBytes += Serializer.GetUShortLength(hp);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt( stream, errCode );
        Serializer.SaveUInt( stream, mailIndex );
        Serializer.SaveUInt( stream, newMailCount );
        Serializer.SaveUShort( stream, hp );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_UseHPInMailBoxToC_2.Load() - Invalid message identifier");
            }
        }
        // Fields are read in the order Save writes them; mailIndex and newMailCount are both uint,
        // so a swap here would pass unnoticed.
        errCode = Serializer.LoadInt(stream);
        mailIndex = Serializer.LoadUInt(stream);
        newMailCount = Serializer.LoadUInt(stream);
        hp = Serializer.LoadUShort(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Matches UseHPInMailBoxToS_2 field for field; only nMsgID differs. With the sub-message flag set,
/// the two payloads cannot be told apart.
/// </summary>
public sealed class XXP_LINEPANGPANG_GiveHPInMailBoxToS_2 : XDR.IMessage
{
    public const int nMsgID = 1165786;
    private bool bSubMessageFlag;
    public long userNo;
    public uint mailIndex;
    public long mailID;

    public XXP_LINEPANGPANG_GiveHPInMailBoxToS_2() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_GiveHPInMailBoxToS_2";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetLongLength(userNo);
        nBytes += Serializer.GetUIntLength(mailIndex);
        nBytes += Serializer.GetLongLength(mailID);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Writes userNo, mailIndex and mailID in the same order and with the same types as
        // UseHPInMailBoxToS_2.Save.
        Serializer.SaveLong( stream, userNo );
        Serializer.SaveUInt( stream, mailIndex );
        Serializer.SaveLong( stream, mailID );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_GiveHPInMailBoxToS_2.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        mailIndex = Serializer.LoadUInt(stream);
        mailID = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}

/// <summary>
/// Matches UseHPInMailBoxToC_2 field for field and in order; nMsgID is the only difference on the
/// wire.
/// </summary>
public sealed class XXP_LINEPANGPANG_GiveHPInMailBoxToC_2 : XDR.IMessage
{
    public const int nMsgID = 105788458;
    private bool bSubMessageFlag;
    public int errCode;
    public uint mailIndex;
    public uint newMailCount;
    public ushort hp;

    public XXP_LINEPANGPANG_GiveHPInMailBoxToC_2() 
    {
        bSubMessageFlag = false;
    }
    
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_GiveHPInMailBoxToC_2";
    }

    public override int GetLength()
    {
        int nBytes = 0;
        if (!bSubMessageFlag)
        {
            nBytes += Serializer.GetIntLength(nMsgID);
        }
        nBytes += Serializer.GetIntLength(errCode);
        nBytes += Serializer.GetUIntLength(mailIndex);
        nBytes += Serializer.GetUIntLength(newMailCount);
        nBytes += Serializer.GetUShortLength(hp);
        return nBytes;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt( stream, errCode );
        Serializer.SaveUInt( stream, mailIndex );
        Serializer.SaveUInt( stream, newMailCount );
        Serializer.SaveUShort( stream, hp );
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // As in every class here, the identifier check runs before any field is assigned. A
            // rejected frame leaves errCode, mailIndex, newMailCount and hp at their earlier
            // values.
            int nNetIndex = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nNetIndex != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_GiveHPInMailBoxToC_2.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        mailIndex = Serializer.LoadUInt(stream);
        newMailCount = Serializer.LoadUInt(stream);
        // hp is read last, so a stream cut short after newMailCount fails here with every earlier
        // field already overwritten.
        hp = Serializer.LoadUShort(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}
