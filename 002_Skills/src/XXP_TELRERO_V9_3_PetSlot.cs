    /*
     * Encodes one pet slot as two Byte values, id and grade, followed by three flags. It
     * implements IMessage and has its own ID, so it can stand alone, or be embedded with the
     * sub-message flag set so the leading ID is left out. GetLength, Save and Load keep the fields
     * in one order: id, grade, isOwned, isLimited, onSale.
     */
    using System;
    using System.IO;
    using System.Net;
    using XDR;
    using XDR.Translator;
    #pragma warning disable 1591
    public sealed class XXP_TELRERO_V9_3_PetSlot : IMessage {
        public const int nMsgID = 113036890;
        /// <summary>
        /// When set, Save writes no message ID, Load expects none, and GetLength leaves it out.
        /// Both sides must use the same setting, or the first four bytes are misread.
        /// </summary>
        private bool bSubMessageFlag = false;
        public Byte id;
        public Byte grade;
        public bool isOwned;
        public bool isLimited;
        public bool onSale;
        public XXP_TELRERO_V9_3_PetSlot() {
        }
        public override int GetID() {
            return nMsgID;
        }
        public override string GetName() {
            return "XXP_TELRERO_V9_3_PetSlot";
        }
        public override int GetLength() {
            int nLength = 0;
            if (false == bSubMessageFlag) {
                nLength += Serializer.GetIntLength(nMsgID);
            }
            nLength += Serializer.GetByteLength(id);
            nLength += Serializer.GetByteLength(grade);
            nLength += Serializer.GetBooleanLength(isOwned);
            nLength += Serializer.GetBooleanLength(isLimited);
            nLength += Serializer.GetBooleanLength(onSale);
            return nLength;
        }
        public override void Save(BinaryWriter stream) {
            if (false == bSubMessageFlag) {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveByte(stream,id);
            Serializer.SaveByte(stream,grade);
            Serializer.SaveBoolean(stream,isOwned);
            Serializer.SaveBoolean(stream,isLimited);
            Serializer.SaveBoolean(stream,onSale);
        }
        public override void Load(BinaryReader stream) {
            if (false == bSubMessageFlag) {
                int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // Any other leading ID throws. A slot encoded as a sub-message therefore cannot be
                // read by an instance whose flag is still false.
                if (nMsgID != XXP_TELRERO_V9_3_PetSlot.nMsgID) throw new XDRException("XXP_TELRERO_V9_3_PetSlot.Load() - Invalid message identifier");
            }
            id = Serializer.LoadByte(stream);
            grade = Serializer.LoadByte(stream);
            isOwned = Serializer.LoadBoolean(stream);
            isLimited = Serializer.LoadBoolean(stream);
            // The last flag read. No terminator follows, so the caller's stream position after
            // Load marks the end of the slot.
            onSale = Serializer.LoadBoolean(stream);
        }
        public override void SetSubMessageFlag(bool bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }
        public override bool GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    }
