/// <summary>
/// Defines fourteen XDR.IMessage types that turn request and reply records into bytes and back,
/// each with its own fixed identifier in nMsgID. Every type follows the same sequence: GetLength
/// adds the size of an optional identifier header to the size of each field, Save writes that
/// header in network byte order and then each field through XDR.Translator.Serializer, and Load
/// reads the header, throws XDR.XDRException if it differs from nMsgID, then reads the fields back.
/// A private sub-message flag, false after construction, drops the header from all three methods,
/// so writer and reader must agree on it. The order of fields in these three methods is the wire
/// layout and must stay identical across them. GameItemShopToC is the only container, holding a
/// count-prefixed list of GameItemInfo records.
/// </summary>
public sealed class XXP_TELRERO_V6_GotchaCashBackSpinToS : XDR.IMessage {
    public const int nMsgID = 68361578;
    /// <summary>
    /// When true, GetLength, Save and Load all skip the identifier header together; only
    /// SetSubMessageFlag changes it after construction.
    /// </summary>
    private bool bSubMessageFlag;
    public long userNo;
    public XXP_TELRERO_V6_GotchaCashBackSpinToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V6_GotchaCashBackSpinToS";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            // Counted only when Save will also write the header, so the reported length matches
            // the bytes produced in both modes.
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            // HostToNetworkOrder reverses the bytes on a little-endian host, and BinaryWriter
            // writes little-endian, so the identifier lands on the stream most significant byte
            // first.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            // BinaryReader.ReadInt32 throws EndOfStreamException, not XDRException, when fewer
            // than four bytes remain.
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                // The four header bytes are already consumed when this throws, and userNo keeps
                // its previous value because it is read only after the check passes.
                throw new XDR.XDRException("XXP_TELRERO_V6_GotchaCashBackSpinToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    /// <summary>
    /// Takes effect on the next GetLength, Save or Load call; the sender's and receiver's settings
    /// must match, or the reader treats the first four payload bytes as an identifier or takes the
    /// identifier as payload.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V6_GotchaCashBackSpinToC : XDR.IMessage {
    public const int nMsgID = 51429050;
    private bool bSubMessageFlag;
    /// <summary>
    /// Comes first after the header and is the only signed field; the three uint fields after it
    /// cannot hold negative values.
    /// </summary>
    public int errCode;
    public uint resultCash;
    public uint cash;
    public uint remainSpinCount;
    public XXP_TELRERO_V6_GotchaCashBackSpinToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V6_GotchaCashBackSpinToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The order errCode, resultCash, cash, remainSpinCount here, in Save and in Load defines
        // the layout; changing it in one method alone shifts every later value on the reading
        // side.
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetUIntLength(resultCash);
        length += XDR.Translator.Serializer.GetUIntLength(cash);
        length += XDR.Translator.Serializer.GetUIntLength(remainSpinCount);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveUInt(stream, resultCash);
        XDR.Translator.Serializer.SaveUInt(stream, cash);
        XDR.Translator.Serializer.SaveUInt(stream, remainSpinCount);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V6_GotchaCashBackSpinToC.Load() - Invalid message identifier");
            }
        }
        // Fields are assigned one at a time, so an exception partway through leaves the earlier
        // fields updated and the later ones holding their old values.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        resultCash = XDR.Translator.Serializer.LoadUInt(stream);
        cash = XDR.Translator.Serializer.LoadUInt(stream);
        remainSpinCount = XDR.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V6_ReviewEventToC : XDR.IMessage {
    public const int nMsgID = 260706762;
    private bool bSubMessageFlag;
    /// <summary>
    /// The only payload field, so with the sub-message flag set the whole encoding is just this
    /// value.
    /// </summary>
    public uint rewardCash;
    public XXP_TELRERO_V6_ReviewEventToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V6_ReviewEventToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // With the flag clear the total is the header size plus the size of rewardCash; with the
        // flag set it is the size of rewardCash alone.
        length += XDR.Translator.Serializer.GetUIntLength(rewardCash);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveUInt(stream, rewardCash);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V6_ReviewEventToC.Load() - Invalid message identifier");
            }
        }
        // Nothing follows rewardCash, so any bytes left on the stream after it belong to whatever
        // the caller reads next.
        rewardCash = XDR.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V6_WriteReviewToS : XDR.IMessage {
    /// <summary>
    /// The payload layout, a single userNo, is the same as GotchaCashBackSpinToS and
    /// TreasureInfoToS, so only this identifier tells them apart; with the sub-message flag set
    /// their bytes cannot be distinguished.
    /// </summary>
    public const int nMsgID = 83935946;
    private bool bSubMessageFlag;
    public long userNo;
    public XXP_TELRERO_V6_WriteReviewToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V6_WriteReviewToS";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V6_WriteReviewToS.Load() - Invalid message identifier");
            }
        }
        // A stream that passes the identifier check but is shorter than a userNo makes this read
        // throw after the header has been consumed.
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V6_WriteReviewToC : XDR.IMessage {
    public const int nMsgID = 139872810;
    private bool bSubMessageFlag;
    /// <summary>
    /// The layout is errCode then cash, written by SaveInt and SaveUInt; reading them with other
    /// Load helpers would misread both values.
    /// </summary>
    public int errCode;
    public uint cash;
    public XXP_TELRERO_V6_WriteReviewToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V6_WriteReviewToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetUIntLength(cash);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveUInt(stream, cash);
    }
    /// <summary>
    /// Reads back exactly what Save wrote, header first when the flag is clear, then errCode and
    /// cash in that order.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V6_WriteReviewToC.Load() - Invalid message identifier");
            }
        }
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        cash = XDR.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V6_1_GameItemInfo : XDR.IMessage {
    /// <summary>
    /// This type has its own identifier even though it also travels inside GameItemShopToC; whether
    /// that identifier appears for each item depends on the flag each instance has at serialization
    /// time.
    /// </summary>
    public const int nMsgID = 149034794;
    private bool bSubMessageFlag;
    public long itemCode;
    /// <summary>
    /// itemType and lvLimit are single bytes, so each holds 0 to 255, and nothing in this class
    /// limits them further.
    /// </summary>
    public byte itemType;
    public byte lvLimit;
    public uint price;
    public bool onSale;
    public XXP_TELRERO_V6_1_GameItemInfo() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V6_1_GameItemInfo";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Sizes follow the Save order itemCode, itemType, lvLimit, price, onSale; adding a field
        // means adding it at the same position in GetLength, Save and Load.
        length += XDR.Translator.Serializer.GetLongLength(itemCode);
        length += XDR.Translator.Serializer.GetByteLength(itemType);
        length += XDR.Translator.Serializer.GetByteLength(lvLimit);
        length += XDR.Translator.Serializer.GetUIntLength(price);
        length += XDR.Translator.Serializer.GetBooleanLength(onSale);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, itemCode);
        XDR.Translator.Serializer.SaveByte(stream, itemType);
        XDR.Translator.Serializer.SaveByte(stream, lvLimit);
        XDR.Translator.Serializer.SaveUInt(stream, price);
        XDR.Translator.Serializer.SaveBoolean(stream, onSale);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V6_1_GameItemInfo.Load() - Invalid message identifier");
            }
        }
        // Assigned in the same order Save writes them; a failed read part of the way through
        // leaves the later fields holding old values.
        itemCode = XDR.Translator.Serializer.LoadLong(stream);
        itemType = XDR.Translator.Serializer.LoadByte(stream);
        lvLimit = XDR.Translator.Serializer.LoadByte(stream);
        price = XDR.Translator.Serializer.LoadUInt(stream);
        onSale = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V6_1_GameItemShopToC : XDR.IMessage {
    public const int nMsgID = 29382138;
    private bool bSubMessageFlag;
    /// <summary>
    /// Initialised inline, so it is not null after construction; Load clears and refills this same
    /// instance instead of replacing it, so any reference to the list held elsewhere sees the
    /// reloaded items.
    /// </summary>
    public System.Collections.Generic.List<XXP_TELRERO_V6_1_GameItemInfo> saleGameItemList = new System.Collections.Generic.List<XXP_TELRERO_V6_1_GameItemInfo>();
    public XXP_TELRERO_V6_1_GameItemShopToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V6_1_GameItemShopToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Accounts for the item count that Save writes with BinaryWriter.Write(int), which always
        // takes four bytes whatever the value.
        length += 4;
        XDR.IMessage item;
        // An explicit List enumerator; adding or removing items while this loop runs makes
        // MoveNext throw InvalidOperationException.
        System.Collections.Generic.List<XXP_TELRERO_V6_1_GameItemInfo>.Enumerator enumerator = saleGameItemList.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                item = enumerator.Current;
                // Example: with three items the result is the header size plus 4 plus the three
                // GetMessageLength results; with an empty list it is the header size plus 4.
                length += XDR.Translator.Serializer.GetMessageLength(item);
            }
        } finally {
            ((System.IDisposable)enumerator).Dispose();
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count goes first in network byte order, for example 3 is written as bytes 00 00 00
        // 03, so Load knows how many item records follow.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(saleGameItemList.Count));
        XDR.IMessage item;
        System.Collections.Generic.List<XXP_TELRERO_V6_1_GameItemInfo>.Enumerator enumerator = saleGameItemList.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                item = enumerator.Current;
                // Items go through SaveMessage rather than item.Save, so the bytes for each item
                // are whatever that helper emits, and Load must read them back with the matching
                // LoadMessage.
                XDR.Translator.Serializer.SaveMessage(stream, item);
            }
        } finally {
            ((System.IDisposable)enumerator).Dispose();
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V6_1_GameItemShopToC.Load() - Invalid message identifier");
            }
        }
        // Cleared before reading so that loading into a reused instance does not keep items from
        // an earlier Load.
        saleGameItemList.Clear();
        // A count of zero, or a negative count from a malformed stream, skips the loop and leaves
        // the list empty; a large count keeps reading items until LoadMessage fails or the stream
        // ends.
        for (int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), i = 0; i < count; i++) {
            // A new instance for each entry, so no two list elements share an object; each one
            // starts with its sub-message flag false from its constructor.
            XXP_TELRERO_V6_1_GameItemInfo item = new XXP_TELRERO_V6_1_GameItemInfo();
            // If this throws, the items added so far stay in the list and the rest of the record
            // is not read.
            XDR.Translator.Serializer.LoadMessage(stream, (XDR.IMessage)item);
            saleGameItemList.Add(item);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V7_RareItemInfo : XDR.IMessage {
    /// <summary>
    /// The identifier differs from GameItemInfo's, so a RareItemInfo record cannot be loaded as a
    /// GameItemInfo while the header is present.
    /// </summary>
    public const int nMsgID = 23172714;
    private bool bSubMessageFlag;
    public long itemCode;
    public byte itemType;
    /// <summary>
    /// Unlike GameItemInfo there is no lvLimit byte, so price sits directly after itemType and the
    /// two item layouts are not interchangeable.
    /// </summary>
    public uint price;
    public bool onSale;
    public bool isLimited;
    /// <summary>
    /// The start and end values are four separate bytes, each 0 to 255, with no year; this class
    /// passes them through without checking that they form calendar dates.
    /// </summary>
    public byte startMonth;
    public byte startDay;
    public byte endMonth;
    public byte endDay;
    public XXP_TELRERO_V7_RareItemInfo() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V7_RareItemInfo";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Sizes follow the Save order: itemCode, itemType, price, the two booleans, then
        // startMonth, startDay, endMonth, endDay.
        length += XDR.Translator.Serializer.GetLongLength(itemCode);
        length += XDR.Translator.Serializer.GetByteLength(itemType);
        length += XDR.Translator.Serializer.GetUIntLength(price);
        length += XDR.Translator.Serializer.GetBooleanLength(onSale);
        length += XDR.Translator.Serializer.GetBooleanLength(isLimited);
        length += XDR.Translator.Serializer.GetByteLength(startMonth);
        length += XDR.Translator.Serializer.GetByteLength(startDay);
        length += XDR.Translator.Serializer.GetByteLength(endMonth);
        length += XDR.Translator.Serializer.GetByteLength(endDay);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, itemCode);
        XDR.Translator.Serializer.SaveByte(stream, itemType);
        XDR.Translator.Serializer.SaveUInt(stream, price);
        XDR.Translator.Serializer.SaveBoolean(stream, onSale);
        // isLimited is written after onSale; swapping the two calls here or in Load would swap the
        // two flags on the reading side.
        XDR.Translator.Serializer.SaveBoolean(stream, isLimited);
        XDR.Translator.Serializer.SaveByte(stream, startMonth);
        XDR.Translator.Serializer.SaveByte(stream, startDay);
        XDR.Translator.Serializer.SaveByte(stream, endMonth);
        XDR.Translator.Serializer.SaveByte(stream, endDay);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V7_RareItemInfo.Load() - Invalid message identifier");
            }
        }
        // Reads in the same nine-field order as Save, so a stream written with a different field
        // order loads without error but with values in the wrong fields.
        itemCode = XDR.Translator.Serializer.LoadLong(stream);
        itemType = XDR.Translator.Serializer.LoadByte(stream);
        price = XDR.Translator.Serializer.LoadUInt(stream);
        onSale = XDR.Translator.Serializer.LoadBoolean(stream);
        isLimited = XDR.Translator.Serializer.LoadBoolean(stream);
        startMonth = XDR.Translator.Serializer.LoadByte(stream);
        startDay = XDR.Translator.Serializer.LoadByte(stream);
        endMonth = XDR.Translator.Serializer.LoadByte(stream);
        endDay = XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V7_TreasureInfoToS : XDR.IMessage {
    public const int nMsgID = 186120778;
    private bool bSubMessageFlag;
    /// <summary>
    /// The only payload field; the encoding matches the other single-userNo requests apart from the
    /// identifier.
    /// </summary>
    public long userNo;
    public XXP_TELRERO_V7_TreasureInfoToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V7_TreasureInfoToS";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V7_TreasureInfoToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V7_TreasureInfoToC : XDR.IMessage {
    public const int nMsgID = 135031354;
    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// chestCount and keyCount are single bytes, so each can hold only 0 to 255.
    /// </summary>
    public byte chestCount;
    public byte keyCount;
    public XXP_TELRERO_V7_TreasureInfoToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V7_TreasureInfoToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The layout is errCode, then chestCount, then keyCount, in all three methods.
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetByteLength(chestCount);
        length += XDR.Translator.Serializer.GetByteLength(keyCount);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveByte(stream, chestCount);
        XDR.Translator.Serializer.SaveByte(stream, keyCount);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V7_TreasureInfoToC.Load() - Invalid message identifier");
            }
        }
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        chestCount = XDR.Translator.Serializer.LoadByte(stream);
        keyCount = XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V7_EquipFrameToS : XDR.IMessage {
    public const int nMsgID = 256817130;
    private bool bSubMessageFlag;
    public long userNo;
    /// <summary>
    /// A single byte after userNo, so frame indexes range from 0 to 255.
    /// </summary>
    public byte frameIndex;
    public XXP_TELRERO_V7_EquipFrameToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V7_EquipFrameToS";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        length += XDR.Translator.Serializer.GetByteLength(frameIndex);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        // frameIndex is written after userNo; Load reads them in the same order.
        XDR.Translator.Serializer.SaveByte(stream, frameIndex);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V7_EquipFrameToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
        frameIndex = XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V7_EquipFrameToC : XDR.IMessage {
    public const int nMsgID = 3210762;
    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// A single byte like frameIndex in the request, so the reply can carry any value from 0 to
    /// 255.
    /// </summary>
    public byte equipFrameIndex;
    public XXP_TELRERO_V7_EquipFrameToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V7_EquipFrameToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        // With the flag clear the total is the header, errCode and one byte for equipFrameIndex;
        // with the flag set the header part is left out.
        length += XDR.Translator.Serializer.GetByteLength(equipFrameIndex);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveByte(stream, equipFrameIndex);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V7_EquipFrameToC.Load() - Invalid message identifier");
            }
        }
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        equipFrameIndex = XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V7_1_UseHPnCashInMailBoxToS : XDR.IMessage {
    public const int nMsgID = 132420922;
    private bool bSubMessageFlag;
    public long userNo;
    /// <summary>
    /// mailIndex and mailID are separate fields of different types, uint and long, and both are
    /// sent.
    /// </summary>
    public uint mailIndex;
    public long mailID;
    public XXP_TELRERO_V7_1_UseHPnCashInMailBoxToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V7_1_UseHPnCashInMailBoxToS";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        length += XDR.Translator.Serializer.GetUIntLength(mailIndex);
        length += XDR.Translator.Serializer.GetLongLength(mailID);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The write order is userNo, mailIndex, mailID, alternating between long and uint helpers;
        // Load must use the same helpers in the same order.
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
        XDR.Translator.Serializer.SaveLong(stream, mailID);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V7_1_UseHPnCashInMailBoxToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
        mailIndex = XDR.Translator.Serializer.LoadUInt(stream);
        // mailID is the last field read, so a stream cut short in its final bytes throws only
        // here, after userNo and mailIndex have already been updated.
        mailID = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
public sealed class XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC : XDR.IMessage {
    public const int nMsgID = 247751690;
    private bool bSubMessageFlag;
    public int errCode;
    public uint mailIndex;
    public uint newMailCount;
    /// <summary>
    /// hp is a ushort, holding 0 to 65535, and is the only 16-bit field in these messages.
    /// </summary>
    public ushort hp;
    public uint cash;
    public XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetUIntLength(mailIndex);
        length += XDR.Translator.Serializer.GetUIntLength(newMailCount);
        // Sizes follow errCode, mailIndex, newMailCount, hp, cash, the same order as Save and
        // Load.
        length += XDR.Translator.Serializer.GetUShortLength(hp);
        length += XDR.Translator.Serializer.GetUIntLength(cash);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
        XDR.Translator.Serializer.SaveUInt(stream, newMailCount);
        // Written with SaveUShort, so Load has to use LoadUShort at this position to stay aligned
        // with the cash value that follows.
        XDR.Translator.Serializer.SaveUShort(stream, hp);
        XDR.Translator.Serializer.SaveUInt(stream, cash);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V7_1_UseHPnCashInMailBoxToC.Load() - Invalid message identifier");
            }
        }
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        mailIndex = XDR.Translator.Serializer.LoadUInt(stream);
        newMailCount = XDR.Translator.Serializer.LoadUInt(stream);
        hp = XDR.Translator.Serializer.LoadUShort(stream);
        // cash is read last; an exception here leaves errCode, mailIndex, newMailCount and hp
        // already holding the new values.
        cash = XDR.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
