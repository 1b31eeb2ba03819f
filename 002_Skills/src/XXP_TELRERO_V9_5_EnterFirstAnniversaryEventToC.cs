/*
 * Carries an error code, an isAllComplated flag and an eventURL string, serialized through the XDR
 * Serializer in that order after an optional message identifier. GetLength has to agree with Save
 * because both walk the same three fields. The string is sized, written and read with the encoding
 * name "utf-8". The identifier is written in big-endian order with IPAddress.HostToNetworkOrder,
 * and only when the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToC message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToC: IMessage
{
    public const int	nMsgID = 115312394;
    private bool		bSubMessageFlag;
    public int errCode;
    public bool isAllComplated;
    public string eventURL;

    public XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToC()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToC";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        size		+= Serializer.GetIntLength( this.errCode );
        size		+= Serializer.GetBooleanLength( this.isAllComplated );
        // The encoding name passed here matches the one in Save and Load, because the size is
        // computed for the bytes in that encoding.
        size		+= Serializer.GetStringLength( this.eventURL, "utf-8" );

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveInt( stream, this.errCode );
        Serializer.SaveBoolean( stream, this.isAllComplated );
        Serializer.SaveString( stream, this.eventURL, "utf-8" );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // Reading the identifier consumes 4 bytes; a mismatch throws before errCode is read,
            // leaving all three fields unchanged.
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_5_EnterFirstAnniversaryEventToC.Load() - Invalid message identifier" );
        }
        this.errCode = Serializer.LoadInt( stream );
        this.isAllComplated = Serializer.LoadBoolean( stream );
        this.eventURL = Serializer.LoadString( stream, "utf-8" );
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
