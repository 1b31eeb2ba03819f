/*
 * Defines a request carrying userNo and a result message, both written as an optional 4-byte
 * big-endian ID followed by fields in a fixed order through Translator.Serializer. GetLength, Save
 * and Load list the fields in the same sequence, and Load rejects a stream whose ID does not
 * match. Setting the sub-message flag removes the ID from all three steps.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

/// <summary>
/// With the flag clear, its bytes are the ID header followed by userNo.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_GotchBingoPetToS : IMessage {
    public const int nMsgID = 260269514;

    private bool bSubMessageFlag;


	public long userNo;

    public XXP_LINEPANGPANG_V29_9_GotchBingoPetToS() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_9_GotchBingoPetToS";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetLongLength(userNo);

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveLong(stream, userNo);

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_9_GotchBingoPetToS.Load() - Invalid message identifier" );
            }
        }

		userNo = Translator.Serializer.LoadLong(stream);
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Seven fields in this order: errCode, resultPetID, resultIndex, isNewPetID, ticketCount, the
/// nested bingoBoard and isRewared. GetLength, Save and Load must all keep this order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_GotchBingoPetToC : IMessage {
    public const int nMsgID = 231014458;

    private bool bSubMessageFlag;


	public int errCode;
	public byte resultPetID;
	/// <summary>
	/// Signed, so it ranges from -128 to 127, unlike the unsigned byte fields.
	/// </summary>
	public sbyte resultIndex;
	public bool isNewPetID;
	/// <summary>
	/// Unsigned 32-bit, so it cannot go below zero.
	/// </summary>
	public uint ticketCount;
	/// <summary>
	/// Created at construction and passed to LoadMessage on Load instead of being replaced, so the
	/// field keeps the same instance across loads.
	/// </summary>
	public XXP_TELRERO_V29_9_BingoBoard bingoBoard = new XXP_TELRERO_V29_9_BingoBoard();
	public bool isRewared;

    public XXP_LINEPANGPANG_V29_9_GotchBingoPetToC() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_9_GotchBingoPetToC";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetIntLength(errCode);
		nLength += Translator.Serializer.GetByteLength(resultPetID);
		nLength += Translator.Serializer.GetSByteLength(resultIndex);
		nLength += Translator.Serializer.GetBooleanLength(isNewPetID);
		nLength += Translator.Serializer.GetUIntLength(ticketCount);
		// The board adds whatever size its own GetMessageLength reports.
		nLength += Translator.Serializer.GetMessageLength(bingoBoard);
		nLength += Translator.Serializer.GetBooleanLength(isRewared);

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveInt(stream, errCode);
		Translator.Serializer.SaveByte(stream, resultPetID);
		Translator.Serializer.SaveSByte(stream, resultIndex);
		Translator.Serializer.SaveBoolean(stream, isNewPetID);
		Translator.Serializer.SaveUInt(stream, ticketCount);
		Translator.Serializer.SaveMessage(stream, bingoBoard);
		Translator.Serializer.SaveBoolean(stream, isRewared);

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_9_GotchBingoPetToC.Load() - Invalid message identifier" );
            }
        }

		errCode = Translator.Serializer.LoadInt(stream);
		resultPetID = Translator.Serializer.LoadByte(stream);
		resultIndex = Translator.Serializer.LoadSByte(stream);
		isNewPetID = Translator.Serializer.LoadBoolean(stream);
		ticketCount = Translator.Serializer.LoadUInt(stream);
		Translator.Serializer.LoadMessage(stream, bingoBoard);
		// isRewared sits after the nested board, so its position depends on the board's bytes
		// being read to their exact end.
		isRewared = Translator.Serializer.LoadBoolean(stream);
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}
