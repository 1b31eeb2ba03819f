/*
 * Message carrying an error code and an isAlreadyRewarded flag, serialized after an optional
 * big-endian message identifier. GetLength, Save and Load all handle errCode before
 * isAlreadyRewarded. Load has to consume bytes in exactly that order, or the boolean would be read
 * from inside the integer's bytes.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToC message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToC: IMessage
{
    public const int	nMsgID = 129002490;
    private bool		bSubMessageFlag;
    public int errCode;
    public bool isAlreadyRewarded;

    public XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToC()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToC";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        size		+= Serializer.GetIntLength( this.errCode );
        // Added after errCode, in the same order Save writes the two fields.
        size		+= Serializer.GetBooleanLength( this.isAlreadyRewarded );

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveInt( stream, this.errCode );
        Serializer.SaveBoolean( stream, this.isAlreadyRewarded );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // On a mismatch, XDRException is thrown and errCode and isAlreadyRewarded keep
            // whatever values they held before the call.
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_5_FirstAnniversaryWriteReviewToC.Load() - Invalid message identifier" );
        }
        this.errCode = Serializer.LoadInt( stream );
        this.isAlreadyRewarded = Serializer.LoadBoolean( stream );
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
