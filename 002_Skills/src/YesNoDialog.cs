/*
 * Shows one shared modal dialog with either a yes/no pair or a single okay button, on a small or
 * medium panel. The instance property creates the dialog from a Resources prefab when none exists.
 * Each static Show method lays out the panel and buttons, then hands the message and callbacks to
 * _Show, which places the dialog in front of the first UI camera and turns it on. OnOkay and
 * OnDeny hide it, undo any camera mask change and then run the stored callback; Close dismisses it
 * without running either callback.
 */
using System;
using UnityEngine;

public class YesNoDialog : CaramelBehaviour
{
	static YesNoDialog _instance;
	public SpriteText message;
	public GameObject _smallPopup;
	public GameObject _mediumPopup;
	public Transform _okButton;
	public Transform _yesNoStyle;
	public Transform _okayStyle;
	Action _okay;
	Action _deny;
	public Transform _yesNoStyleDeny;
	public Transform _yesNoStyleOkay;
	public SpriteText _yesNoStyleDenyAirAmorMSG;
	public SpriteText _yesNoStyleOkayAirAmorMSG;
	public SpriteText _yesNoStyleDenyMSG;
	public SpriteText _yesNoStyleOkayMSG;
	bool layerChanged;
	bool shown;
	public PackedSprite _toppingImage;
	public static YesNoDialog instance
	{
		get
		{
			if (!_instance)
			{
				var yesNo = Resources.Load("Prefabs/YesNoDialog") as GameObject;
				yesNo = Instantiate(yesNo) as GameObject;
				_instance = yesNo.GetComponent<YesNoDialog>();
			}

			return _instance;
		}
	}



	void Awake()
	{
		// Whichever dialog wakes last becomes the shared instance, including one created by the
		// instance getter.
		_instance = this;
		_toppingImage.gameObject.SetActive(false);
	}

	/// <summary>
	/// Stays visible only if a Show call already ran before Start; otherwise the newly created
	/// dialog hides itself.
	/// </summary>
	void Start() { if (!shown) gameObject.SetActive(false); }

	public static void Close()
	{
		if (instance.gameObject.activeSelf)
		{
			// Clearing both callbacks first lets OnDeny run its hide, sound and mask reset without
			// calling back into the caller.
			instance._okay = instance._deny = null;
			instance.OnDeny();
		}
	}

	public static void ShowYesNoMedium(string msg, Action okay, Action deny, string yesKey, string noKey)
	{
		var okayStyle = instance._okayStyle;

		instance._smallPopup.SetActive(false);
		instance._mediumPopup.SetActive(true);
		instance.message.transform.localPosition = new Vector3(-2.236328f, 9.456055f, -0.2f);
		instance._yesNoStyleDenyAirAmorMSG.gameObject.SetActive(true);
		instance._yesNoStyleOkayAirAmorMSG.gameObject.SetActive(true);
		instance._yesNoStyleDenyMSG.gameObject.SetActive(false);
		instance._yesNoStyleOkayMSG.gameObject.SetActive(false);

		// The okay button group is taken out of the dialog hierarchy and turned off while _Show
		// runs, then put back at the dialog's local origin afterwards.
		okayStyle.parent = null;

		if (okayStyle.gameObject.activeSelf)
		{
			okayStyle.gameObject.SetActive(false);
		}

		instance._yesNoStyle.gameObject.SetActive(true);
		// The medium yes/no layout puts the caller's yesKey and noKey captions on the alternate
		// label pair; ShowYesNo shows the other pair instead.
		instance._yesNoStyleDenyAirAmorMSG.text = noKey;
		instance._yesNoStyleOkayAirAmorMSG.text = yesKey;

		instance._yesNoStyleOkay.transform.localPosition = new Vector3(110f, -183f, -0.2f);
		instance._yesNoStyleDeny.transform.localPosition = new Vector3(-110f, -183f, -0.2f);

		instance._Show(msg, okay, deny);

		okayStyle.parent = instance.transform;
		okayStyle.localPosition = Vector3.zero;
	}

	public static void ShowOkayMedium(string msg, Action okay, Action deny)
	{
		var yesNoStyle = instance._yesNoStyle;

		instance._smallPopup.SetActive(false);
		instance._mediumPopup.SetActive(true);
		instance.message.transform.localPosition = new Vector3(-2.236328f, 9.456055f, -0.2f);

		yesNoStyle.parent = null;

		if (yesNoStyle.gameObject.activeSelf)
		{
			yesNoStyle.gameObject.SetActive(false);
		}

		instance._okayStyle.gameObject.SetActive(true);
		instance._okButton.localPosition = new Vector3(-1.42041f, -201.1758f, -0.1f);

		instance._Show(msg, okay, deny);

		yesNoStyle.parent = instance.transform;
		yesNoStyle.localPosition = Vector3.zero;
	}

	public static void ShowOkay(string msg, Action okay, Action deny)
	{
		var yesNoStyle = instance._yesNoStyle;

		instance._smallPopup.SetActive(true);
		instance._mediumPopup.SetActive(false);
		instance.message.transform.localPosition = new Vector3(-2.236328f, 54.03809f, -0.2f);

		yesNoStyle.parent = null;

		if (yesNoStyle.gameObject.activeSelf)
		{
			yesNoStyle.gameObject.SetActive(false);
		}

		instance._okayStyle.gameObject.SetActive(true);
		instance._okButton.localPosition = new Vector3(-1.42041f, -83.81146f, -0.1f);

		instance._Show(msg, okay, deny);

		yesNoStyle.parent = instance.transform;
		yesNoStyle.localPosition = Vector3.zero;
	}

	public void OnFlavor(Flavor flavor)
	{
		if (flavor.kind == "Disconnected.Lobby")
		{
			if (flavor.gone)
			{
				// Unsubscribes on the first reconnect notice, then closes the dialog only if it
				// still shows the forced-disconnection text, leaving other messages open.
				RemoveHandler(ref caramel.OnFlavor, OnFlavor);

				if (gameObject.activeSelf && message.Text == StringValues.ForcedDisconnection)
				{
					Logger.Log("Dialog :: restoring succeeded...");

					Close();
				}
			}
		}
	}

	public static void ShowYesNo(string msg, Action okay, Action deny)
	{
		var okayStyle = instance._okayStyle;

		instance._smallPopup.SetActive(true);
		instance._mediumPopup.SetActive(false);
		instance.message.transform.localPosition = new Vector3(-2.236328f, 54.03809f, -0.2f);
		instance._yesNoStyleDenyAirAmorMSG.gameObject.SetActive(false);
		instance._yesNoStyleOkayAirAmorMSG.gameObject.SetActive(false);
		instance._yesNoStyleDenyMSG.gameObject.SetActive(true);
		instance._yesNoStyleOkayMSG.gameObject.SetActive(true);

		okayStyle.parent = null;

		if (okayStyle.gameObject.activeSelf)
		{
			okayStyle.gameObject.SetActive(false);
		}

		instance._yesNoStyle.gameObject.SetActive(true);
		instance._Show(msg, okay, deny);

		okayStyle.parent = instance.transform;
		okayStyle.localPosition = Vector3.zero;
	}

	void _Show(string msg, Action okay, Action deny)
	{
		var cs = UIManager.instance.uiCameras[0];
		// layerChanged records whether the Default layer had to be added to the first UI camera's
		// mask, so that closing removes only what was added here.
		layerChanged = (cs.mask & (1 << LayerMask.NameToLayer("Default"))) == 0;

		if (layerChanged)
		{
			SetMask(1 << LayerMask.NameToLayer("Default"));
		}

		_okay = okay;
		_deny = deny;
		Vector3 _pos = UIManager.instance.uiCameras[0].camera.transform.position;
		// Places the dialog five units along z from the camera position.
		_pos.z += 5;

		transform.position = _pos;
		shown = true;
		gameObject.SetActive(true);
		message.Text = msg;
	}

	void OnDeny()
	{
		EnableToppingImage(false);
		Speaker.instance.Play(SoundTags.Close);
		gameObject.SetActive(false);

		if (layerChanged)
		{
			ResetMask(1 << LayerMask.NameToLayer("Default"));
			layerChanged = false;
		}

		// Callbacks run after the dialog is hidden and the mask restored, so a callback can open
		// another dialog on the same instance.
		if (_deny != null)
		{
			_deny();
		}
	}

	void OnOkay()
	{
		EnableToppingImage(false);
		Speaker.instance.Play(SoundTags.Button);
		gameObject.SetActive(false);

		if (layerChanged)
		{
			ResetMask(1 << LayerMask.NameToLayer("Default"));
			layerChanged = false;
		}

		if (_okay != null)
		{
			_okay();
		}
	}
    /// <summary>
    /// Every close turns the topping image off, so it has to be enabled again for each dialog that
    /// needs it.
    /// </summary>
    public static void EnableToppingImage(bool bEnable)
    {
        instance._toppingImage.gameObject.SetActive(bEnable);
    }
}
