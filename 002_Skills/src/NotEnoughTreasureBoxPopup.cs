using UnityEngine;

/// <summary>
/// Tells the player there is no treasure chest to open; its close button destroys it.
/// </summary>
public class NotEnoughTreasureBoxPopup : MonoBehaviour
{
	public UIButton _closeButton;

	public void Open()
	{
		gameObject.SetActive(true);
		_closeButton.scriptWithMethodToInvoke = this;
		_closeButton.methodToInvoke = "OnCloseButtonClicked";
	}

	void OnCloseButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Close);
		Destroy(gameObject);
	}
}
