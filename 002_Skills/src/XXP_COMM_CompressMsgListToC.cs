/*
 * Batches compressed entries into one message. Save writes the optional id header, then a
 * big-endian entry count, then each _COMM_CompressMsg through Serializer.SaveMessage. Load reads
 * these back in the same order into fresh _COMM_CompressMsg objects. GetLength adds up the same
 * parts, so it and Save must change together. When the sub-message flag is set, the id header is
 * left out of all three.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

/// <summary>
/// A batch of compressed messages, written as a count followed by the entries. The receiver
/// inflates each entry and decodes it by its nMsgId.
/// </summary>
public sealed class XXP_COMM_CompressMsgListToC : IMessage
{
    public const int nMsgID = 36998522;

    private bool bSubMessageFlag;

    /// <summary>
    /// Starts empty, so a new instance saves a count of 0 and no entries.
    /// </summary>
    public List<_COMM_CompressMsg> vecMsg = new List<_COMM_CompressMsg>();


    public XXP_COMM_CompressMsgListToC()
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
        return "XXP_COMM_CompressMsgListToC";
    }


    public override int GetLength()
    {
        int length = 0;

        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        // Matches the raw int count that Save writes with stream.Write, not a Serializer length.
        length += 4; // length of vecMsg (int)
        foreach( IMessage childObject in vecMsg )
        {
            length += Serializer.GetMessageLength( childObject );
        }

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        // HostToNetworkOrder makes the count big-endian, so 3 entries go out as the bytes 00 00 00
        // 03.
        stream.Write( IPAddress.HostToNetworkOrder( (int)(vecMsg.Count) ) );
        foreach( IMessage childObject in vecMsg )
        {
            Serializer.SaveMessage ( stream, childObject );
        }

    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            if( msgId != nMsgID )
                throw new XDRException("XXP_COMM_CompressMsgListToC.Load() - Invalid message identifier");
        }
        // Cleared first, so loading into a reused instance replaces its entries instead of adding
        // to them.
        vecMsg.Clear( );
        int vecMsgLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for(int i=0; i<vecMsgLength; ++i)
        {
            _COMM_CompressMsg newVecMsg = new _COMM_CompressMsg();
            Serializer.LoadMessage ( stream, newVecMsg );
            vecMsg.Add( newVecMsg );
        }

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
