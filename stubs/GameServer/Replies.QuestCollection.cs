// Game server stand-in: the quest collection event (its samba carnival screen). Eight missions in
// turn, mission n popping 10 × (n + 1) blocks over plays; each done gives its reward (rubies, hearts
// or coins in turn) and the reward message is sent.
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	const int QUEST_MISSIONS = 8;
	const byte QCT_TP_SAMBA_FESTIVAL = 6;
	// Mission n's reward: rubies, hearts or coins in turn.
	static readonly int[] _questRewardTypes = { 1, 2, 4 }, _questRewardCounts = { 5, 3, 500 };

	static void JoinQuestCollection(Member member, List<IMessage> extras)
	{
		XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC open = new XXP_LINEPANGPANG_V31_9_OpenQuestCollectionEventToC();
		open.isOpen = true;
		open.type = QCT_TP_SAMBA_FESTIVAL;
		extras.Add(open);
	}

	static bool ApplyQuestCollection(Member member, IMessage request, IMessage reply, Dictionary<string, long> result)
	{
		long mission = member["questMission"];
		if (reply is XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC) {
			XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC main = (XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC) reply;
			for (int n = 0; n < QUEST_MISSIONS; n++) {
				XXP_TELRERO_V31_7_QuestCollectionRewardInfo info = new XXP_TELRERO_V31_7_QuestCollectionRewardInfo();
				info.rewardType = _questRewardTypes[n % 3];
				info.rewardCount = (uint) _questRewardCounts[n % 3];
				main.rewardInfo.Add(info);
			}
			result["missionNo"] = mission;
			if (mission < QUEST_MISSIONS) {
				result["goalPoint"] = 10 * (mission + 1);
				result["curPoint"] = member["questPoint"];
				main.missionTitle = "Pop " + result["goalPoint"] + " blocks";
			}
			Period(result);
			return true;
		}
		if (request is XXP_TELRERO_V40_0_SinglePlayResultToS && mission < QUEST_MISSIONS) {
			foreach (ushort blocks in ((XXP_TELRERO_V40_0_SinglePlayResultToS) request).blockCount) member["questPoint"] += blocks;
			if (member["questPoint"] >= 10 * (mission + 1)) {
				XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC reward = new XXP_LINEPANGPANG_V31_9_QuestCollectionEventRewardToC();
				reward.missionNo = (byte) mission;
				reward.rewardItemId = (ushort) _questRewardTypes[mission % 3];
				Give(member, reward.rewardItemId, _questRewardCounts[mission % 3]);
				member["questMission"] += 1;
				member["questPoint"] = 0;
				member.outbox.Add(reward);
			}
		}
		return false;
	}
}
