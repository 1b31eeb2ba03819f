    /*
     * Encodes a daily bonus info request that holds only a 64-bit user number. With the
     * sub-message flag clear, the output is the big-endian message ID followed by userNo. With it
     * set, the output is userNo alone. GetLength, Save and Load must agree on that layout.
     */
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V6_1_DailyBonusInfoToS : IMessage {
        public const int nMsgID = 14543914;
        private bool bSubMessageFlag = false;
        public long userNo;
        public XXP_TELRERO_V6_1_DailyBonusInfoToS() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V6_1_DailyBonusInfoToS";
        }
        public override int GetLength() {
            int nLength = 0;
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetLongLength(userNo);
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveLong(stream,userNo);
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                // Reads four bytes and converts them from network order. Any ID other than this
                // class's constant throws XDRException, and userNo keeps its earlier value.
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgID != XXP_TELRERO_V6_1_DailyBonusInfoToS.nMsgID) throw new XDRException("XXP_TELRERO_V6_1_DailyBonusInfoToS.Load() - Invalid message identifier");
            }
            userNo = Serializer.LoadLong(stream);
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
