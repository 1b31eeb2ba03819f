/*
 * Fills a lobby info popup from one server message that holds the weekly mission and the current
 * pop quest. SetDailyInfoPopup activates and positions the popup and fills every field. Each
 * button handler then plays a sound, acts, and destroys the popup.
 */
using UnityEngine;

public class DailyInfoPopup: MonoBehaviour
{
	public PackedSprite		_dailyDayOfName = null;		
	public SpriteText		_dailyLeftTime = null;
	public SpriteText		_dailyMissionDesc = null;
	
	public GameObject		_labelQuest = null;
	public GameObject		_currentQuest = null;
	public SpriteText		_questFloorCount = null;
	
	public SpriteText		_questMissionDesc = null;
	public SpriteText		_questMissionDesc_shadow = null;
	public GameObject		_questPrgImage = null;
	public SpriteText		_questPrgDesc = null;
	
	public GameObject		_allComplete = null;
	
	public void SetDailyInfoPopup(XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC msg)
	{
		gameObject.SetActive(true);
		CaramelBehaviour.AdjustPosition(transform, 20);
		
		int day_of_week = (int)msg.weeklyMissionInfo.dayOfWeek;
		
		bool isJapanese = LPUIManager.language == SystemLanguage.Japanese;
		int langType;
		// The day-name sprite uses frame set 0 for Japanese and 1 for every other language.
		if(isJapanese)
			langType = 0;
		else
			langType = 1;

		_dailyDayOfName.SetFrame(day_of_week, langType);
		_dailyDayOfName.PauseAnim();
		_dailyMissionDesc.Text = msg.weeklyMissionInfo.missionTitle;
		
		if(msg.weeklyMissionInfo.remainSec > 0)
		{
			// Seconds become hours and leftover minutes, and leftover seconds are dropped. For
			// example, 7384 s gives 123 min, which shows as 2 hours 3 minutes. A zero or negative
			// value shows the terminated text instead.
			int remainedSecond = (int)(msg.weeklyMissionInfo.remainSec);
			int remainedMin = (remainedSecond / 60);
			int remainedHour = (remainedMin / 60);
			remainedMin = remainedMin % 60;
			
			_dailyLeftTime.Text = string.Format(StringValues.WeeklyResetTime_HourMinute, remainedHour, remainedMin);
		} else
		{
			_dailyLeftTime.Text = StringValues.Terminated;
		} 
		
		// Quest number 0 means no quest yet, so the floor label is hidden and the current-quest
		// prompt is shown.
		if(msg.questInfo.questNo == 0)
		{
			_labelQuest.SetActive(false);
			_currentQuest.SetActive(true);// NO QUEST, find quest now.
		} else
		{
			_labelQuest.SetActive(true);
			_currentQuest.SetActive(false);
			_questFloorCount.Text = string.Format(StringValues.PopQuestFloor, msg.questInfo.questNo);
		}

		// Number 100 is treated as every quest done, so the mission text and progress bar are
		// hidden. Quest 0 still takes the else branch and shows a title and progress.
		if(msg.questInfo.questNo == 100)
		{
			_questMissionDesc.gameObject.SetActive(false);
			_allComplete.SetActive(true);
			_questPrgImage.SetActive(false);
		} else
		{
			_questMissionDesc.gameObject.SetActive(true);
			_allComplete.SetActive(false);
			_questMissionDesc_shadow.Text = _questMissionDesc.Text = msg.questInfo.questTitle;
			_questPrgImage.SetActive(true);
			// Current and goal counts are shown with thousands separators and color tags, the
			// current count in white.
			_questPrgDesc.Text = string.Format("[#ffffff]{0:N0} [#ffed23]/ {1:N0}", msg.questInfo.curCount, msg.questInfo.goalCount);
		}
	}
	
	void DestroyThisPopUp()
	{
		gameObject.SetActive(false);
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();		
	}
	
	void OnCloseButtonClicked()
	{
		Logger.Log.Invoke("OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);	
		DestroyThisPopUp();
	}
	
	public void OnDailyMissionButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);	
		Logger.Log.Invoke("OnDailyMissionButtonClicked");
		LpLobbyControl.instance.SetState(LobbyState.DailyMission, true);
		DestroyThisPopUp();
	}
	
	public void OnPopQuestButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);	
		Logger.Log.Invoke("OnPopQuestButtonClicked");
		PopQuestControl.instance.OnPopQuestButtonClicked();
		LpLobbyControl.instance.RequestPopQuest(0);
		DestroyThisPopUp();
	}
}
