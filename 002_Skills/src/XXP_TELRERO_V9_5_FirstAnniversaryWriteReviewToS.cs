/*
 * Message carrying a single long userNo, framed like the others in this set: a 4-byte identifier
 * in network byte order unless the sub-message flag is set, then the field written through the XDR
 * Serializer. Save and Load are symmetric, and GetLength counts the same pieces that Save writes.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToS message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToS: IMessage
{
    public const int	nMsgID = 171556730;
    private bool		bSubMessageFlag;
    public long userNo;

    public XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToS()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToS.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToS";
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
            // HostToNetworkOrder puts the int into big-endian order before BinaryWriter writes its
            // 4 bytes, so the identifier's byte layout does not depend on the machine.
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveLong( stream, this.userNo );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // Thrown before userNo is read, so a failed load leaves userNo unchanged.
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToS.Load() - Invalid message identifier" );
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
