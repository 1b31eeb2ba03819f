/*
 * Reads and writes a ranking message: an error code, myRanking and myScore, the mon and day bytes,
 * rankingOffset, and a count-prefixed list of CYLERIX_TELRERO_V9_4_LeagueRankingInfo entries. Save
 * writes the optional identifier header, then the scalar fields, then a 4-byte network-order count
 * followed by each entry through Serializer.SaveMessage. Load reverses that order and GetLength
 * sums the same pieces, so an added field must go into all three at the same position.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_TELRERO_V30_9_LastLeagueRankingToC : IMessage {
	public const int nMsgID = 0x0B9C66AA;
	private bool bSubMessageFlag;

	public int errCode;
	public uint myRanking;
	public uint myScore;
	public byte mon;
	public byte day;
	public int rankingOffset;
	/// <summary>
	/// Created once with the object and never reassigned here, so Load refills this same list
	/// object.
	/// </summary>
	public List<CYLERIX_TELRERO_V9_4_LeagueRankingInfo> leagueRankingList = new List<CYLERIX_TELRERO_V9_4_LeagueRankingInfo>();

	public CYLERIX_TELRERO_V30_9_LastLeagueRankingToC() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_TELRERO_V30_9_LastLeagueRankingToC";
	}

	public override int GetLength() {
		int nSize = 0;

		if (bSubMessageFlag == false) {
			nSize += Serializer.GetIntLength(nMsgID);
		}	// if

		nSize += Serializer.GetIntLength(errCode);
		nSize += Serializer.GetUIntLength(myRanking);
		nSize += Serializer.GetUIntLength(myScore);
		nSize += Serializer.GetByteLength(mon);
		nSize += Serializer.GetByteLength(day);
		nSize += Serializer.GetIntLength(rankingOffset);
		// Four bytes for the element count that Save writes before the entries, so an empty list
		// still adds 4.
		nSize += sizeof(int);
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
		Serializer.SaveByte(stream, mon);
		Serializer.SaveByte(stream, day);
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
				throw new XDRException("CYLERIX_TELRERO_V30_9_LastLeagueRankingToC.Load() - Invalid message identifier");
			}	// if
		}	// fi

		errCode = Serializer.LoadInt(stream);
		myRanking = Serializer.LoadUInt(stream);
		myScore = Serializer.LoadUInt(stream);
		mon = Serializer.LoadByte(stream);
		day = Serializer.LoadByte(stream);
		rankingOffset = Serializer.LoadInt(stream);

		// Clearing first keeps entries from an earlier Load of this instance from piling up with
		// the new ones.
		leagueRankingList.Clear();
		// A count read as zero or negative leaves the loop unrun and the list empty.
		int nleagueRankingListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i=0 ; i<nleagueRankingListLen; i++) {
			// Each entry gets a fresh object so that list items never share state.
			CYLERIX_TELRERO_V9_4_LeagueRankingInfo o = new CYLERIX_TELRERO_V9_4_LeagueRankingInfo();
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


}	// CYLERIX_TELRERO_V30_9_LastLeagueRankingToC
