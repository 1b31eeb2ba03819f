    /*
     * Encodes a player's status as eleven scalar fields: level, experience rate, cash, hp,
     * remaining seconds, new mail count, play count, best score, treasure chest and key counts,
     * and coin. XXP_TELRERO_V9_MainUIToC carries it as a nested field, and it can also be encoded
     * on its own with a leading message ID when the sub-message flag is false. GetLength, Save and
     * Load visit the fields in the same order; the wire has no tags, so that order is the format.
     */
    using System;
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V9_MyInfo : IMessage {
        public const int nMsgID = 246368058;
        /// <summary>
        /// Defaults to false, which includes the message ID. Writer and reader must agree on this
        /// flag, or the first four bytes are taken as lv and the fields after it.
        /// </summary>
        private bool bSubMessageFlag = false;
        public Byte lv;
        public Byte expRate;
        public uint cash;
        /// <summary>
        /// hp and remainSec are ushort, 0 to 65535, unlike the uint counters around them.
        /// </summary>
        public ushort hp;
        public ushort remainSec;
        public Byte newMailCount;
        public uint playCount;
        public uint bestScore;
        public Byte treasureChestCount;
        public Byte treasureKeyCount;
        public uint coin;
        public XXP_TELRERO_V9_MyInfo() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V9_MyInfo";
        }
        /// <summary>
        /// Sums the Serializer length of each field in Save order, plus the ID length when not
        /// nested. Changing a field's type here must be matched in Save and Load.
        /// </summary>
        public override int GetLength() {
            int nLength = 0;
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetByteLength(lv);
            nLength += Serializer.GetByteLength(expRate);
            nLength += Serializer.GetUIntLength(cash);
            nLength += Serializer.GetUShortLength(hp);
            nLength += Serializer.GetUShortLength(remainSec);
            nLength += Serializer.GetByteLength(newMailCount);
            nLength += Serializer.GetUIntLength(playCount);
            nLength += Serializer.GetUIntLength(bestScore);
            nLength += Serializer.GetByteLength(treasureChestCount);
            nLength += Serializer.GetByteLength(treasureKeyCount);
            nLength += Serializer.GetUIntLength(coin);
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveByte(stream,lv);
            Serializer.SaveByte(stream,expRate);
            Serializer.SaveUInt(stream,cash);
            Serializer.SaveUShort(stream,hp);
            Serializer.SaveUShort(stream,remainSec);
            Serializer.SaveByte(stream,newMailCount);
            Serializer.SaveUInt(stream,playCount);
            Serializer.SaveUInt(stream,bestScore);
            Serializer.SaveByte(stream,treasureChestCount);
            Serializer.SaveByte(stream,treasureKeyCount);
            Serializer.SaveUInt(stream,coin);
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // Throws XDRException on a wrong ID, before lv or any later field is assigned.
                if (nMsgID != XXP_TELRERO_V9_MyInfo.nMsgID) throw new XDRException("XXP_TELRERO_V9_MyInfo.Load() - Invalid message identifier");
            }
            lv = Serializer.LoadByte(stream);
            expRate = Serializer.LoadByte(stream);
            cash = Serializer.LoadUInt(stream);
            hp = Serializer.LoadUShort(stream);
            remainSec = Serializer.LoadUShort(stream);
            newMailCount = Serializer.LoadByte(stream);
            playCount = Serializer.LoadUInt(stream);
            bestScore = Serializer.LoadUInt(stream);
            treasureChestCount = Serializer.LoadByte(stream);
            treasureKeyCount = Serializer.LoadByte(stream);
            coin = Serializer.LoadUInt(stream);
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
