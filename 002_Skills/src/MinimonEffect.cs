/*
 * Plays the minimon overlays for four stage events: a start-combo banner, a pause-time countdown,
 * a refresh bomb and a last hyper bonus. Each slot that shows a minimon has a Setting method that
 * destroys the previous figure and asks MinimonManager for a new one under the slot's anchor. The
 * new figure is centred at local zero, so a slot never holds two figures. The Play methods enable
 * their object and start its animation; some hide it again after the clip length, and some return
 * that length so callers can wait. Awake publishes the component through the static instance.
 */
using UnityEngine;
public class MinimonEffect : MonoBehaviour {
	public PackedSprite			_startCombo;
	public PackedSprite 		_startComboNumber;
	public Transform			_startComboMinimonPos;
	private MinimonBase			_startComboMinimon;

	public GameObject			_pauseTime;
	public Transform			_pauseTimeMinimonPos;
	public PackedSprite			_pauseTimeCount;
	public Animation			_pauseTimeBrown;
	public Animation			_pauseTimeFlag;
	private MinimonBase			_pauseTimeMinimon;

	public GameObject			_refreshBomb;
	public Transform			_refreshBombMinimonPos;
	private MinimonBase 		_refreshBombMinimon;

	public PackedSprite			_lastHyperBonus;
	public Transform			_lastHyperBonusMinimonPos;
	private MinimonBase 		_lastHyperBonusMinimon;
	
	static public MinimonEffect instance { get; private set; }

	[SerializeField]
	private MinimonBasicBonus	_minimonBasicPlus;
	public MinimonBasicBonus	MinimonBasicPlus
	{
		get{return _minimonBasicPlus;}
	}
	void Awake()
	{
		instance = this;
	}
	

//////////////	Last Hyper Bonus

	private void SettingMinimonLastHyper(int minimonIndex){
		// The previous figure is destroyed first; the other Setting methods follow the same
		// destroy-then-create pattern.
		if(null != _lastHyperBonusMinimon)
		{
			Destroy(_lastHyperBonusMinimon.gameObject);
		}

		_lastHyperBonusMinimon = MinimonManager.Instance.CreateMinimon(minimonIndex, _lastHyperBonusMinimonPos);
		_lastHyperBonusMinimon.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Moves the bonus under the stage's rainbow ball at local z -1. It shows the leader minimon
	/// when Scoreboard asks for it or no helper is set, otherwise the helper. Returns the clip
	/// length so the caller can time what follows.
	/// </summary>
	public float LastHyperBonusPlay()
	{
		_lastHyperBonus.gameObject.SetActive(true);
		_lastHyperBonus.transform.parent = StageControl.instance._rainbowBall.transform;
		_lastHyperBonus.transform.localPosition = new Vector3(0,0,-1);
		if(Scoreboard.instance.minimonLastMakeLeader  || StageControl.instance.helpMinimon == MinimonList.None)
	        SettingMinimonLastHyper((int)StageControl.instance.minimon);
		else
			SettingMinimonLastHyper((int)StageControl.instance.helpMinimon);
		
		_lastHyperBonus.PlayAnim(0);
		
		_lastHyperBonus.animation.Play();
		
		return _lastHyperBonus.animation.clip.length;
	}

	private void SettingMinimonBomb(int minimonIndex){
		if(null != _refreshBombMinimon)
		{
			Destroy(_refreshBombMinimon.gameObject);
		}
		
		_refreshBombMinimon = MinimonManager.Instance.CreateMinimon(minimonIndex, _refreshBombMinimonPos);
		_refreshBombMinimon.transform.localPosition = Vector3.zero;
	}

	public void SettingRefreshBombMinomon()
	{
		SettingMinimonBomb((int)StageControl.instance.minimon);
	}

	/// <summary>
	/// Sets _brown to Idle, plays the bomb, and hands it the block category when a RefreshBomb
	/// component is present. The object hides itself once the clip ends, and the clip length is
	/// returned.
	/// </summary>
	public float RefreshBombPlay(Jewel.Category blockCategory)
	{
		StageControl.instance._brown.state = Brown.State.Idle;
		_refreshBomb.SetActive(true);
		_refreshBomb.animation.Play();
		RefreshBomb bombScript = _refreshBomb.GetComponent<RefreshBomb>();
		if (bombScript != null) {
			bombScript.BombBlockCategory = blockCategory;
		}
		this.Invoke(_RefreshBombAnim, _refreshBomb.animation.clip.length);
		return _refreshBomb.animation.clip.length;
	}

	private void _RefreshBombAnim()
	{
		_refreshBomb.SetActive(false);
	}

	private void SettingMinimonPauseTime(int minimonIndex){
		if(null != _pauseTimeMinimon)
		{
			Destroy(_pauseTimeMinimon.gameObject);
		}
		
		_pauseTimeMinimon = MinimonManager.Instance.CreateMinimon(minimonIndex, _pauseTimeMinimonPos);
		_pauseTimeMinimon.transform.localPosition = Vector3.zero;
	}

	public void SettingPauseTimeMinimon()
	{
		SettingMinimonPauseTime((int)StageControl.instance.minimon);
	}

	/// <summary>
	/// Driven by a countdown from 5 to 0. At 5 the panel appears, the brown and flag animations
	/// start and a looping tick begins. At 1 the loop stops and a clear sound plays. At 0 the flag
	/// stops, the down animation plays and the panel hides after it, with no digit shown. Counts 1
	/// to 5 show frame count-1, so 3 shows frame 2; other counts do nothing.
	/// </summary>
	public void PauseTimeCountDown(int count){
		if(5 == count)
		{
			_pauseTime.SetActive(true);
			_pauseTimeBrown.Play("PauseTimeBrownUp");
			_pauseTimeFlag.Play();
			Speaker.instance.PlayLoop(SoundTags.StopWatchCount);
		}
		else if(1 == count)
		{
			Speaker.instance.StopLoop(SoundTags.StopWatchCount);
			Speaker.instance.Play(SoundTags.StopWatchClear);
		}
		else if(0 == count)
		{
			_pauseTimeFlag.Stop();
			_pauseTimeBrown.Play("PauseTimeBrownDown");
			this.Invoke(_EndPauseTimeAnim, _pauseTimeBrown.animation["PauseTimeBrownDown"].clip.length);
			return;
		}

		if((0 < count) && (5 >= count))
		{
			_pauseTimeCount.PlayAnim(count-1);
		}
	}

	private void _EndPauseTimeAnim()
	{
		_pauseTime.SetActive(false);
	}

	private void SettingMinimonStartCombo(int minimonIndex){
		if(null != _startComboMinimon)
		{
			Destroy(_startComboMinimon.gameObject);
		}

		_startComboMinimon = MinimonManager.Instance.CreateMinimon(minimonIndex, _startComboMinimonPos);
		_startComboMinimon.transform.localPosition = Vector3.zero;
	}

	public void SettingStartComboMinimon()
	{
		SettingMinimonStartCombo((int)StageControl.instance.minimon);
	}

	/// <summary>
	/// Claims a combo only when Scoreboard's minimonCombo is above 1 and equals combo exactly.
	/// Combos 5, 7 and 10 get their own sound; any other matching value animates silently. A true
	/// result makes FeverTime.Charge skip the compliment, the combo counter and the fever sound.
	/// </summary>
	public bool Trigger(int combo)
	{
		if(1 < Scoreboard.instance.minimonCombo)
		{
			if(Scoreboard.instance.minimonCombo == combo)
			{
				switch(combo)
				{
				case 5:
					Speaker.instance.Play(SoundTags.Minimon5Combo);
					break;
				case 7:
					Speaker.instance.Play(SoundTags.Minimon7Combo);
					break;
				case 10:
					Speaker.instance.Play(SoundTags.Minimon10Combo);
					break;
				}
				StartCombo(combo);


				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Picks the number animation by the combo's text, so combo 7 plays the animation named "7",
	/// and hides the banner when the clip ends.
	/// </summary>
	private void StartCombo(int combo){
		_startCombo.gameObject.SetActive(true);
		_startComboNumber.PlayAnim(combo.ToString());
		_startCombo.animation.Play();
		this.Invoke(_EndStartComboAnim, _startCombo.animation.clip.length);
	}

	void _EndStartComboAnim() {
		_startCombo.gameObject.SetActive(false);
	}
}
