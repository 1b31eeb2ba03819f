    /*
     * Encodes a daily mission reply: an error code, a day-of-week byte, remaining seconds and a
     * nested mission record. GetLength, Save and Load list the fields in one fixed order, and the
     * nested record is sized, written and read last through the Serializer message helpers. The
     * leading message ID is present only while the sub-message flag is false.
     */
    using System;
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V6_DailyMissionToC : IMessage {
        public const int nMsgID = 22444218;
        private bool bSubMessageFlag = false;
        public int errCode;
        public Byte todayOfWeek;
        public uint remainSec;
        /// <summary>
        /// Created when the object is built, so Save and Load always have an instance to work with.
        /// Load never reassigns this field; it passes the existing object to
        /// Serializer.LoadMessage.
        /// </summary>
        public XXP_LINEPANGPANG_V6_DailyMission dailyMission = new XXP_LINEPANGPANG_V6_DailyMission();
        public XXP_TELRERO_V6_DailyMissionToC() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V6_DailyMissionToC";
        }
        public override int GetLength() {
            int nLength = 0;
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(errCode);
            nLength += Serializer.GetByteLength(todayOfWeek);
            nLength += Serializer.GetUIntLength(remainSec);
            nLength += Serializer.GetMessageLength(dailyMission);
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream,errCode);
            Serializer.SaveByte(stream,todayOfWeek);
            Serializer.SaveUInt(stream,remainSec);
            Serializer.SaveMessage(stream,dailyMission);
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // A wrong leading ID throws XDRException before errCode or any later field is
                // read.
                if (nMsgID != XXP_TELRERO_V6_DailyMissionToC.nMsgID) throw new XDRException("XXP_TELRERO_V6_DailyMissionToC.Load() - Invalid message identifier");
            }
            errCode = Serializer.LoadInt(stream);
            todayOfWeek = Serializer.LoadByte(stream);
            remainSec = Serializer.LoadUInt(stream);
            // Must stay last to match Save, because the nested record follows remainSec on the
            // wire and nothing marks where it begins.
            Serializer.LoadMessage(stream,dailyMission);
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
