/*
 * Message carrying an error code, a reward type, count and index, cash, hp, a list of ushort
 * inventory values, treasure key and chest counts, coin and a bell count, in that wire order after
 * an optional 4-byte big-endian identifier. The inventory list sits among the fixed fields. It is
 * framed as a 4-byte big-endian count followed by each value written through
 * Serializer.SaveUShort, so every field after it lands at an offset that depends on the list
 * length. GetLength, Save and Load walk the fields in the same order and have to stay in step.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;


/// <summary>
/// XXP_TELRERO_V9_6_XMasRewardToC message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_6_XMasRewardToC: IMessage
{
    public const int	nMsgID = 200334698;
    private bool		bSubMessageFlag;
    public int errCode;
    public int rewardType;
    public uint rewardCount;
    public uint rewardIndex;
    public uint cash;
    public ushort hp;
    /// <summary>
    /// Created at construction and cleared by Load before refilling, so the list reference stays
    /// the same across loads.
    /// </summary>
    public List< ushort > inventory = new List< ushort >();
    public byte treasureKeyCount;
    public byte treasureChestCount;
    public uint coin;
    public uint bellCount;


    public XXP_TELRERO_V9_6_XMasRewardToC()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_6_XMasRewardToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_6_XMasRewardToC";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        size		+= Serializer.GetIntLength( this.errCode );
        size		+= Serializer.GetIntLength( this.rewardType );
        size		+= Serializer.GetUIntLength( this.rewardCount );
        size		+= Serializer.GetUIntLength( this.rewardIndex );
        size		+= Serializer.GetUIntLength( this.cash );
        size		+= Serializer.GetUShortLength( this.hp );
        // The 4 covers the inventory count that Save writes as a raw int. With three items, the
        // list contributes 4 plus three GetUShortLength values.
        size		+= 4;
        foreach( ushort val in this.inventory )
        {
            size		+= Serializer.GetUShortLength( val );
        }
        size		+= Serializer.GetByteLength( this.treasureKeyCount );
        size		+= Serializer.GetByteLength( this.treasureChestCount );
        size		+= Serializer.GetUIntLength( this.coin );
        size		+= Serializer.GetUIntLength( this.bellCount );

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveInt( stream, this.errCode );
        Serializer.SaveInt( stream, this.rewardType );
        Serializer.SaveUInt( stream, this.rewardCount );
        Serializer.SaveUInt( stream, this.rewardIndex );
        Serializer.SaveUInt( stream, this.cash );
        Serializer.SaveUShort( stream, this.hp );
        // The count goes through HostToNetworkOrder and BinaryWriter directly rather than the
        // Serializer. Load reads it back with ReadInt32 and NetworkToHostOrder.
        stream.Write( IPAddress.HostToNetworkOrder( this.inventory.Count ) );
        foreach( ushort val in this.inventory )
        {
            Serializer.SaveUShort( stream, val );
        }
        Serializer.SaveByte( stream, this.treasureKeyCount );
        Serializer.SaveByte( stream, this.treasureChestCount );
        Serializer.SaveUInt( stream, this.coin );
        Serializer.SaveUInt( stream, this.bellCount );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_6_XMasRewardToC.Load() - Invalid message identifier" );
        }
        this.errCode = Serializer.LoadInt( stream );
        this.rewardType = Serializer.LoadInt( stream );
        this.rewardCount = Serializer.LoadUInt( stream );
        this.rewardIndex = Serializer.LoadUInt( stream );
        this.cash = Serializer.LoadUInt( stream );
        this.hp = Serializer.LoadUShort( stream );
        // Clearing before reading keeps items from an earlier Load out of the result when an
        // instance is reused.
        this.inventory.Clear();
        int recvCount_inventory = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        // A zero or negative count leaves the list empty; in either case, the fields after it are
        // read from the bytes that follow the count.
        for( int i = 0; i < recvCount_inventory; ++i )
        {
            ushort val = Serializer.LoadUShort( stream );
            this.inventory.Add( val );
        }
        // Read only after every inventory item, matching Save, which writes these counts after the
        // list.
        this.treasureKeyCount = Serializer.LoadByte( stream );
        this.treasureChestCount = Serializer.LoadByte( stream );
        this.coin = Serializer.LoadUInt( stream );
        this.bellCount = Serializer.LoadUInt( stream );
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
