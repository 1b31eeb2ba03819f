    /*
     * Encodes a reply holding two Byte values, max2Star and max3Star, after an optional big-endian
     * message ID. GetLength, Save and Load treat them in that order, and Load throws XDRException
     * if the ID it reads is not this class's constant.
     */
    using System;
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V9_MaxStarToC : IMessage {
        public const int nMsgID = 221265914;
        /// <summary>
        /// When true, the ID is left out of the length, the output and the input, so the payload
        /// starts directly with max2Star.
        /// </summary>
        private bool bSubMessageFlag = false;
        public Byte max2Star;
        public Byte max3Star;
        public XXP_TELRERO_V9_MaxStarToC() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V9_MaxStarToC";
        }
        public override int GetLength() {
            int nLength = 0;
            // The ID's length is counted only when the message is not nested, matching Save and
            // Load.
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetByteLength(max2Star);
            nLength += Serializer.GetByteLength(max3Star);
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveByte(stream,max2Star);
            Serializer.SaveByte(stream,max3Star);
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgID != XXP_TELRERO_V9_MaxStarToC.nMsgID) throw new XDRException("XXP_TELRERO_V9_MaxStarToC.Load() - Invalid message identifier");
            }
            // Order matters: the wire carries no field names, so swapping these two reads would
            // silently exchange the values.
            max2Star = Serializer.LoadByte(stream);
            max3Star = Serializer.LoadByte(stream);
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
