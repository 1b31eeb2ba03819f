    /*
     * Carries a daily bonus status reply as a flat binary record: an error code, remaining free
     * seconds, a price, a level limit byte and an on-sale flag. GetLength, Save and Load walk the
     * same five fields in the same order, so adding or reordering a field means changing all three
     * together. Unless the sub-message flag is set, the record starts with the 32-bit message ID
     * in network byte order, and Load rejects any other ID.
     */
    using System;
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V6_1_DailyBonusInfoToC : IMessage {
        public const int nMsgID = 222967690;
        /// <summary>
        /// When true, the instance is encoded inside another message, and the leading message ID is
        /// neither counted, written nor expected.
        /// </summary>
        private bool bSubMessageFlag = false;
        public int errCode;
        public uint remainFreeSec;
        public uint price;
        public Byte limitLV;
        public bool onSale;
        public XXP_TELRERO_V6_1_DailyBonusInfoToC() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V6_1_DailyBonusInfoToC";
        }
        public override int GetLength() {
            int nLength = 0;
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(errCode);
            nLength += Serializer.GetUIntLength(remainFreeSec);
            nLength += Serializer.GetUIntLength(price);
            nLength += Serializer.GetByteLength(limitLV);
            nLength += Serializer.GetBooleanLength(onSale);
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                // IPAddress.HostToNetworkOrder makes the ID big-endian, and Load reverses it with
                // NetworkToHostOrder, so the two calls must stay paired.
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream,errCode);
            Serializer.SaveUInt(stream,remainFreeSec);
            Serializer.SaveUInt(stream,price);
            Serializer.SaveByte(stream,limitLV);
            Serializer.SaveBoolean(stream,onSale);
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                // The local nMsgID shadows the constant, which is why the comparison names the
                // class. A mismatch throws before any field is read, so the fields keep their
                // earlier values.
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgID != XXP_TELRERO_V6_1_DailyBonusInfoToC.nMsgID) throw new XDRException("XXP_TELRERO_V6_1_DailyBonusInfoToC.Load() - Invalid message identifier");
            }
            errCode = Serializer.LoadInt(stream);
            remainFreeSec = Serializer.LoadUInt(stream);
            price = Serializer.LoadUInt(stream);
            limitLV = Serializer.LoadByte(stream);
            onSale = Serializer.LoadBoolean(stream);
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
