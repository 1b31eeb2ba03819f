/*
 * A popup with a title, a message and refill, request and close buttons. Show places it in front
 * of the UI camera with an input blocker attached. Every button handler ends in Close, which
 * returns both objects to _popups and deactivates them.
 */
using UnityEngine;

public class HeartRefill : Sprite
{
    public SpriteText       _title;
    public SpriteText       _message;
    public UIButton         _inputblocker;
    public Transform        _popups;

    public override void Start()
    {
        base.Start();
    }

    public void Show(string title, string message)
    {
        _title.Text = title;
        _message.Text = message;

        // The popup goes 30 units along z from the first UI camera's position. The blocker becomes
        // its child 1 unit further along local z and moves with it until Close reparents it.
        Camera cam = UIManager.instance.uiCameras[0].camera;
        Vector3 fixedPos = cam.transform.position;
        fixedPos.z += 30f;
        transform.position = fixedPos;

        _inputblocker.transform.parent = transform;
        _inputblocker.transform.localPosition = new Vector3(0f, 0f, 1f);

        Speaker.instance.Play(SoundTags.Guide);
    }

    void OnCloseButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Close);
        Close();
    }

    void Close()
    {
        transform.parent = _popups;
        gameObject.SetActive(false);

        _inputblocker.transform.parent = _popups;
        _inputblocker.gameObject.SetActive(false);
    }

    void OnRefillButtonClicked()
    {
        Logger.LogWarning("on refill button clicked");

        LpLobbyControl.instance.OnHeartPlusButtonClicked();
        Close();
    }

    void OnRequestButtonClicked()
    {
        Logger.LogWarning("on request button clicked");

        Speaker.instance.Play(SoundTags.Button);
        LpLobbyControl.instance.SetState(LobbyState.RequestHeart, true);
        Close();
    }
}
