/*
 * Serializes a request with userNo and the isVsBrownPlay flag. The layout is an optional 4-byte
 * big-endian message ID, then the long and the boolean, in the order that GetLength, Save and Load
 * all share. Load throws XDRException when the header is present but does not match nMsgID, and
 * setting the sub-message flag removes the header from every step.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

public sealed class XXP_LINEPANGPANG_V30_2_MainPlayStartToS : IMessage {
    public const int nMsgID = 139681882;

    private bool bSubMessageFlag;


	public long userNo;
	public bool isVsBrownPlay;

    public XXP_LINEPANGPANG_V30_2_MainPlayStartToS() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V30_2_MainPlayStartToS";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetLongLength(userNo);
		nLength += Translator.Serializer.GetBooleanLength(isVsBrownPlay);

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveLong(stream, userNo);
		Translator.Serializer.SaveBoolean(stream, isVsBrownPlay);

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // The exception is thrown before userNo or isVsBrownPlay is assigned, so both keep
            // their previous values.
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V30_2_MainPlayStartToS.Load() - Invalid message identifier" );
            }
        }

		userNo = Translator.Serializer.LoadLong(stream);
		isVsBrownPlay = Translator.Serializer.LoadBoolean(stream);
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}
