/*
 * Message with no payload: when it stands alone, its whole serialized form is the 4-byte
 * identifier, and when it is flagged as a sub-message it writes and reads nothing at all.
 * GetLength therefore returns 0 in the sub-message case and only the identifier's length
 * otherwise.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


/// <summary>
/// XXP_TELRERO_V9_5_FirstAnniversaryFriendToC message implementation.
/// </summary>
public sealed class XXP_TELRERO_V9_5_FirstAnniversaryFriendToC: IMessage
{
    public const int	nMsgID = 186883930;
    private bool		bSubMessageFlag;
    

    public XXP_TELRERO_V9_5_FirstAnniversaryFriendToC()
    {
        this.bSubMessageFlag		= false;
    }

    public override int	GetID()
    {
        return XXP_TELRERO_V9_5_FirstAnniversaryFriendToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_5_FirstAnniversaryFriendToC";
    }

    public override int GetLength()
    {
        int size = 0;

        if( !this.bSubMessageFlag )
        {
            size		+= Serializer.GetIntLength( nMsgID );
        }

        // With the sub-message flag set, size stays 0 because there are no fields to add.
        return size;
    }

    public override void Save( BinaryWriter stream )
    {
        if( !this.bSubMessageFlag )
        {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }
        
    }

    public override void Load( BinaryReader stream )
    {
        if( !this.bSubMessageFlag )
        {
            // The identifier is the only content, so this check is the whole load; on a match
            // nothing else is read.
            int	msgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if( msgId != nMsgID )
                throw new XDRException( "XXP_TELRERO_V9_5_FirstAnniversaryFriendToC.Load() - Invalid message identifier" );
        }
        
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
