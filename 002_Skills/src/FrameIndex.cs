/// <summary>
/// Frames won by achievements; each shows its own lock badge (UserFrameControlNew.SettingFrame).
/// </summary>
public enum FrameIndex
{
	FRAME_QUEST_HERO = 40,
	FRAME_LEAUGE_CHAMPION = 67,
	FRAME_QUEST_MASTER = 71,
	FRAME_RAID_MASTER = 87,
	FRAME_QUEST_LEGEND = 96,
}
