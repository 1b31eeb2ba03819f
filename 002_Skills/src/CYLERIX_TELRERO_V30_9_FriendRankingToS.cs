/*
 * Reads and writes a fixed-size message carrying userNo, isSingleMode and rankingOffset through
 * the XDR Serializer, behind an optional 4-byte identifier header. GetLength, Save and Load walk
 * the same fields in the same order. bSubMessageFlag decides in all three whether the header is
 * present, so the writer and the reader must set it the same way.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class CYLERIX_TELRERO_V30_9_FriendRankingToS : IMessage {
	public const int nMsgID = 0x037A24FA;
	/// <summary>
	/// When true, the message is embedded in another one and leaves out its identifier header. It
	/// starts false.
	/// </summary>
	private bool bSubMessageFlag;

	public long userNo;
	public bool isSingleMode;
	public uint rankingOffset;

	public CYLERIX_TELRERO_V30_9_FriendRankingToS() {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override string GetName() {
		return "CYLERIX_TELRERO_V30_9_FriendRankingToS";
	}

	public override int GetLength() {
		int nSize = 0;

		if (bSubMessageFlag == false) {
			nSize += Serializer.GetIntLength(nMsgID);
		}	// if

		nSize += Serializer.GetLongLength(userNo);
		nSize += Serializer.GetBooleanLength(isSingleMode);
		nSize += Serializer.GetUIntLength(rankingOffset);
		return nSize;
	}	// GetLength()

	public override void Save(BinaryWriter stream) {
		if (bSubMessageFlag == false) {
			// HostToNetworkOrder puts the identifier in big-endian byte order before BinaryWriter
			// writes its four bytes.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}	// if

		Serializer.SaveLong(stream, userNo);
		Serializer.SaveBoolean(stream, isSingleMode);
		Serializer.SaveUInt(stream, rankingOffset);
	}	// Save()

	public override void Load(BinaryReader stream) {
		if (bSubMessageFlag == false) {
			int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nReadMsgID != nMsgID) {
				throw new XDRException("CYLERIX_TELRERO_V30_9_FriendRankingToS.Load() - Invalid message identifier");
			}	// if
		}	// fi

		userNo = Serializer.LoadLong(stream);
		isSingleMode = Serializer.LoadBoolean(stream);
		rankingOffset = Serializer.LoadUInt(stream);
	}	// Load()

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}	// SetSubMessageFlag()

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}	// GetSubMessageFlag()


}	// CYLERIX_TELRERO_V30_9_FriendRankingToS
