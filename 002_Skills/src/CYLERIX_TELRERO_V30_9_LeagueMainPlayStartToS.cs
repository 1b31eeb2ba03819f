/*
 * Reads and writes a message whose only payload is userNo, preceded by the 4-byte identifier
 * header unless bSubMessageFlag is set.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToS : IMessage {
	public const int nMsgID = 0x0F8DFBBA;
	private bool bSubMessageFlag;

	public long userNo;

	public CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToS() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToS";
	}

	public override int GetLength() {
		int nSize = 0;

		if (bSubMessageFlag == false) {
			nSize += Serializer.GetIntLength(nMsgID);
		}	// if

		// The size is the header (when present) plus the length Serializer reports for userNo,
		// which matches exactly what Save writes.
		nSize += Serializer.GetLongLength(userNo);
		return nSize;
	}	// GetLength()

	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}	// if

		Serializer.SaveLong(stream, userNo);
	}	// Save()

	public override void Load(BinaryReader stream) {
		// Load checks the flag the same way Save does. A sub-message loaded with the flag false
		// would read payload bytes as an identifier and fail the check.
		if (bSubMessageFlag == false) {
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID) {
				throw new XDRException("CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToS.Load() - Invalid message identifier");
			}	// if
		}	// fi

		userNo = Serializer.LoadLong(stream);
	}	// Load()

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}	// SetSubMessageFlag()

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}	// GetSubMessageFlag()


}	// CYLERIX_TELRERO_V30_9_LeagueMainPlayStartToS
