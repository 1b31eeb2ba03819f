/*
 * Holds one inner message id and its byte block. After the optional id header, it writes the inner
 * id through Serializer.SaveInt, then a raw big-endian byte count, then the bytes. Load reads the
 * count first and sizes vecData from it, so the count must always come before the bytes.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

/// <summary>
/// One compressed message: its id and its deflated bytes, written as a count followed by the bytes.
/// </summary>
public sealed class _COMM_CompressMsg : IMessage
{
    public const int nMsgID = 81056794;

    private bool bSubMessageFlag;

    /// <summary>
    /// Differs from the class constant nMsgID only in case: this one is the inner message's id, and
    /// the constant is this wrapper's own.
    /// </summary>
    public int nMsgId;
    /// <summary>
    /// Starts as an empty array, so a fresh instance saves a count of 0 and no bytes.
    /// </summary>
    public byte[] vecData = new byte[0];

    public _COMM_CompressMsg()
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
        return "_COMM_CompressMsg";
    }


    public override int GetLength()
    {
        int length = 0;

        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        length += Serializer.GetIntLength( nMsgId );
        // Counts the raw int that Save writes with stream.Write.
        length += 4; // length of vecData (int)
        length += Serializer.GetByteLength( vecData );

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        Serializer.SaveInt ( stream, nMsgId );
        stream.Write( IPAddress.HostToNetworkOrder( (int)(vecData.Length) ) );
        Serializer.SaveByte ( stream, vecData );

    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            if( msgId != nMsgID )
                throw new XDRException("_COMM_CompressMsg.Load() - Invalid message identifier");
        }
        nMsgId = Serializer.LoadInt ( stream );
        // The new array takes the count as read; a negative count makes the allocation throw.
        vecData = new byte[ IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ];
        Serializer.LoadByte ( stream, vecData );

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
