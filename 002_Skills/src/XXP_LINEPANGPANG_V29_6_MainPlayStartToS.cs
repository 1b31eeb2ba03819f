/*
 * Builds, writes and reads a request holding a user number and a boolean flag, optionally preceded
 * by a 32-bit identifier. GetLength, Save and Load handle userNo and then isVsBrownPlay in the
 * same order. Load throws XDRException when an identifier is present but does not match nMsgID.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V29_6_MainPlayStartToS    
/// Message Identifier - 234815002
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_MainPlayStartToS : IMessage
{
    public const int nMsgID = 234815002;
    
    /// <summary>
    /// When true, the identifier is left out of the length, the written bytes and the read check
    /// alike.
    /// </summary>
    private bool bSubMessageFlag;
    public long userNo;
    public bool isVsBrownPlay;

    public XXP_LINEPANGPANG_V29_6_MainPlayStartToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return XXP_LINEPANGPANG_V29_6_MainPlayStartToS.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_6_MainPlayStartToS";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);
        
        nLength += Serializer.GetLongLength(this.userNo);
        nLength += Serializer.GetBooleanLength(this.isVsBrownPlay);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        // This field order is the wire order. Load must read userNo before isVsBrownPlay.
        Serializer.SaveLong(stream, this.userNo);
        Serializer.SaveBoolean(stream, this.isVsBrownPlay);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throws before either field is assigned, so a rejected stream leaves the object
            // unchanged.
            if (nMessageID != nMsgID)
                throw new XDRException($"{this.GetName()}.Load() - Invalid message identifier");
        }
        
        this.userNo = Serializer.LoadLong(stream);
        this.isVsBrownPlay = Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
