/*
 * Defines a message with ID 40468474 and converts it to and from a binary stream. It holds an
 * error code, quest counters, a UTF-8 questTitle and two lists of nested messages. GetLength, Save
 * and Load all walk the same fields in the same order. A field added, removed or moved in one of
 * them must change in all three, or the length and the read position will drift. Each list goes
 * out as a four-byte count followed by its elements. The private sub-message flag decides whether
 * the leading ID is counted, written and checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V29_2_QuestMainToC : XDR.IMessage
{
	public const int nMsgID = 40468474;
	/// <summary>
	/// When true, the ID header is left out of the length, the output and the check on input. The
	/// writer and the reader must agree on this setting, or every later field is read four bytes
	/// off.
	/// </summary>
	private bool bSubMessageFlag;

	public int errCode;
	public UInt32 remainPlayCount;
	public UInt32 lastQuestNo;
	public UInt32 questNo;
	public string questTitle;
	public UInt32 goalCount;
	public UInt32 curCount;
	public UInt32 immediateCommitPrice;
	/// <summary>
	/// Starts empty rather than null, so Save and GetLength can enumerate it before any data is
	/// set. Load clears and refills this same instance.
	/// </summary>
	public List<XXP_LINEPANGPANG_V25_QuestUserInfo> questUserList = new List<XXP_LINEPANGPANG_V25_QuestUserInfo>();
	public int myIndex;
	public List<XXP_DALLADOR_V25_QuestRewardInfo> questRewardList = new List<XXP_DALLADOR_V25_QuestRewardInfo>();
	public int helpBtnType;

	public XXP_LINEPANGPANG_V29_2_QuestMainToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_LINEPANGPANG_V29_2_QuestMainToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V29_2_QuestMainToC";
	}

	/// <summary>
	/// Sums the sizes of the fields Save writes, in the same order. With two quest users and no
	/// rewards, the total is: the ID if this is not a sub-message, the scalars, 4 plus both users'
	/// lengths, myIndex, 4 for the empty reward count, and helpBtnType.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if (this.bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V29_2_QuestMainToC.nMsgID);
		}
		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.remainPlayCount);
		nLength += Serializer.GetUIntLength(this.lastQuestNo);
		nLength += Serializer.GetUIntLength(this.questNo);
		nLength += Serializer.GetStringLength(this.questTitle, "utf-8");
		nLength += Serializer.GetUIntLength(this.goalCount);
		nLength += Serializer.GetUIntLength(this.curCount);
		nLength += Serializer.GetUIntLength(this.immediateCommitPrice);
		// This literal 4 matches the four-byte int that Save writes for the list count through
		// BinaryWriter.Write(int).
		nLength += 4;
		foreach (XDR.IMessage element in this.questUserList)
		{
			nLength += Serializer.GetMessageLength(element);
		}
		nLength += Serializer.GetIntLength(this.myIndex);
		nLength += 4;
		foreach (XDR.IMessage element in this.questRewardList)
		{
			nLength += Serializer.GetMessageLength(element);
		}
		nLength += Serializer.GetIntLength(this.helpBtnType);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V29_2_QuestMainToC.nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.remainPlayCount);
		Serializer.SaveUInt(stream, this.lastQuestNo);
		Serializer.SaveUInt(stream, this.questNo);
		Serializer.SaveString(stream, this.questTitle, "utf-8");
		Serializer.SaveUInt(stream, this.goalCount);
		Serializer.SaveUInt(stream, this.curCount);
		Serializer.SaveUInt(stream, this.immediateCommitPrice);
		// The count is put in network byte order before BinaryWriter writes it, so the reader must
		// reverse it with NetworkToHostOrder, as Load does.
		stream.Write(IPAddress.HostToNetworkOrder(questUserList.Count));
		foreach (XXP_LINEPANGPANG_V25_QuestUserInfo element in this.questUserList)
		{
			Serializer.SaveMessage(stream, element);
		}
		Serializer.SaveInt(stream, this.myIndex);
		stream.Write(IPAddress.HostToNetworkOrder(questRewardList.Count));
		foreach (XXP_DALLADOR_V25_QuestRewardInfo element in this.questRewardList)
		{
			Serializer.SaveMessage(stream, element);
		}
		Serializer.SaveInt(stream, this.helpBtnType);
	}

	public override void Load(BinaryReader stream)
	{
		if (this.bSubMessageFlag == false)
		{
			// The ID arrives in network byte order and is converted back before the comparison. A
			// mismatch throws before any field is assigned.
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != XXP_LINEPANGPANG_V29_2_QuestMainToC.nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V29_2_QuestMainToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		this.remainPlayCount = Serializer.LoadUInt(stream);
		this.lastQuestNo = Serializer.LoadUInt(stream);
		this.questNo = Serializer.LoadUInt(stream);
		this.questTitle = Serializer.LoadString(stream, "utf-8");
		this.goalCount = Serializer.LoadUInt(stream);
		this.curCount = Serializer.LoadUInt(stream);
		this.immediateCommitPrice = Serializer.LoadUInt(stream);
		// Clearing first stops a reused instance from appending to its old list. A zero or
		// negative count leaves the list empty, because the loop never runs.
		this.questUserList.Clear();
		int nQuestUserListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nQuestUserListLength; ++i)
		{
			// A fresh element is created for each entry, so the list never holds the same object
			// twice.
			XXP_LINEPANGPANG_V25_QuestUserInfo element = new XXP_LINEPANGPANG_V25_QuestUserInfo();
			Serializer.LoadMessage(stream, element);
			this.questUserList.Add(element);
		}
		this.myIndex = Serializer.LoadInt(stream);
		this.questRewardList.Clear();
		int nQuestRewardListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nQuestRewardListLength; ++i)
		{
			XXP_DALLADOR_V25_QuestRewardInfo element = new XXP_DALLADOR_V25_QuestRewardInfo();
			Serializer.LoadMessage(stream, element);
			this.questRewardList.Add(element);
		}
		this.helpBtnType = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
