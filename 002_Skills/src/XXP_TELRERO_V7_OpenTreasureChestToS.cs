    /*
     * Encodes a request to open a treasure chest and carries only a 64-bit user number. Without
     * the sub-message flag, the encoding is the big-endian message ID followed by userNo. With the
     * flag, it is userNo alone, and GetLength counts the same parts.
     */
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V7_OpenTreasureChestToS : IMessage {
        public const int nMsgID = 199454106;
        private bool bSubMessageFlag = false;
        /// <summary>
        /// The only payload field. It is written and read through Serializer's long helpers after
        /// the optional ID.
        /// </summary>
        public long userNo;
        public XXP_TELRERO_V7_OpenTreasureChestToS() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V7_OpenTreasureChestToS";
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
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // A different leading ID throws XDRException before userNo is read. By then the
                // stream has already consumed four bytes.
                if (nMsgID != XXP_TELRERO_V7_OpenTreasureChestToS.nMsgID) throw new XDRException("XXP_TELRERO_V7_OpenTreasureChestToS.Load() - Invalid message identifier");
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
