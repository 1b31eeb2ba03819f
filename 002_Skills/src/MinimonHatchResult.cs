/*
 * Shows a single hatched minimon: the big model, a star-grade prefab, the name and skill text,
 * and, when the pet can evolve, an evolution panel with the evolved form's shadow. OK hides the
 * popup, moves it back under the /popups object, and either closes the message-box popup or lets
 * MinimonHatch advance its queue. It then requests fusion or evolution main data for the current
 * lobby state. ClosePopup hides it without advancing and resets the egg.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MinimonHatchResult : MonoBehaviour
{
	public GlobalText[] _minimonName;
	public GameObject _minimon;
	public GameObject _evolvableMinimon;
	public GameObject[] _starArray;
	public GameObject _star;
	public GameObject _newMinimon;
	public GlobalText[] _minimonSkillsText;
	public GameObject _evolutionPopup;
	public UIButton _okButton;
	private bool _evolvable;
	private bool _isMessageBox;

	public static MinimonHatchResult instance
	{
		get;
		private set;
	}

	private void Awake()
	{
		MinimonHatchResult.instance = this;
	}

	/// <summary>
	/// Reparenting under /popups undoes the move under MinimonHatch made in PopupResult.
	/// </summary>
	private void OnOkayButtonClicked()
	{
		Speaker.instance.Play(SoundTags.Button);
		Logger.Log.Invoke("MinimonHatchResult.OnOkayButtonClicked");
		base.gameObject.SetActive(false);
		GameObject gameObject = GameObject.Find("/popups");
		if (null != gameObject)
		{
			base.transform.parent = gameObject.transform;
		}
		if (this._isMessageBox)
		{
			LpLobbyControl.instance._messages._messageOpenPopup.ClosePopup();
		}
		else
		{
			MinimonHatch.instance.MinimonHatchResultOK();
		}
		LpLobbyControl.instance.CheckQuestCompletePopup();
		if (LpLobbyControl.instance.pCurrState == LobbyState.MiniMonFusion)
		{
			CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
			{
				CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_SynthesizePetMainToS), new object[]
				{
					"userNo",
					(Int64)Caramel.instance.user._number
				})
			});
		}
		else if (LpLobbyControl.instance.pCurrState == LobbyState.MiniMonEvolution)
		{
			CaramelBehaviour.LobbyRelay(new XDR.IMessage[]
			{
				CaramelBehaviour.MakeMessage(typeof(XXP_TELRERO_V41_0_EvolvePetMainToS), new object[]
				{
					"userNo",
					(Int64)Caramel.instance.user._number
				})
			});
		}
	}

	public void ClosePopup()
	{
		base.gameObject.SetActive(false);
		GameObject gameObject = GameObject.Find("/popups");
		if (null != gameObject)
		{
			base.transform.parent = gameObject.transform;
		}
		MinimonHatch.instance.StopHatchMinimonEffect();
	}

	/// <summary>
	/// An evolvable result hides and disables OK until the evolution panel is closed. The "new"
	/// marker shows only when count is 1.
	/// </summary>
	public void SetMinimonResult(int minimon, int star, int count, bool evolvable = false, int evolvedPetId = 0, bool isMessageBox = false)
	{
		this._evolvable = evolvable;
		this._isMessageBox = isMessageBox;
		this.MakeMinimon(minimon);
		this.MakeStar(star);
		this.SetMinimonName(minimon);
		this.SetminimonSkillExplain(minimon);
		this._okButton.controlIsEnabled = !evolvable;
		this._okButton.gameObject.SetActive(!evolvable);
		if (this._evolvable)
		{
			this._evolutionPopup.SetActive(true);
			this._evolutionPopup.animation.Play();
			if (this._evolvable)
			{
				this.MakeEvolvableMinimon(evolvedPetId);
			}
		}
		else
		{
			this._evolutionPopup.SetActive(false);
		}
		this._newMinimon.SetActive((count == 1) ? true : false);
	}

	/// <summary>
	/// Without Bootstrap or a /Lobby object, two fixed lines are used instead of MinimonManager.
	/// Lines are joined with newlines and no trailing break; for example, "a" and "b" become
	/// "a\nb".
	/// </summary>
	private void SetminimonSkillExplain(int minimon)
	{
		List<string> list;
		if (!Bootstrap.Exists() && !GameObject.Find("/Lobby"))
		{
			list = new List<string>();
			list.Add("first !");
			list.Add("second !");
		}
		else
		{
			list = MinimonManager.GetMinimonSkillExplain((MinimonList)minimon);
		}
		string text = string.Empty;
		for (int i = 0; i < list.Count; i++)
		{
			text += list[i];
			if (i + 1 != list.Count)
			{
				text += "\n";
			}
		}
		foreach (GlobalText globalText in this._minimonSkillsText)
		{
			globalText.Text = text;
		}
	}

	private void SetMinimonName(int minimon)
	{
		foreach (GlobalText globalText in this._minimonName)
		{
			globalText.Text = MinimonManager.GetMinimonName((MinimonList)minimon);
		}
	}

	/// <summary>
	/// Any previous model is destroyed first, so only the latest result's model stays under this
	/// popup.
	/// </summary>
	private void MakeMinimon(int minimon)
	{
		if (null != this._minimon)
		{
			UnityEngine.Object.Destroy(this._minimon);
		}
		this._minimon = MinimonManager.Instance.CreateBigMinimon(minimon, base.transform);
		if (null != this._minimon)
		{
			this._minimon.transform.localPosition = new Vector3(320f, -400f, -2f);
			this._minimon.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
		}
		MinimonManager.Instance.PlayMinimonSound(minimon);
	}

	private void MakeEvolvableMinimon(int evolvedPetId)
	{
		if (null != this._evolvableMinimon)
		{
			UnityEngine.Object.Destroy(this._evolvableMinimon);
		}
		MinimonBase minimonBase = MinimonManager.Instance.CreateShadow(evolvedPetId, this._evolutionPopup.transform);
		this._evolvableMinimon = minimonBase.gameObject;
		if (null != this._evolvableMinimon)
		{
			this._evolvableMinimon.transform.localPosition = new Vector3(-200f, 25f, -2f);
			this._evolvableMinimon.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Star grades 1 to 5 instantiate _starArray[star - 1]; for example, 3 uses index 2. Any other
	/// grade instantiates no new prefab.
	/// </summary>
	private void MakeStar(int star)
	{
		if (null != this._star)
		{
			UnityEngine.Object.Destroy(this._star);
		}
		switch (star)
		{
		case 1:
			this._star = (UnityEngine.Object.Instantiate(this._starArray[0]) as GameObject);
			break;
		case 2:
			this._star = (UnityEngine.Object.Instantiate(this._starArray[1]) as GameObject);
			break;
		case 3:
			this._star = (UnityEngine.Object.Instantiate(this._starArray[2]) as GameObject);
			break;
		case 4:
			this._star = (UnityEngine.Object.Instantiate(this._starArray[3]) as GameObject);
			break;
		case 5:
			this._star = (UnityEngine.Object.Instantiate(this._starArray[4]) as GameObject);
			break;
		}
		if (null != this._star)
		{
			this._star.transform.parent = base.transform;
			this._star.transform.localPosition = new Vector3(320f, -80f, -1f);
		}
	}

	private void Start()
	{
		// Every language except Japanese shrinks the skill text to character size 30.
		if (LPUIManager.language != SystemLanguage.Japanese)
		{
			for (int i = 0; i < this._minimonSkillsText.Length; i++)
			{
				this._minimonSkillsText[i].characterSize = 30f;
			}
		}
	}

	public void OnEvolutionButtonClicked()
	{
		if (this._isMessageBox)
		{
			LpLobbyControl.instance._messages._messageOpenPopup.ClosePopup();
		}
		LpLobbyControl.instance._minimonMain.OnEvolutionButtonClicked();
	}

	/// <summary>
	/// Closing the evolution offer brings back the OK button so the queue can continue.
	/// </summary>
	public void OnEvolutionCloseClicked()
	{
		this._evolutionPopup.SetActive(false);
		this._okButton.controlIsEnabled = true;
		this._okButton.gameObject.SetActive(true);
	}
}
