/*
 * Builds, writes and reads a request that holds two long values, userNo followed by leagueUserNo,
 * behind an optional 32-bit identifier. Both values use the same Serializer long routines. If the
 * two lines are swapped in only one of Save or Load, the values are silently exchanged and no
 * error is raised.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToS  
/// Message Identifier - 78888170
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToS : IMessage
{
    public const int nMsgID = 78888170;
    
    /// <summary>
    /// When true, the identifier is left out of the length, the output and the read check.
    /// </summary>
    private bool bSubMessageFlag;
    public long userNo;
    public long leagueUserNo;

    public XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToS.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToS";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);
        
        nLength += Serializer.GetLongLength(this.userNo);
        nLength += Serializer.GetLongLength(this.leagueUserNo);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveLong(stream, this.userNo);
        Serializer.SaveLong(stream, this.leagueUserNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throws XDRException before either number is assigned, so a rejected stream changes
            // nothing.
            if (nMessageID != nMsgID)
                throw new XDRException($"{this.GetName()}.Load() - Invalid message identifier");
        }
        
        // Must be read in the same order Save writes: userNo first, then leagueUserNo.
        this.userNo = Serializer.LoadLong(stream);
        this.leagueUserNo = Serializer.LoadLong(stream);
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
