    /*
     * Encodes the reply to opening a treasure chest: an error code, chest and key counts, a result
     * code, cash, and two variable-length inventories. The scalars come first in a fixed order.
     * Each list is then written as a 32-bit big-endian element count followed by its elements.
     * GetLength mirrors Save by adding sizeof(int) for each count prefix plus each element's
     * length, and Load reads the counts back to learn how many elements follow.
     */
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V7_OpenTreasureChestToC : IMessage {
        public const int nMsgID = 141973834;
        private bool bSubMessageFlag = false;
        public int errCode;
        public Byte chestCount;
        public Byte keyCount;
        public int result;
        public uint cash;
        public List<ushort> itemInventory = new List<ushort>();
        public List<sbyte> frameInventory = new List<sbyte>();
        public XXP_TELRERO_V7_OpenTreasureChestToC() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V7_OpenTreasureChestToC";
        }
        public override int GetLength() {
            int nLength = 0;
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(errCode);
            nLength += Serializer.GetByteLength(chestCount);
            nLength += Serializer.GetByteLength(keyCount);
            nLength += Serializer.GetIntLength(result);
            nLength += Serializer.GetUIntLength(cash);
            // Four bytes for the itemInventory count prefix. With 3 items, this step adds 4, and
            // the loop then adds three ushort lengths from Serializer.
            nLength += sizeof(int);
            foreach (var s in itemInventory) {
                nLength += Serializer.GetUShortLength(s);
            }
            nLength += sizeof(int);
            foreach (var s in frameInventory) {
                nLength += Serializer.GetSByteLength(s);
            }
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream,errCode);
            Serializer.SaveByte(stream,chestCount);
            Serializer.SaveByte(stream,keyCount);
            Serializer.SaveInt(stream,result);
            Serializer.SaveUInt(stream,cash);
            // The count is written with IPAddress.HostToNetworkOrder directly instead of through
            // Serializer, so Load must read it with ReadInt32 and NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(itemInventory.Count));
            foreach (var s in itemInventory) {
                Serializer.SaveUShort(stream,s);
            }
            stream.Write(IPAddress.HostToNetworkOrder(frameInventory.Count));
            foreach (var s in frameInventory) {
                Serializer.SaveSByte(stream,s);
            }
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgID != XXP_TELRERO_V7_OpenTreasureChestToC.nMsgID) throw new XDRException("XXP_TELRERO_V7_OpenTreasureChestToC.Load() - Invalid message identifier");
            }
            errCode = Serializer.LoadInt(stream);
            chestCount = Serializer.LoadByte(stream);
            keyCount = Serializer.LoadByte(stream);
            result = Serializer.LoadInt(stream);
            cash = Serializer.LoadUInt(stream);
            // Clearing first lets one instance be reused across several Load calls without mixing
            // in elements from an earlier message.
            itemInventory.Clear();
            // If the count is zero or negative, the loop runs no times and the list stays empty.
            // Reading then continues with the frame list's four-byte prefix.
            int itemInventory_count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (int i = 0; i < itemInventory_count; ++i) {
                var _itemInventory = Serializer.LoadUShort(stream);
                itemInventory.Add(_itemInventory);
            }
            frameInventory.Clear();
            // Read only after every item element, so a wrong item count shifts this prefix and
            // every value after it.
            int frameInventory_count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (int i = 0; i < frameInventory_count; ++i) {
                var _frameInventory = Serializer.LoadSByte(stream);
                frameInventory.Add(_frameInventory);
            }
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
