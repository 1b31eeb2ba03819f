    /*
     * Encodes the main UI reply, which holds nothing but a nested MyInfo record after the optional
     * message ID. GetLength, Save and Load each hand that record to Serializer's message helpers,
     * so this reply's wire layout after the ID is that of XXP_TELRERO_V9_MyInfo.
     */
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V9_MainUIToC : IMessage {
        public const int nMsgID = 13367514;
        private bool bSubMessageFlag = false;
        /// <summary>
        /// Created when the object is built and never reassigned by Load, which passes this
        /// instance to Serializer.LoadMessage.
        /// </summary>
        public XXP_TELRERO_V9_MyInfo myInfo = new XXP_TELRERO_V9_MyInfo();
        public XXP_TELRERO_V9_MainUIToC() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V9_MainUIToC";
        }
        public override int GetLength() {
            int nLength = 0;
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetMessageLength(myInfo);
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveMessage(stream,myInfo);
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // A mismatched ID throws XDRException before the nested record is read.
                if (nMsgID != XXP_TELRERO_V9_MainUIToC.nMsgID) throw new XDRException("XXP_TELRERO_V9_MainUIToC.Load() - Invalid message identifier");
            }
            Serializer.LoadMessage(stream,myInfo);
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
