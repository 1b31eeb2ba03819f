/*
 * Encodes and decodes a reply to a hatch request. The reply holds an error code, a list of
 * per-hatch result entries, a cash amount, two groups of bonus-score level, min, max and value,
 * and an event type. GetLength, Save and Load visit the fields in one shared order, so the size
 * GetLength predicts matches what Save writes and Load reads back. The private sub-message flag
 * steers all three at once: while false, each also handles a leading 4-byte identifier; while
 * true, that header is skipped.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

public sealed class XXP_TELRERO_V29_4_HatchPetNormalCashToC : XDR.IMessage
{
	/// <summary>
	/// Written big-endian ahead of the body when the message stands alone; Load rejects any other
	/// value in that position.
	/// </summary>
	public const int nMsgID = 98959002;

	/// <summary>
	/// False from construction. Setting it true drops the identifier from GetLength, Save and Load
	/// together, so writer and reader must agree on it or every later field is read four bytes off.
	/// </summary>
	private bool bSubMessageFlag;

	public int errCode;
	/// <summary>
	/// Starts empty so Save and GetLength work without setup; Load clears and refills this same
	/// list rather than replacing it.
	/// </summary>
	public List<XXP_LINEPANGPANG_V25_HatchPetResultInfo> resultList = new List<XXP_LINEPANGPANG_V25_HatchPetResultInfo>();
	public uint cash;
	public byte preStartBonusScoreLV;
	public uint preStartBonusScoreMin;
	public uint preStartBonusScoreMax;
	public uint preStartBonusScore;
	public byte startBonusScoreLV;
	public uint startBonusScoreMin;
	public uint startBonusScoreMax;
	public uint startBonusScore;
	public sbyte petEvtType;

	public XXP_TELRERO_V29_4_HatchPetNormalCashToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_4_HatchPetNormalCashToC";
	}

	public override int GetLength()
	{
		int result = 0;

		if (!bSubMessageFlag) {
			result += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		result += XDR.Translator.Serializer.GetIntLength(errCode);

		// The count prefix is a raw Int32 written with BinaryWriter.Write(int), which always takes
		// four bytes.
		result += 4; // Length of resultList
		foreach (XDR.IMessage element in resultList) {
			result += XDR.Translator.Serializer.GetMessageLength(element);
		}

		result += XDR.Translator.Serializer.GetUIntLength(cash);

		result += XDR.Translator.Serializer.GetByteLength(preStartBonusScoreLV);

		result += XDR.Translator.Serializer.GetUIntLength(preStartBonusScoreMin);

		result += XDR.Translator.Serializer.GetUIntLength(preStartBonusScoreMax);

		result += XDR.Translator.Serializer.GetUIntLength(preStartBonusScore);

		result += XDR.Translator.Serializer.GetByteLength(startBonusScoreLV);

		result += XDR.Translator.Serializer.GetUIntLength(startBonusScoreMin);

		result += XDR.Translator.Serializer.GetUIntLength(startBonusScoreMax);

		result += XDR.Translator.Serializer.GetUIntLength(startBonusScore);

		result += XDR.Translator.Serializer.GetSByteLength(petEvtType);

		return result;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		XDR.Translator.Serializer.SaveInt(stream, errCode);

		// The element count goes first in network byte order, so three entries become 00 00 00 03,
		// followed by each entry's own encoding.
		stream.Write(IPAddress.HostToNetworkOrder(resultList.Count));
		foreach (XDR.IMessage element in resultList) {
			XDR.Translator.Serializer.SaveMessage(stream, element);
		}

		XDR.Translator.Serializer.SaveUInt(stream, cash);

		XDR.Translator.Serializer.SaveByte(stream, preStartBonusScoreLV);

		XDR.Translator.Serializer.SaveUInt(stream, preStartBonusScoreMin);

		XDR.Translator.Serializer.SaveUInt(stream, preStartBonusScoreMax);

		XDR.Translator.Serializer.SaveUInt(stream, preStartBonusScore);

		XDR.Translator.Serializer.SaveByte(stream, startBonusScoreLV);

		XDR.Translator.Serializer.SaveUInt(stream, startBonusScoreMin);

		XDR.Translator.Serializer.SaveUInt(stream, startBonusScoreMax);

		XDR.Translator.Serializer.SaveUInt(stream, startBonusScore);

		XDR.Translator.Serializer.SaveSByte(stream, petEvtType);
	}

	/// <summary>
	/// Reads in exactly the order Save writes; adding or moving a field means changing GetLength,
	/// Save and Load together.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong identifier throws XDRException before any field is assigned, so the object
			// keeps its previous values.
			if (msgID != nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V29_4_HatchPetNormalCashToC.Load() - Invalid message identifier");
			}
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);

		resultList.Clear();
		// A zero or negative count makes the loop run no times and leaves the list empty.
		int resultList_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int loop = 0; loop < resultList_Length; loop++) {
			XXP_LINEPANGPANG_V25_HatchPetResultInfo element = new XXP_LINEPANGPANG_V25_HatchPetResultInfo();
			XDR.Translator.Serializer.LoadMessage(stream, element);
			resultList.Add(element);
		}

		cash = XDR.Translator.Serializer.LoadUInt(stream);

		preStartBonusScoreLV = XDR.Translator.Serializer.LoadByte(stream);

		preStartBonusScoreMin = XDR.Translator.Serializer.LoadUInt(stream);

		preStartBonusScoreMax = XDR.Translator.Serializer.LoadUInt(stream);

		preStartBonusScore = XDR.Translator.Serializer.LoadUInt(stream);

		startBonusScoreLV = XDR.Translator.Serializer.LoadByte(stream);

		startBonusScoreMin = XDR.Translator.Serializer.LoadUInt(stream);

		startBonusScoreMax = XDR.Translator.Serializer.LoadUInt(stream);

		startBonusScore = XDR.Translator.Serializer.LoadUInt(stream);

		petEvtType = XDR.Translator.Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
