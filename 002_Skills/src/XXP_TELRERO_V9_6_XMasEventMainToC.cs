/*
 * Message carrying an error code, start and end month and day bytes, a bell count, a reward index
 * and a list of XMasRewardInfo entries, serialized after an optional 4-byte big-endian identifier.
 * The list is framed as a 4-byte big-endian count, followed by each entry written through
 * Serializer.SaveMessage. Load rebuilds the list by creating a fresh XMasRewardInfo for each entry
 * and passing it to Serializer.LoadMessage. GetLength mirrors this framing, adding 4 for the count
 * plus each entry's Serializer.GetMessageLength, so it has to be kept in step with Save.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


/// <summary>
/// XXP_TELRERO_V9_6_XMasEventMainToC message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_6_XMasEventMainToC: IMessage
{
    public const int	nMsgID = 265886906;
    private bool		bSubMessageFlag;
    public int errCode;
    public byte startMon;
    public byte startDay;
    public byte endMon;
    public byte endDay;
    public uint bellCount;
    public uint rewardIndex;
    /// <summary>
    /// Created at construction and cleared rather than replaced by Load, so the same list instance
    /// survives reloads; Save writes the entries in list order.
    /// </summary>
    public List< XMasRewardInfo > xmasEventInfoList = new List< XMasRewardInfo >();

    public XXP_TELRERO_V9_6_XMasEventMainToC()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_6_XMasEventMainToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_6_XMasEventMainToC";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        size		+= Serializer.GetIntLength( this.errCode );
        size		+= Serializer.GetByteLength( this.startMon );
        size		+= Serializer.GetByteLength( this.startDay );
        size		+= Serializer.GetByteLength( this.endMon );
        size		+= Serializer.GetByteLength( this.endDay );
        size		+= Serializer.GetUIntLength( this.bellCount );
        size		+= Serializer.GetUIntLength( this.rewardIndex );

        // The constant 4 covers the list count that Save writes with BinaryWriter.Write(int). For
        // example, two entries add 4 plus the two entries' GetMessageLength values.
        size		+= 4;
        foreach( IMessage msg in this.xmasEventInfoList )
        {
            size		+= Serializer.GetMessageLength( msg );
        }

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveInt( stream, this.errCode );
        Serializer.SaveByte( stream, this.startMon );
        Serializer.SaveByte( stream, this.startDay );
        Serializer.SaveByte( stream, this.endMon );
        Serializer.SaveByte( stream, this.endDay );
        Serializer.SaveUInt( stream, this.bellCount );
        Serializer.SaveUInt( stream, this.rewardIndex );
        stream.Write( IPAddress.HostToNetworkOrder( this.xmasEventInfoList.Count ) );
        foreach( IMessage msg in this.xmasEventInfoList )
        {
            Serializer.SaveMessage( stream, msg );
        }
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_6_XMasEventMainToC.Load() - Invalid message identifier" );
        }
        this.errCode = Serializer.LoadInt( stream );
        this.startMon = Serializer.LoadByte( stream );
        this.startDay = Serializer.LoadByte( stream );
        this.endMon = Serializer.LoadByte( stream );
        this.endDay = Serializer.LoadByte( stream );
        this.bellCount = Serializer.LoadUInt( stream );
        this.rewardIndex = Serializer.LoadUInt( stream );
        // Clearing first keeps a reused instance from appending new entries on top of those from
        // an earlier Load.
        this.xmasEventInfoList.Clear();
        int recvCount_xmasEventInfoList = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        // A count of zero, or a negative one, leaves the list empty because the loop body never
        // runs.
        for( int i = 0; i < recvCount_xmasEventInfoList; ++i )
        {
            // A new instance is created for each entry, so every list element is a separate
            // object.
            XMasRewardInfo msg = new XMasRewardInfo();
            Serializer.LoadMessage( stream, msg );
            this.xmasEventInfoList.Add( msg );
        }
    }

    /// <summary>
    /// 하위 메시지로 설정한다.
    /// 필드로서 포함되는 메시지는 반드시 하위 메시지로 설정해야 한다.
    /// </summary>
    /// <param name="bSubMessageFlag">하위 메시지 여부.</param>
    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        this.bSubMessageFlag	= bSubMessageFlag;
    }

    /// <summary>
    /// 하위 메시지 여부를 얻는다.
    /// </summary>
    /// <returns>하위 메시지 여부.</returns>
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
