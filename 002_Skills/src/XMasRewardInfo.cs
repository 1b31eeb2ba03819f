/*
 * Holds one reward entry (an index, a reward type, a reward count, a bell count and an isRewared
 * flag) and converts it to and from a binary stream through the XDR Serializer. GetLength, Save
 * and Load walk the same five fields in the same order, so a field that is added or moved must
 * change in all three. When the sub-message flag is false, a leading 4-byte message identifier in
 * network byte order is also counted, written and checked. When the flag is true, only the fields
 * appear on the stream, as when entries sit inside another message's list.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XMasRewardInfo message implementation.
/// </summary>
public sealed class XMasRewardInfo: IMessage
{
    public const int	nMsgID = 64546394;
    /// <summary>
    /// False from construction, so a standalone instance carries its identifier; SetSubMessageFlag
    /// is the only place it changes.
    /// </summary>
    private bool		bSubMessageFlag;
    public ushort index;
    public int rewardType;
    public uint rewardCount;
    public uint bellCount;
    public bool isRewared;

    public XMasRewardInfo()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XMasRewardInfo.nMsgID;
    }

    public override string GetName()
    {
        return "XMasRewardInfo";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        size		+= Serializer.GetUShortLength( this.index );
        size		+= Serializer.GetIntLength( this.rewardType );
        size		+= Serializer.GetUIntLength( this.rewardCount );
        size		+= Serializer.GetUIntLength( this.bellCount );
        size		+= Serializer.GetBooleanLength( this.isRewared );

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveUShort( stream, this.index );
        Serializer.SaveInt( stream, this.rewardType );
        Serializer.SaveUInt( stream, this.rewardCount );
        Serializer.SaveUInt( stream, this.bellCount );
        Serializer.SaveBoolean( stream, this.isRewared );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // A mismatch throws XDRException before any field is read, so every field keeps the
            // value it had before the call.
            if( msgId != nMsgID )
                throw new XDRException( "XMasRewardInfo.Load() - Invalid message identifier" );
        }
        this.index = Serializer.LoadUShort( stream );
        this.rewardType = Serializer.LoadInt( stream );
        this.rewardCount = Serializer.LoadUInt( stream );
        this.bellCount = Serializer.LoadUInt( stream );
        this.isRewared = Serializer.LoadBoolean( stream );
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
