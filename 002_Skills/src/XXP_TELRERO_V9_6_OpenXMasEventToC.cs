/*
 * Message carrying one isOpen flag, serialized as a boolean through the XDR Serializer after an
 * optional big-endian identifier. When the sub-message flag is false, Save writes the identifier
 * first. In that case Load rejects any stream whose first 4 bytes do not decode to nMsgID.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_6_OpenXMasEventToC message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_6_OpenXMasEventToC: IMessage
{
    public const int	nMsgID = 102702842;
    private bool		bSubMessageFlag;
    public bool isOpen;

    public XXP_TELRERO_V9_6_OpenXMasEventToC()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_6_OpenXMasEventToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_6_OpenXMasEventToC";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        // Counted in both modes; with the flag set, this is the whole size.
        size		+= Serializer.GetBooleanLength( this.isOpen );

        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            // Written before isOpen, so the reader checks the message type before decoding the
            // payload.
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        Serializer.SaveBoolean( stream, this.isOpen );
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // A mismatch throws XDRException, and isOpen keeps its previous value.
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_6_OpenXMasEventToC.Load() - Invalid message identifier" );
        }
        this.isOpen = Serializer.LoadBoolean( stream );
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
