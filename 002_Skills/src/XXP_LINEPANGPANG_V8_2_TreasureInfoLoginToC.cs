/*
 * Serializes a message with two Byte fields, chestCount then keyCount. When the sub-message flag
 * is false, the stream holds the 4-byte big-endian identifier followed by the two fields. Load
 * throws XDRException if that identifier differs from nMsgID.
 */
using System;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC : IMessage
{
    public const Int32 nMsgID = 47416730;
    private Boolean bSubMessageFlag;

    public Byte chestCount;
    public Byte keyCount;

    public XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // The order chestCount then keyCount is fixed in all three methods. Because both are
        // Bytes, swapping it in only one method would silently exchange the values rather than
        // fail.
        nLength += Serializer.GetByteLength(chestCount);
        nLength += Serializer.GetByteLength(keyCount);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveByte(stream, chestCount);
        Serializer.SaveByte(stream, keyCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            // Read big-endian and converted back, reversing Save's HostToNetworkOrder.
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_2_TreasureInfoLoginToC.Load() - Invalid message identifier");
            }
        }

        // Each count ranges from 0 to 255, as it is a Byte.
        chestCount = Serializer.LoadByte(stream);
        keyCount = Serializer.LoadByte(stream);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
