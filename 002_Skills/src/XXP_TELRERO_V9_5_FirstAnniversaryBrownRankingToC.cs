/*
 * Message carrying one unsigned cash value, with the same identifier-prefix framing as the other
 * messages: a big-endian 4-byte identifier when the message stands alone, and nothing extra when
 * it is flagged as a sub-message. All three serialization methods handle cash after the optional
 * identifier, in matching order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_5_FirstAnniversaryBrownRankingToC message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_5_FirstAnniversaryBrownRankingToC: IMessage
{
    public const int	nMsgID = 165515642;
    private bool		bSubMessageFlag;
    public uint cash;

    public XXP_TELRERO_V9_5_FirstAnniversaryBrownRankingToC()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_5_FirstAnniversaryBrownRankingToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_5_FirstAnniversaryBrownRankingToC";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        // Counted after the identifier, in the same position Save writes cash and Load reads it.
        size		+= Serializer.GetUIntLength( this.cash );

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveUInt( stream, this.cash );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // An identifier from any other message type throws XDRException, so a stream
            // positioned on the wrong message fails here instead of producing a misread cash
            // value.
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_5_FirstAnniversaryBrownRankingToC.Load() - Invalid message identifier" );
        }
        this.cash = Serializer.LoadUInt( stream );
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
