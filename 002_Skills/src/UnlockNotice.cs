/*
 * Shows a notice popup placed in front of the first UI camera, with an input blocker behind it.
 * Closing it hides both, moves them back under _popups and returns the lobby to its main state.
 */
using UnityEngine;

public class UnlockNotice : PackedSprite
{
	public UIButton _inputblocker;
	public Transform _popups;

    public override void Start()
    {
        base.Start();
    }

    public void Show(string title, string message)
    {
		var cam = UIManager.instance.uiCameras[0].camera;
		Vector3 pos = cam.transform.position;
		// Places the notice 30 units along z from the camera so it draws in front of the lobby UI.
		pos.z += 30.0f;
		this.transform.position = pos;

		_inputblocker.transform.parent = this.transform;
		_inputblocker.transform.localPosition = new Vector3(0f, 0f, 1f);

		Speaker.instance.Play(SoundTags.Guide);
	}

	void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);

		this.transform.parent = _popups;
		this.gameObject.SetActive(false);

		LpLobbyControl.instance.SetState(LobbyState.Main, true);
		_inputblocker.transform.parent = _popups;
		_inputblocker.gameObject.SetActive(false);
	}
}
