/*
 * Message that carries a single long userNo, preceded on the stream by its 4-byte identifier
 * unless it is flagged as a sub-message. GetLength, Save and Load each check the flag first and
 * then handle userNo, so the size reported covers exactly what Save writes.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToS message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToS: IMessage
{
    public const int	nMsgID = 214365818;
    private bool		bSubMessageFlag;
    public long userNo;

    public XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToS()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToS.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToS";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        size		+= Serializer.GetLongLength( this.userNo );

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveLong( stream, this.userNo );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // The identifier is compared after conversion from network byte order, the inverse of
            // HostToNetworkOrder in Save, so the check gives the same result on hosts of either
            // endianness.
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToS.Load() - Invalid message identifier" );
        }
        this.userNo = Serializer.LoadLong( stream );
    }

    /// <summary>
    /// 하위 메시지로 설정한다.
    /// 필드로서 포함되는 메시지는 반드시 하위 메시지로 설정해야 한다.
    /// </summary>
    /// <param name="bSubMessageFlag">하위 메시지 여부.</param>
    public override void SetSubMessageFlag( bool bSubMessageFlag )
    {
        // Set this before calling GetLength, Save or Load, because each of them reads the flag to
        // decide whether the identifier is present.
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
