    /*
     * Encodes the pet main screen request and carries only a 64-bit user number. Unless the
     * sub-message flag is set, the big-endian message ID is written first and checked on Load.
     * GetLength adds the ID length under the same condition, so it matches what Save writes.
     */
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V9_3_PetMainToS : IMessage {
        public const int nMsgID = 188367114;
        /// <summary>
        /// Toggled by SetSubMessageFlag. Both ends must agree on it, or the reader takes the first
        /// four bytes as the wrong field.
        /// </summary>
        private bool bSubMessageFlag = false;
        public long userNo;
        public XXP_TELRERO_V9_3_PetMainToS() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V9_3_PetMainToS";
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
                // Throws XDRException when the ID differs, before userNo is read.
                if (nMsgID != XXP_TELRERO_V9_3_PetMainToS.nMsgID) throw new XDRException("XXP_TELRERO_V9_3_PetMainToS.Load() - Invalid message identifier");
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
