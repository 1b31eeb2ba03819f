/*
 * Converts a message of an int, a long and a byte to and from a binary stream, optionally led by a
 * four-byte ID. GetLength, Save and Load must keep the layout-block order, int then long then
 * byte, or the long would be read from the wrong bytes.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Message XXP_TELRERO_V30_9_LeagueInfoToC.
/// </summary>
public sealed class XXP_TELRERO_V30_9_LeagueInfoToC : IMessage
{
    /*
    [int][errCode]
    [long][remainLeagueSec]
    [byte][leagueTicketCount]
    */
    public const int nMsgID = 182215786;
    /// <summary>
    /// When true, the ID header is skipped in all three methods; the constructor starts it false.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public long remainLeagueSec;
    /// <summary>
    /// A single byte, so the count carried is limited to 0 to 255.
    /// </summary>
    public byte leagueTicketCount;

    public XXP_TELRERO_V30_9_LeagueInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V30_9_LeagueInfoToC";
    }

    public override int GetLength()
    {
        int size = 0;
        // Example: with the flag false the size is the ID length plus the int, long and byte
        // lengths; with it true, the ID length is left out.
        if (!bSubMessageFlag) size += Serializer.GetIntLength(nMsgID);
        size += Serializer.GetIntLength(errCode); // errCode
        size += Serializer.GetLongLength(remainLeagueSec); // remainLeagueSec
        size += Serializer.GetByteLength(leagueTicketCount); // leagueTicketCount
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream,errCode); // errCode
        Serializer.SaveLong(stream,remainLeagueSec); // remainLeagueSec
        Serializer.SaveByte(stream,leagueTicketCount); // leagueTicketCount
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A mismatch throws before errCode, remainLeagueSec or leagueTicketCount change, so a
            // reused instance keeps its old values.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_9_LeagueInfoToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream); // errCode
        remainLeagueSec = Serializer.LoadLong(stream); // remainLeagueSec
        leagueTicketCount = Serializer.LoadByte(stream); // leagueTicketCount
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
