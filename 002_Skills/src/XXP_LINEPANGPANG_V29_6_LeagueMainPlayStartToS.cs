/*
 * Builds, writes and reads a request made of a user number, an unsigned league sequence and a
 * signed league-category byte, optionally preceded by a 32-bit identifier. GetLength, Save and
 * Load list these three fields in the same order. Load throws XDRException when the identifier is
 * present but differs from nMsgID.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V29_6_LeagueMainPlayStartToS  
/// Message Identifier - 80245466
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_LeagueMainPlayStartToS : IMessage
{
    public const int nMsgID = 80245466;
    
    /// <summary>
    /// When true, the identifier is left out of the computed length, the written bytes and the read
    /// check alike.
    /// </summary>
    private bool bSubMessageFlag;
    public long userNo;
    public uint leagueSeq;
    public sbyte leagueCategory;

    public XXP_LINEPANGPANG_V29_6_LeagueMainPlayStartToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return XXP_LINEPANGPANG_V29_6_LeagueMainPlayStartToS.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_6_LeagueMainPlayStartToS";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);
        
        nLength += Serializer.GetLongLength(this.userNo);
        nLength += Serializer.GetUIntLength(this.leagueSeq);
        nLength += Serializer.GetSByteLength(this.leagueCategory);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        // This field order is the wire order. Load must read userNo, leagueSeq and leagueCategory
        // in exactly this sequence.
        Serializer.SaveLong(stream, this.userNo);
        Serializer.SaveUInt(stream, this.leagueSeq);
        Serializer.SaveSByte(stream, this.leagueCategory);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throws before any field is assigned, so a rejected stream leaves the previous values
            // unchanged.
            if (nMessageID != nMsgID)
                throw new XDRException($"{this.GetName()}.Load() - Invalid message identifier");
        }
        
        this.userNo = Serializer.LoadLong(stream);
        this.leagueSeq = Serializer.LoadUInt(stream);
        this.leagueCategory = Serializer.LoadSByte(stream);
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
