/*
 * Fills a candy event popup from a server message with the date range, goal, progress bar, and
 * either a "Complete" label with a check mark or a current/goal count. The view button spawns a
 * help tip, and the OK button plays a close sound and destroys the popup.
 */
using UnityEngine;
using System;

public class DeleteCandyEventPopup : MonoBehaviour
{
	public SpriteText _eventDay;
	public SpriteText _goalCandy;
	public SpriteText _currentCandy;
	public SpriteText _currentCandy_shadow;
	
	public UIProgressBar _candyBarProgress;
	
	public GameObject _checked;

	public void CandyEventMain(XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToC msg)
	{	
		// Each part is zero-padded to two digits, so start 3/1 and end 3/14 shows as "03/01 ~
		// 03/14".
		_eventDay.Text = string.Format("{0:D2}/{1:D2} ~ {2:D2}/{3:D2}", msg.startMon,msg.startDay, msg.endMon, msg.endDay);
		_goalCandy.Text = msg.goalPoint.ToString("N0");
		// The float cast avoids integer division, so 30 of 120 points gives 0.25 instead of 0.
		_candyBarProgress.Value = msg.curPoint/(float)msg.goalPoint;
		// Reaching or passing the goal counts as complete. The shadow label always copies the main
		// label's text.
		if(msg.goalPoint <= msg.curPoint){
			_currentCandy.Text = "Complete";
			_currentCandy_shadow.Text = _currentCandy.Text;
			_checked.SetActive(true);
		}else{
			_currentCandy.Text = msg.curPoint.ToString("N0")+"/"+msg.goalPoint.ToString("N0");
			_currentCandy_shadow.Text = _currentCandy.Text;
			_checked.SetActive(false);
		}
		
	}
	void OnViewButtonClicked()
	{
        Logger.Log("OnViewButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
		UnityEngine.Object _prefab = Resources.Load("Prefabs/HelpTip");
		GameObject helpTip = Instantiate(_prefab) as GameObject;
		helpTip.name = "HelpTip";
		// The tip is placed 10 units below this popup's world z.
		helpTip.transform.localPosition = new Vector3(320,-480,gameObject.transform.position.z-10);
		helpTip.GetComponent<HelpTip>().ShowHelpCandyBlock();

	}

	void OnOkButtonClicked()
	{
        Logger.Log("OnOkButtonClicked");
        Speaker.instance.Play(SoundTags.Close);
        DestroyThisPopUp();
	}
	void DestroyThisPopUp()
	{
		gameObject.SetActive(false);
		// Deactivating first hides the popup at once, because Destroy only takes effect at the end
		// of the frame.
		GameObject.Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
}
