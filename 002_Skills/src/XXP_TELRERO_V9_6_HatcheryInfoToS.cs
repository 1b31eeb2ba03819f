/*
 * Message carrying a single long userNo, written after a 4-byte big-endian identifier unless the
 * instance is flagged as a sub-message. GetLength, Save and Load all branch on the same flag. If
 * the flag differs between the side that calls Save and the side that calls Load, the stream is
 * misaligned by those 4 bytes.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_6_HatcheryInfoToS message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatcheryInfoToS: IMessage
{
    public const int	nMsgID = 26224442;
    private bool		bSubMessageFlag;
    public long userNo;

    public XXP_TELRERO_V9_6_HatcheryInfoToS()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_6_HatcheryInfoToS.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_6_HatcheryInfoToS";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        // userNo is counted in both modes; only the identifier depends on the flag.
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
            // The identifier read here is compared to nMsgID after byte-order conversion, and any
            // other value throws XDRException.
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_6_HatcheryInfoToS.Load() - Invalid message identifier" );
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
