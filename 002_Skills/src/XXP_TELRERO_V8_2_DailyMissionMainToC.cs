    /*
     * Encodes the main daily mission screen reply: an error code, start and end month and day, the
     * day of week, remaining seconds, two fixed-size arrays and a nested mission record.
     * GetLength, Save and Load handle the fields in the same order. The arrays are passed whole to
     * Serializer's array overloads, and the nested record comes last. The leading message ID is
     * included only while the sub-message flag is false.
     */
    using System;
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V8_2_DailyMissionMainToC : IMessage {
        public const int nMsgID = 66986714;
        private bool bSubMessageFlag = false;
        public int errCode;
        /// <summary>
        /// startMonth/startDay and endMonth/endDay are separate bytes. No year is carried, and Load
        /// does no range checks on them.
        /// </summary>
        public Byte startMonth;
        public Byte startDay;
        public Byte endMonth;
        public Byte endDay;
        public Byte todayOfWeek;
        public uint remainSec;
        /// <summary>
        /// Allocated with 8 elements. Load never reassigns this field; it passes the existing array
        /// to Serializer.LoadBoolean.
        /// </summary>
        public bool[] isCompleted = new bool[8];
        /// <summary>
        /// Allocated with 3 elements and, like isCompleted, handed to Serializer by Load instead of
        /// being reassigned.
        /// </summary>
        public Byte[] bonusCashCount = new Byte[3];
        public XXP_LINEPANGPANG_V6_DailyMission todayMission = new XXP_LINEPANGPANG_V6_DailyMission();
        public XXP_TELRERO_V8_2_DailyMissionMainToC() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V8_2_DailyMissionMainToC";
        }
        public override int GetLength() {
            int nLength = 0;
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetIntLength(errCode);
            nLength += Serializer.GetByteLength(startMonth);
            nLength += Serializer.GetByteLength(startDay);
            nLength += Serializer.GetByteLength(endMonth);
            nLength += Serializer.GetByteLength(endDay);
            nLength += Serializer.GetByteLength(todayOfWeek);
            nLength += Serializer.GetUIntLength(remainSec);
            nLength += Serializer.GetBooleanLength(isCompleted);
            nLength += Serializer.GetByteLength(bonusCashCount);
            nLength += Serializer.GetMessageLength(todayMission);
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream,errCode);
            Serializer.SaveByte(stream,startMonth);
            Serializer.SaveByte(stream,startDay);
            Serializer.SaveByte(stream,endMonth);
            Serializer.SaveByte(stream,endDay);
            Serializer.SaveByte(stream,todayOfWeek);
            Serializer.SaveUInt(stream,remainSec);
            Serializer.SaveBoolean(stream,isCompleted);
            Serializer.SaveByte(stream,bonusCashCount);
            Serializer.SaveMessage(stream,todayMission);
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // Any other leading ID throws XDRException before errCode is read.
                if (nMsgID != XXP_TELRERO_V8_2_DailyMissionMainToC.nMsgID) throw new XDRException("XXP_TELRERO_V8_2_DailyMissionMainToC.Load() - Invalid message identifier");
            }
            errCode = Serializer.LoadInt(stream);
            startMonth = Serializer.LoadByte(stream);
            startDay = Serializer.LoadByte(stream);
            endMonth = Serializer.LoadByte(stream);
            endDay = Serializer.LoadByte(stream);
            todayOfWeek = Serializer.LoadByte(stream);
            remainSec = Serializer.LoadUInt(stream);
            // Unlike the scalar loads, these calls return nothing to assign; they take the target
            // array as an argument.
            Serializer.LoadBoolean(stream,isCompleted);
            Serializer.LoadByte(stream,bonusCashCount);
            // Read last because Save writes the nested record after both arrays.
            Serializer.LoadMessage(stream,todayMission);
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
