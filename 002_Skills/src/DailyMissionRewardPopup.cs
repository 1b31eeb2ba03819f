/*
 * Shows the popup for a completed daily mission. It lights one to three stars, shifts their
 * container so the row lines up, picks the text by star count, and queues itself as a notification
 * in front of the main camera. Closing pumps the notification queue and destroys the popup.
 */
using UnityEngine;

public class DailyMissionRewardPopup : CaramelBehaviour
{
    public GlobalText _rewardText;
    
    public GameObject _starPosition;
    
    public PackedSprite[] _stars;

    /// <summary>
    /// All stars are hidden first, then the first grade stars are shown. The container x is 0 for
    /// one or three stars and -30 for two. Any other grade shows no stars and keeps the current x.
    /// </summary>
    public void SetStars(int grade)
    {
        for (int i = 0; i < _stars.Length; i++)
        {
            _stars[i].gameObject.SetActive(false);
        }
        Vector3 _startPos = _starPosition.transform.localPosition;
        switch (grade)
        {
            case 1:
                _stars[0].gameObject.SetActive(true);
                _startPos.x = 0.0f;
                break;
            case 2:
                _stars[0].gameObject.SetActive(true);
                _stars[1].gameObject.SetActive(true);
                _startPos.x = -30.0f;
                break;
            case 3:
                _stars[0].gameObject.SetActive(true);
                _stars[1].gameObject.SetActive(true);
                _stars[2].gameObject.SetActive(true);
                _startPos.x = 0.0f;
                break;
        }
        _starPosition.transform.localPosition = _startPos;
    }

    public void ShowCompletePopup(XXP_LINEPANGPANG_V24_MissionCompleteToC msg)
    {
        // Detaches from any parent, so the camera-based position below is in world space.
        base.gameObject.transform.parent = null;
        var pos = Camera.main.transform.position;
        pos.z += 30f;

        SetStars(msg.star);
        // Only exactly one star uses the one-star text; every other count, including 0, gets the
        // two-or-three-star text.
        if (msg.star == 1)
        {
            _rewardText.Text = StringValues.DailyMission1StarComplete;
        }
        else
        {
            _rewardText.Text = StringValues.DailyMission23StarComplete;
        }
        controller.PushNotification(transform, pos);
    }

    void OnCloseButtonClicked()
    {
        Debug.Log("LastLeagueReward >> OnCloseButtonClicked");       
		Speaker.instance.Play(SoundTags.Close);     
        // The queue is pumped before the popup is destroyed, so the next notification can follow.
        controller.PumpNotification();
        Destroy(base.gameObject);
    }
}
