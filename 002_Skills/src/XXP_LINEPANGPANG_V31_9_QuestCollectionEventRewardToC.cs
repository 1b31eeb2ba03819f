/*
 * Carries a byte missionNo and a ushort rewardItemId between the stream and this object. Save
 * writes the optional ID header and then the two fields, Load validates the header and reads them
 * back in the same order, and GetLength sums those sizes.
 */
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC : XDR.IMessage
{
	public const int nMsgID = 162715818;
	private bool bSubMessageFlag;
	public byte missionNo;
	public ushort rewardItemId;
	public XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC";
	}
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetByteLength(missionNo);
		// Sized as a ushort, so rewardItemId ranges from 0 to 65535, and Save and Load must keep
		// using the ushort calls.
		return length + XDR.Translator.Serializer.GetUShortLength(rewardItemId);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveByte(stream, missionNo);
		XDR.Translator.Serializer.SaveUShort(stream, rewardItemId);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The header is read in network byte order and must equal nMsgID, or XDRException is
			// thrown before any field is set.
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC.Load() - Invalid message identifier");
			}
		}
		// Read before rewardItemId, matching the order Save writes them.
		missionNo = XDR.Translator.Serializer.LoadByte(stream);
		rewardItemId = XDR.Translator.Serializer.LoadUShort(stream);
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
