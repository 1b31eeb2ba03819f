/*
 * Defines wire messages that implement IMessage and convert a few typed fields to a byte stream
 * and back. Every class works the same way. GetLength adds up the size of an optional 4-byte
 * message ID and of each field. Save writes the ID in network byte order and then the fields
 * through Translator.Serializer, and Load reads them back in the same order after checking the ID.
 * The private sub-message flag, set through SetSubMessageFlag, drops the ID from all three steps,
 * so writer and reader must agree on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

/// <summary>
/// Carries a userNo and a petID byte (0 to 255). Its wire layout is the optional ID, then the long,
/// then the byte.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_EquipPetToS : IMessage {
    /// <summary>
    /// Written as the 4-byte header and compared on Load. The classes here each use a different
    /// value, which lets Load reject a stream that holds another message type.
    /// </summary>
    public const int nMsgID = 229966762;

    /// <summary>
    /// False after construction, so a new message writes and expects its own ID header. When true,
    /// no header is counted, written or read, and the bytes begin with the first field.
    /// </summary>
    private bool bSubMessageFlag;


	public long userNo;
	public byte petID;

    public XXP_LINEPANGPANG_V29_6_EquipPetToS() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_6_EquipPetToS";
    }


    /// <summary>
    /// Meant to equal what Save writes. With the flag clear, it is the serializer's size for nMsgID
    /// plus its sizes for the long and the byte.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetLongLength(userNo);
		nLength += Translator.Serializer.GetByteLength(petID);

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            // On a little-endian host, HostToNetworkOrder swaps the bytes to big-endian.
            // BinaryWriter writes the low byte first, so the most significant byte reaches the
            // wire first.
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveLong(stream, userNo);
		Translator.Serializer.SaveByte(stream, petID);

    }


    /// <summary>
    /// Fields are read in exactly the order Save wrote them. Reordering either side shifts every
    /// later field.
    /// </summary>
    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            // If the writer and reader disagree on the flag, these four bytes come from the first
            // field instead. The comparison then normally fails with XDRException before any field
            // is assigned.
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_6_EquipPetToS.Load() - Invalid message identifier" );
            }
        }

		userNo = Translator.Serializer.LoadLong(stream);
		petID = Translator.Serializer.LoadByte(stream);
	}


    /// <summary>
    /// Set this before GetLength, Save or Load, since it changes the layout that all three use.
    /// </summary>
    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}

public sealed class XXP_LINEPANGPANG_V29_6_EquipPetToC : IMessage {
    public const int nMsgID = 194581338;

    private bool bSubMessageFlag;


	public int errCode;
	/// <summary>
	/// Load passes this existing instance to LoadMessage rather than assigning a new one, so the
	/// field keeps its reference across loads.
	/// </summary>
	public XXP_TELRERO_V29_6_EquipPetSlot equipPetSlot = new XXP_TELRERO_V29_6_EquipPetSlot();

    public XXP_LINEPANGPANG_V29_6_EquipPetToC() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_6_EquipPetToC";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetIntLength(errCode);
		// The nested slot adds whatever size its own GetMessageLength reports, so this total
		// changes with that message's contents.
		nLength += Translator.Serializer.GetMessageLength(equipPetSlot);

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		// errCode goes before the slot on the wire, and Load reads it first too.
		Translator.Serializer.SaveInt(stream, errCode);
		Translator.Serializer.SaveMessage(stream, equipPetSlot);

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_6_EquipPetToC.Load() - Invalid message identifier" );
            }
        }

		errCode = Translator.Serializer.LoadInt(stream);
		Translator.Serializer.LoadMessage(stream, equipPetSlot);
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Same layout as the equip-pet request, with a subPetSlot byte between userNo and petID. The two
/// byte fields must keep that order on both sides.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_EquipSubPetToS : IMessage {
    public const int nMsgID = 201889194;

    private bool bSubMessageFlag;


	public long userNo;
	public byte subPetSlot;
	public byte petID;

    public XXP_LINEPANGPANG_V29_6_EquipSubPetToS() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_6_EquipSubPetToS";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetLongLength(userNo);
		nLength += Translator.Serializer.GetByteLength(subPetSlot);
		nLength += Translator.Serializer.GetByteLength(petID);

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveLong(stream, userNo);
		Translator.Serializer.SaveByte(stream, subPetSlot);
		Translator.Serializer.SaveByte(stream, petID);

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_6_EquipSubPetToS.Load() - Invalid message identifier" );
            }
        }

		userNo = Translator.Serializer.LoadLong(stream);
		subPetSlot = Translator.Serializer.LoadByte(stream);
		petID = Translator.Serializer.LoadByte(stream);
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}

public sealed class XXP_LINEPANGPANG_V29_6_EquipSubPetToC : IMessage {
    public const int nMsgID = 236005578;

    private bool bSubMessageFlag;


	public int errCode;
	/// <summary>
	/// A list is written as a 4-byte count followed by each element. An empty list still costs the
	/// 4 count bytes.
	/// </summary>
	public List<XXP_TELRERO_V29_6_EquipSubPetSlot> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot>();

    public XXP_LINEPANGPANG_V29_6_EquipSubPetToC() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_6_EquipSubPetToC";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetIntLength(errCode);
		// Counts the list's length prefix. Save writes it directly with stream.Write as a raw int,
		// hence sizeof(int), which is 4, rather than a serializer size. For example, with the flag
		// clear and two slots, the total is GetIntLength(nMsgID) + GetIntLength(errCode) + 4 +
		// both slots' GetMessageLength values.
		nLength += sizeof(int);
		foreach ( IMessage lstTemp in equipSubPetSlot ) {
			nLength += Translator.Serializer.GetMessageLength(lstTemp);
		}

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveInt(stream, errCode);
		// On a little-endian host, a list of 3 slots goes out as bytes 00 00 00 03. This matches
		// the NetworkToHostOrder read in Load.
		stream.Write(IPAddress.HostToNetworkOrder(equipSubPetSlot.Count));
		foreach ( IMessage lstTemp in equipSubPetSlot ) {
			Translator.Serializer.SaveMessage(stream, lstTemp);
		}

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_6_EquipSubPetToC.Load() - Invalid message identifier" );
            }
        }

		errCode = Translator.Serializer.LoadInt(stream);
		// Cleared first so that loading into a reused instance replaces the old slots instead of
		// appending to them.
		equipSubPetSlot.Clear();
		// A negative count leaves the list empty, because the loop condition is false at once.
		// Otherwise the loop runs exactly count times, so the count must match the number of
		// elements that follow.
		int equipSubPetSlotLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < equipSubPetSlotLength; ++i ) {
			// A new element is created on each pass, so each list entry is a separate object.
			XXP_TELRERO_V29_6_EquipSubPetSlot lstTemp = new XXP_TELRERO_V29_6_EquipSubPetSlot();
			Translator.Serializer.LoadMessage(stream, lstTemp);
			equipSubPetSlot.Add(lstTemp);
		}
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with userNo and a subPetSlot byte, laid out as the optional ID, the long, then the byte.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToS : IMessage {
    public const int nMsgID = 104736506;

    private bool bSubMessageFlag;


	public long userNo;
	public byte subPetSlot;

    public XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToS() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToS";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetLongLength(userNo);
		nLength += Translator.Serializer.GetByteLength(subPetSlot);

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveLong(stream, userNo);
		Translator.Serializer.SaveByte(stream, subPetSlot);

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToS.Load() - Invalid message identifier" );
            }
        }

		userNo = Translator.Serializer.LoadLong(stream);
		subPetSlot = Translator.Serializer.LoadByte(stream);
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}

public sealed class XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC : IMessage {
    public const int nMsgID = 208571146;

    private bool bSubMessageFlag;


	public int errCode;
	public List<XXP_TELRERO_V29_6_EquipSubPetSlot> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot>();
	/// <summary>
	/// Follows the list on the wire, so it can only be read after every slot has been consumed. A
	/// wrong count or slot size would misplace it.
	/// </summary>
	public byte treasureKeyCount;

    public XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetIntLength(errCode);
		nLength += sizeof(int);
		foreach ( IMessage lstTemp in equipSubPetSlot ) {
			nLength += Translator.Serializer.GetMessageLength(lstTemp);
		}
		// Counted after the list to match its position in Save and Load.
		nLength += Translator.Serializer.GetByteLength(treasureKeyCount);

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveInt(stream, errCode);
		stream.Write(IPAddress.HostToNetworkOrder(equipSubPetSlot.Count));
		foreach ( IMessage lstTemp in equipSubPetSlot ) {
			Translator.Serializer.SaveMessage(stream, lstTemp);
		}
		// Written after the last slot, matching where Load reads it.
		Translator.Serializer.SaveByte(stream, treasureKeyCount);

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_6_OpenSubPetSlotToC.Load() - Invalid message identifier" );
            }
        }

		errCode = Translator.Serializer.LoadInt(stream);
		equipSubPetSlot.Clear();
		int equipSubPetSlotLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < equipSubPetSlotLength; ++i ) {
			XXP_TELRERO_V29_6_EquipSubPetSlot lstTemp = new XXP_TELRERO_V29_6_EquipSubPetSlot();
			Translator.Serializer.LoadMessage(stream, lstTemp);
			equipSubPetSlot.Add(lstTemp);
		}
		// Read last, once the loop has consumed the number of slots given by the count prefix.
		treasureKeyCount = Translator.Serializer.LoadByte(stream);
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Holds only userNo, so with the flag clear its bytes are the ID header followed by the long.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToS : IMessage {
    public const int nMsgID = 74148282;

    private bool bSubMessageFlag;


	public long userNo;

    public XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToS() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToS";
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
                throw new XDRException( "XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToS.Load() - Invalid message identifier" );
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
/// After the header, its body is laid out exactly like EquipSubPetToC's. Only the ID tells the two
/// apart on Load.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToC : IMessage {
    public const int nMsgID = 81232410;

    private bool bSubMessageFlag;


	public int errCode;
	public List<XXP_TELRERO_V29_6_EquipSubPetSlot> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot>();

    public XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToC() {
        bSubMessageFlag = false;

	}

    public override int GetID() {
        return nMsgID;
    }


    public override string GetName() {
        return "XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToC";
    }


    public override int GetLength() {
        int nLength = 0;

        if ( !bSubMessageFlag ) {
            nLength += Translator.Serializer.GetIntLength( nMsgID );
        }

		nLength += Translator.Serializer.GetIntLength(errCode);
		// Four bytes for the raw count prefix that Save writes with stream.Write.
		nLength += sizeof(int);
		foreach ( IMessage lstTemp in equipSubPetSlot ) {
			nLength += Translator.Serializer.GetMessageLength(lstTemp);
		}

        return nLength;
    }


    public override void Save( BinaryWriter stream ) {
        if ( !bSubMessageFlag ) {
            stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
        }

		Translator.Serializer.SaveInt(stream, errCode);
		stream.Write(IPAddress.HostToNetworkOrder(equipSubPetSlot.Count));
		foreach ( IMessage lstTemp in equipSubPetSlot ) {
			Translator.Serializer.SaveMessage(stream, lstTemp);
		}

    }


    public override void Load( BinaryReader stream ) {
        if ( !bSubMessageFlag ) {
            int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( nMessageID != nMsgID ) {
                throw new XDRException( "XXP_LINEPANGPANG_V29_6_SubPetSlotInfoToC.Load() - Invalid message identifier" );
            }
        }

		errCode = Translator.Serializer.LoadInt(stream);
		// Emptied before reading so earlier contents do not survive a reload.
		equipSubPetSlot.Clear();
		int equipSubPetSlotLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for ( int i = 0; i < equipSubPetSlotLength; ++i ) {
			XXP_TELRERO_V29_6_EquipSubPetSlot lstTemp = new XXP_TELRERO_V29_6_EquipSubPetSlot();
			Translator.Serializer.LoadMessage(stream, lstTemp);
			equipSubPetSlot.Add(lstTemp);
		}
	}


    public override void SetSubMessageFlag( bool bSubMessageFlag ) {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag( ) {
        return bSubMessageFlag;
    }
}
