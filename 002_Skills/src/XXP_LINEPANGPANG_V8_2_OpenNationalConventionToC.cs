/*
 * Serializes a message holding one UTF-8 string named url. The string is preceded by the 4-byte
 * big-endian identifier unless the sub-message flag is set. Load throws XDRException when the
 * identifier read from the stream is not nMsgID.
 */
using System;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_2_OpenNationalConventionToC : IMessage
{
    public const Int32 nMsgID = 230736714;
    private Boolean bSubMessageFlag;

    public String url;

    public XXP_LINEPANGPANG_V8_2_OpenNationalConventionToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_2_OpenNationalConventionToC";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // The length comes from the serializer using the same "utf-8" encoding name that Save and
        // Load pass, so all three must agree on the encoding.
        nLength += Serializer.GetStringLength(url, "utf-8");

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveString(stream, url, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // Checked only in standalone mode; as a sub-message, the stream begins directly with
            // the string.
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_2_OpenNationalConventionToC.Load() - Invalid message identifier");
            }
        }

        // Overwrites url on every successful load.
        url = Serializer.LoadString(stream, "utf-8");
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
