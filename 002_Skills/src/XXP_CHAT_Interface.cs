/*
 * Defines two messages: a single notice record and a list of them. Unless flagged as a
 * sub-message, each writes its 32-bit ID in network byte order first, then its fields in a fixed
 * order through Serializer. Load reads them back in the same order and throws XDRException if a
 * top-level ID does not match. GetLength sums the same parts, so it must stay in step with Save.
 * The list writes a big-endian element count, then each child through Serializer.SaveMessage.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

public sealed class _COMM_NoticeInfo : IMessage
{
    public const int nMsgID = 118422970;

    /// <summary>
    /// When true, this message sits inside another, and its ID is neither written, read nor
    /// counted.
    /// </summary>
    private bool bSubMessageFlag;

    public long llNoticeSeq;
    public int nGameNo;
    public int nOrders;
    public int nNoticeType;
    public String strTitle;
    public String strContent;

    public _COMM_NoticeInfo()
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
        return "_COMM_NoticeInfo";
    }


    public override int GetLength()
    {
        int length = 0;

        // Counts the ID only under the same condition that Save writes it, so the length matches
        // the bytes.
        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        length += Serializer.GetLongLength( llNoticeSeq );
        length += Serializer.GetIntLength( nGameNo );
        length += Serializer.GetIntLength( nOrders );
        length += Serializer.GetIntLength( nNoticeType );
        length += Serializer.GetStringLength( strTitle, "utf-8" );
        length += Serializer.GetStringLength( strContent, "utf-8" );

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if( !bSubMessageFlag )
        {
            // HostToNetworkOrder makes the ID big-endian; BinaryWriter alone would write it
            // little-endian.
            stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
        }
        Serializer.SaveLong ( stream, llNoticeSeq );
        Serializer.SaveInt ( stream, nGameNo );
        Serializer.SaveInt ( stream, nOrders );
        Serializer.SaveInt ( stream, nNoticeType );
        Serializer.SaveString ( stream, strTitle, "utf-8" );
        Serializer.SaveString ( stream, strContent, "utf-8" );

    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
        {
            int msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

            // Only top-level messages carry an ID to check. On a mismatch, four bytes have already
            // been consumed.
            if( msgId != nMsgID )
                throw new XDRException("_COMM_NoticeInfo.Load() - Invalid message identifier");
        }
        // Fields must be read in exactly the order Save writes them, or every later field shifts.
        llNoticeSeq = Serializer.LoadLong ( stream );
        nGameNo = Serializer.LoadInt ( stream );
        nOrders = Serializer.LoadInt ( stream );
        nNoticeType = Serializer.LoadInt ( stream );
        strTitle = Serializer.LoadString ( stream, "utf-8" );
        strContent = Serializer.LoadString ( stream, "utf-8" );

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

public sealed class XXP_COMM_NoticeInfo : IMessage
{
    public const int nMsgID = 209944410;

    private bool bSubMessageFlag;

    public LinkedList<_COMM_NoticeInfo> listNotices = new LinkedList<_COMM_NoticeInfo>();


    public XXP_COMM_NoticeInfo()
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
        return "XXP_COMM_NoticeInfo";
    }


    public override int GetLength()
    {
        int length = 0;

        if( !bSubMessageFlag )
        {
            length += Serializer.GetIntLength( (nMsgID) );
        }
        // The count is written in Save as a raw 4-byte int rather than through Serializer, hence
        // the literal 4.
        length += 4; // length of listNotices (int)
        foreach( IMessage childObject in listNotices )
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
        // The count precedes the children so Load knows how many to read.
        stream.Write( IPAddress.HostToNetworkOrder( (int)(listNotices.Count) ) );
        foreach( IMessage childObject in listNotices )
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
                throw new XDRException("XXP_COMM_NoticeInfo.Load() - Invalid message identifier");
        }
        // Clearing first makes Load replace, rather than append to, any notices already held.
        listNotices.Clear( );
        int listNoticesLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for(int i=0; i<listNoticesLength; ++i)
        {
            // Each element gets a new instance, filled from the stream and appended in wire order.
            _COMM_NoticeInfo newListNotices = new _COMM_NoticeInfo();
            Serializer.LoadMessage ( stream, newListNotices );
            listNotices.AddLast( newListNotices );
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
