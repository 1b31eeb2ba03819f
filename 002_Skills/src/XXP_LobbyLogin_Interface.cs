/*
 * Defines six messages that share one binary layout. Unless flagged as a sub-message, a 32-bit ID
 * in network byte order comes first, followed by the fields in declaration order as written by
 * Serializer. Save, Load and GetLength each walk the same field list, so adding or reordering a
 * field means changing all three together. Load rejects a top-level message whose leading ID
 * differs from nMsgID by throwing XDRException.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

/// <summary>
/// Carries three version ints, a 64-bit session number and two UTF-8 strings, in that order.
/// </summary>
public sealed class XXP_LBBY_TicketLoginToS : IMessage
{
    public const int nMsgID = 104820730;

    /// <summary>
    /// Read by Save, Load and GetLength alike. It must hold the same value across all three, or the
    /// reported length will not match the bytes.
    /// </summary>
    private bool bSubMessageFlag;

    public int nMajorVer;
    public int nMinorVer;
    public int nBuildNo;
    public long llSessionNo;
    public String strOSName;
    public String strDeviceId;


    public XXP_LBBY_TicketLoginToS()
    {
        // initialize
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LBBY_TicketLoginToS";
    }


    public override int GetLength()
    {
        int length = 0;

        // The ID counts only when Save will write it, so a sub-message is shorter by the ID's
        // length.
        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        length += Serializer.GetIntLength( nMajorVer );
        length += Serializer.GetIntLength( nMinorVer );
        length += Serializer.GetIntLength( nBuildNo );
        length += Serializer.GetLongLength( llSessionNo );
        length += Serializer.GetStringLength( strOSName, "utf-8" );
        length += Serializer.GetStringLength( strDeviceId, "utf-8" );

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            // Written big-endian regardless of machine byte order, to mirror the
            // NetworkToHostOrder read in Load.
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        Serializer.SaveInt ( stream, nMajorVer );
        Serializer.SaveInt ( stream, nMinorVer );
        Serializer.SaveInt ( stream, nBuildNo );
        Serializer.SaveLong ( stream, llSessionNo );
        Serializer.SaveString ( stream, strOSName, "utf-8" );
        Serializer.SaveString ( stream, strDeviceId, "utf-8" );

    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            // Checked only when the ID was read. A mismatch throws after the stream has already
            // advanced past the ID.
            if( msgId != nMsgID )
                throw new XDRException("XXP_LBBY_TicketLoginToS.Load() - Invalid message identifier");
        }
        // Read in the same order Save writes: three ints, the long, then the two strings.
        nMajorVer = Serializer.LoadInt ( stream );
        nMinorVer = Serializer.LoadInt ( stream );
        nBuildNo = Serializer.LoadInt ( stream );
        llSessionNo = Serializer.LoadLong ( stream );
        strOSName = Serializer.LoadString ( stream, "utf-8" );
        strDeviceId = Serializer.LoadString ( stream, "utf-8" );

    }

    /// <summary>
    /// Set this before Save, Load or GetLength when the message is embedded in another, since each
    /// of them checks it.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Holds only a 64-bit session number after the optional ID.
/// </summary>
public sealed class XXP_LBBY_TicketLoginToC : IMessage
{
    public const int nMsgID = 145412522;

    private bool bSubMessageFlag;

    public long llSessionNo;


    public XXP_LBBY_TicketLoginToC()
    {
        // initialize
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LBBY_TicketLoginToC";
    }


    public override int GetLength()
    {
        int length = 0;

        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        // The length is the optional ID plus one long, as reported by Serializer.
        length += Serializer.GetLongLength( llSessionNo );

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        Serializer.SaveLong ( stream, llSessionNo );

    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            if( msgId != nMsgID )
                throw new XDRException("XXP_LBBY_TicketLoginToC.Load() - Invalid message identifier");
        }
        // The single long follows the ID directly, so a sub-message read starts on it.
        llSessionNo = Serializer.LoadLong ( stream );

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Carries the failed message's int ID, an unsigned failure code and a UTF-8 text. nFailCode goes
/// through the UInt variants of Serializer, so its type must match across all three methods.
/// </summary>
public sealed class XXP_COMM_FailToC : IMessage
{
    public const int nMsgID = 18194298;

    private bool bSubMessageFlag;

    public int nFailedMsgID;
    public UInt32 nFailCode;
    public String strMessage;


    public XXP_COMM_FailToC()
    {
        // initialize
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_COMM_FailToC";
    }


    public override int GetLength()
    {
        int length = 0;

        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        length += Serializer.GetIntLength( nFailedMsgID );
        // The unsigned code is measured with GetUIntLength to match SaveUInt in Save.
        length += Serializer.GetUIntLength( nFailCode );
        length += Serializer.GetStringLength( strMessage, "utf-8" );

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        Serializer.SaveInt ( stream, nFailedMsgID );
        // The order here is int, uint, string; Load reads the same order.
        Serializer.SaveUInt ( stream, nFailCode );
        Serializer.SaveString ( stream, strMessage, "utf-8" );

    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            if( msgId != nMsgID )
                throw new XDRException("XXP_COMM_FailToC.Load() - Invalid message identifier");
        }
        nFailedMsgID = Serializer.LoadInt ( stream );
        // The failure code is read as unsigned, matching SaveUInt.
        nFailCode = Serializer.LoadUInt ( stream );
        strMessage = Serializer.LoadString ( stream, "utf-8" );

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Carries one int after the ID. Apart from its ID and name, its layout matches
/// XXP_LBBY_RoomInfoListToC, so only the leading ID tells them apart on the wire.
/// </summary>
public sealed class XXP_LBBY_RoomInfoToC : IMessage
{
    public const int nMsgID = 150573306;

    private bool bSubMessageFlag;

    public int nExtraMsgID;


    public XXP_LBBY_RoomInfoToC()
    {
        // initialize
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LBBY_RoomInfoToC";
    }


    public override int GetLength()
    {
        int length = 0;

        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        length += Serializer.GetIntLength( nExtraMsgID );

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        Serializer.SaveInt ( stream, nExtraMsgID );

    }

    /// <summary>
    /// As a sub-message there is no ID to check, so the caller must already know this type is
    /// expected.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            if( msgId != nMsgID )
                throw new XDRException("XXP_LBBY_RoomInfoToC.Load() - Invalid message identifier");
        }
        // The only field, so a top-level message is the ID followed by one int.
        nExtraMsgID = Serializer.LoadInt ( stream );

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Same single-int layout as XXP_LBBY_RoomInfoToC, with its own ID and name.
/// </summary>
public sealed class XXP_LBBY_RoomInfoListToC : IMessage
{
    public const int nMsgID = 129826650;

    private bool bSubMessageFlag;

    public int nExtraMsgID;


    public XXP_LBBY_RoomInfoListToC()
    {
        // initialize
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LBBY_RoomInfoListToC";
    }


    public override int GetLength()
    {
        int length = 0;

        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        length += Serializer.GetIntLength( nExtraMsgID );

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        // Writes the one field; nExtraMsgID is stored as an ordinary int.
        Serializer.SaveInt ( stream, nExtraMsgID );

    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            if( msgId != nMsgID )
                throw new XDRException("XXP_LBBY_RoomInfoListToC.Load() - Invalid message identifier");
        }
        // Reads the one int that Save wrote after the optional ID.
        nExtraMsgID = Serializer.LoadInt ( stream );

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Carries two UTF-8 strings followed by two booleans, each through Serializer.
/// </summary>
public sealed class XXP_LBBY_UpdateHSPInfoToS : IMessage
{
    public const int nMsgID = 146458218;

    private bool bSubMessageFlag;

    public String strNickname;
    public String strToday;
    public bool bShowAge;
    public bool bShowSex;


    public XXP_LBBY_UpdateHSPInfoToS()
    {
        // initialize
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LBBY_UpdateHSPInfoToS";
    }


    public override int GetLength()
    {
        int length = 0;

        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        length += Serializer.GetStringLength( strNickname, "utf-8" );
        length += Serializer.GetStringLength( strToday, "utf-8" );
        // Booleans are measured by Serializer, just as they are written, so their size stays
        // consistent with SaveBoolean.
        length += Serializer.GetBooleanLength( bShowAge );
        length += Serializer.GetBooleanLength( bShowSex );

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        Serializer.SaveString ( stream, strNickname, "utf-8" );
        Serializer.SaveString ( stream, strToday, "utf-8" );
        // Booleans are written after both strings; Load must keep this order.
        Serializer.SaveBoolean ( stream, bShowAge );
        Serializer.SaveBoolean ( stream, bShowSex );

    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            if( msgId != nMsgID )
                throw new XDRException("XXP_LBBY_UpdateHSPInfoToS.Load() - Invalid message identifier");
        }
        // Strings come first, then the two booleans, matching Save.
        strNickname = Serializer.LoadString ( stream, "utf-8" );
        strToday = Serializer.LoadString ( stream, "utf-8" );
        bShowAge = Serializer.LoadBoolean ( stream );
        bShowSex = Serializer.LoadBoolean ( stream );
        
    }

    /// <summary>
    /// Must match how the message sits in the stream: top-level data starts with an ID and embedded
    /// data does not.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
