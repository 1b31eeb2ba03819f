/*
 * A sprite popup that shows a text message and, when confirmed or closed, moves itself back under
 * the popups transform and deactivates.
 */
using UnityEngine;

public class RubyGiftPopup : PackedSprite
{
    #region 
    public GlobalText _textMessage;
    public Transform _popups;
    #endregion

    #region MonoBehaviour Functions
    public override void Start()
    {
        base.Start();
        // With no popups transform assigned, the root object named "popups" is found by path at
        // start.
        if (!_popups)
        {
            GameObject overlays = GameObject.Find("/popups");
            if (!overlays)
            {
                Debug.LogError("unable to find popups");
            }
            _popups = overlays.transform;
        }
    }
    #endregion

    #region UserDefined Function
    public void ShowTextMessage(string text)
    {
        _textMessage.Text = text;
        _textMessage.Hide(false);
    }
    void OnConfirmButtonClicked()
    {
        OnCloseButtnClicked();
    }

    void OnCloseButtnClicked()
    {
        transform.parent = _popups;
        gameObject.SetActive(false);
    }
    #endregion
}
