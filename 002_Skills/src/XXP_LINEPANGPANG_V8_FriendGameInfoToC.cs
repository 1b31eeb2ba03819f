/*
 * Serializes a reply that carries an Int32 error code followed by a nested friend game record. The
 * record is written and read through the Serializer's message routines, so its encoding is defined
 * by the record class. GetLength adds the record's length as reported by GetMessageLength. The
 * identifier is handled only while the sub-message flag is false.
 */
using System;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_FriendGameInfoToC : IMessage
{
    public const Int32 nMsgID = 146624874;
    private Boolean bSubMessageFlag;

    public Int32 errCode;
    /// <summary>
    /// Created up front so that Load can fill an existing object; this class never replaces the
    /// reference.
    /// </summary>
    public XXP_LINEPANGPANG_V8_FriendGameInfo friendGameInfo = new XXP_LINEPANGPANG_V8_FriendGameInfo();

    public XXP_LINEPANGPANG_V8_FriendGameInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_FriendGameInfoToC";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(errCode);
        // The nested record's share of the length comes from GetMessageLength, matching
        // SaveMessage in Save.
        nLength += Serializer.GetMessageLength(friendGameInfo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, errCode);
        Serializer.SaveMessage(stream, friendGameInfo);
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_FriendGameInfoToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        // Loads into the instance already held in friendGameInfo, so any other reference to that
        // object sees the new values.
        Serializer.LoadMessage(stream, friendGameInfo);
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
