/*
 * Message carrying a long userNo and a uint rewardIndex, written in that order after a 4-byte
 * big-endian identifier unless the sub-message flag is set. GetLength, Save and Load all handle
 * userNo before rewardIndex. Swapping the order in just one of them would misalign the stream for
 * the other side.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_6_XMasRewardToS message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_6_XMasRewardToS: IMessage
{
    public const int	nMsgID = 202273818;
    private bool		bSubMessageFlag;
    public long userNo;
    public uint rewardIndex;

    public XXP_TELRERO_V9_6_XMasRewardToS()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_6_XMasRewardToS.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_6_XMasRewardToS";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        size		+= Serializer.GetLongLength( this.userNo );
        // Added after userNo, in the same order Save writes the fields and Load reads them.
        size		+= Serializer.GetUIntLength( this.rewardIndex );

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveLong( stream, this.userNo );
        Serializer.SaveUInt( stream, this.rewardIndex );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // A mismatched identifier throws XDRException before either field is read, so both
            // fields keep their previous values.
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_6_XMasRewardToS.Load() - Invalid message identifier" );
        }
        this.userNo = Serializer.LoadLong( stream );
        this.rewardIndex = Serializer.LoadUInt( stream );
    }

    /// <summary>
    /// 하위 메시지로 설정한다.
    /// 필드로서 포함되는 메시지는 반드시 하위 메시지로 설정해야 한다.
    /// </summary>
    /// <param name="bSubMessageFlag">하위 메시지 여부.</param>
    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        // Every serialization method reads this flag, so it has to hold the same value on the
        // writing side and the reading side.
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
