/*
 * Reads and writes a two-field message, userNo followed by rankingOffset, behind the same optional
 * network-order identifier header as the other messages. GetLength, Save and Load must keep that
 * field order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_TELRERO_V30_9_LastLeagueRankingToS : IMessage {
	public const int nMsgID = 0x0ABAB4CA;
	private bool bSubMessageFlag;

	public long userNo;
	public int rankingOffset;

	public CYLERIX_TELRERO_V30_9_LastLeagueRankingToS() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_TELRERO_V30_9_LastLeagueRankingToS";
	}

	public override int GetLength() {
		int nSize = 0;

		if (bSubMessageFlag == false) {
			nSize += Serializer.GetIntLength(nMsgID);
		}	// if

		nSize += Serializer.GetLongLength(userNo);
		// rankingOffset is a signed int here, unlike the uint offset in the friend ranking
		// message, so negative values survive a round trip.
		nSize += Serializer.GetIntLength(rankingOffset);
		return nSize;
	}	// GetLength()

	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}	// if

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveInt(stream, rankingOffset);
	}	// Save()

	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false) {
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched identifier means the bytes belong to another message type, so Load
			// stops with XDRException before reading any field.
			if (nReadMsgID != nMsgID) {
				throw new XDRException("CYLERIX_TELRERO_V30_9_LastLeagueRankingToS.Load() - Invalid message identifier");
			}	// if
		}	// fi

		userNo = Serializer.LoadLong(stream);
		rankingOffset = Serializer.LoadInt(stream);
	}	// Load()

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}	// SetSubMessageFlag()

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}	// GetSubMessageFlag()


}	// CYLERIX_TELRERO_V30_9_LastLeagueRankingToS
