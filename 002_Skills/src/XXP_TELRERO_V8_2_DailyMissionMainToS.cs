    /*
     * Encodes the main daily mission request and carries only a 64-bit user number. With the
     * sub-message flag clear, the big-endian message ID comes first; with it set, only userNo is
     * written. GetLength, Save and Load follow the same rule.
     */
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V8_2_DailyMissionMainToS : IMessage {
        public const int nMsgID = 15977658;
        /// <summary>
        /// Changed only through SetSubMessageFlag. It switches GetLength, Save and Load together,
        /// so the writer and the reader must use the same setting.
        /// </summary>
        private bool bSubMessageFlag = false;
        public long userNo;
        public XXP_TELRERO_V8_2_DailyMissionMainToS() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V8_2_DailyMissionMainToS";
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
                // A mismatched ID throws XDRException, and userNo is left as it was before the
                // call.
                if (nMsgID != XXP_TELRERO_V8_2_DailyMissionMainToS.nMsgID) throw new XDRException("XXP_TELRERO_V8_2_DailyMissionMainToS.Load() - Invalid message identifier");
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
