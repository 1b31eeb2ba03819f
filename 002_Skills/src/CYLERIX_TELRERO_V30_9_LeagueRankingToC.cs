/*
 * Reads and writes a ranking message holding an error code, myRanking and myScore,
 * remainLeagueSec, a ticket count, rankingOffset and a list of
 * CYLERIX_TELRERO_V9_4_LeagueRankingInfo entries. The list goes last, as a 4-byte network-order
 * count followed by each entry through Serializer.SaveMessage. Load rebuilds the list with one new
 * entry object per count. GetLength must add the same pieces, including the 4-byte count, so that
 * a buffer sized from it matches what Save writes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_TELRERO_V30_9_LeagueRankingToC : IMessage {
	public const int nMsgID = 0x01A5815A;
	private bool bSubMessageFlag;

	public int errCode;
	public uint myRanking;
	public uint myScore;
	public long remainLeagueSec;
	public byte leagueTicketCount;
	public int rankingOffset;
	public List<CYLERIX_TELRERO_V9_4_LeagueRankingInfo> leagueRankingList = new List<CYLERIX_TELRERO_V9_4_LeagueRankingInfo>();

	public CYLERIX_TELRERO_V30_9_LeagueRankingToC() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_TELRERO_V30_9_LeagueRankingToC";
	}

	public override int GetLength() {
		int nSize = 0;

		if (bSubMessageFlag == false) {
			nSize += Serializer.GetIntLength(nMsgID);
		}	// if

		nSize += Serializer.GetIntLength(errCode);
		nSize += Serializer.GetUIntLength(myRanking);
		nSize += Serializer.GetUIntLength(myScore);
		// remainLeagueSec is a long on the wire, so it is counted with GetLongLength, not
		// GetIntLength.
		nSize += Serializer.GetLongLength(remainLeagueSec);
		nSize += Serializer.GetByteLength(leagueTicketCount);
		nSize += Serializer.GetIntLength(rankingOffset);
		nSize += sizeof(int);
		// Each entry's size comes from Serializer.GetMessageLength, so entries of differing
		// lengths are summed one by one; two entries add their two lengths to the 4-byte count.
		foreach (IMessage o in leagueRankingList) {
			nSize += Serializer.GetMessageLength(o);
		}	// foreach
		return nSize;
	}	// GetLength()

	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}	// if

		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, myRanking);
		Serializer.SaveUInt(stream, myScore);
		Serializer.SaveLong(stream, remainLeagueSec);
		Serializer.SaveByte(stream, leagueTicketCount);
		Serializer.SaveInt(stream, rankingOffset);
		stream.Write(IPAddress.HostToNetworkOrder(leagueRankingList.Count));
		foreach (IMessage o in leagueRankingList) {
			Serializer.SaveMessage(stream, o);
		}	// foreach
	}	// Save()

	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false) {
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID) {
				throw new XDRException("CYLERIX_TELRERO_V30_9_LeagueRankingToC.Load() - Invalid message identifier");
			}	// if
		}	// fi

		errCode = Serializer.LoadInt(stream);
		myRanking = Serializer.LoadUInt(stream);
		myScore = Serializer.LoadUInt(stream);
		remainLeagueSec = Serializer.LoadLong(stream);
		leagueTicketCount = Serializer.LoadByte(stream);
		rankingOffset = Serializer.LoadInt(stream);

		// Clearing the list first makes Load replace, not append to, any entries already present.
		leagueRankingList.Clear();
		int nleagueRankingListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0 ; i<nleagueRankingListLen; i++) {
			CYLERIX_TELRERO_V9_4_LeagueRankingInfo o = new CYLERIX_TELRERO_V9_4_LeagueRankingInfo();
			// The next entry is read from where this one leaves the shared stream, so entries must
			// be loaded strictly in order.
			Serializer.LoadMessage(stream, o);
			leagueRankingList.Add(o);
		}	// for
	}	// Load()

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}	// SetSubMessageFlag()

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}	// GetSubMessageFlag()


}	// CYLERIX_TELRERO_V30_9_LeagueRankingToC
