/*
 * Runs the combo-driven fever mode and its charge gauge for a stage. Each Charge call shows a
 * combo effect and tops up the gauge. Outside fever, it also counts consecutive charges until
 * _threshold switches feverEnabled on. The feverEnabled setter starts two coroutines:
 * _FeverWatchdog ends fever after _duration seconds of running stage time, and _ChainWatchdog ends
 * it when no charge arrives within Scoreboard.COMBO_INTERVAL. Apart from fever, DischargeGauge
 * repeats every 2 seconds to drain the gauge, and a full gauge hyperizes random jewels.
 * NewStageControl has to run first, since most paths read _control.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Skills;

public class FeverTime : CaramelBehaviour {
    public UIProgressBar _gauge;
    public UIProgressBar _gauge1;
    public UIProgressBar _gauge2;

    /// <summary>
    /// Picks the live bar from the stage's candy bar count on every access: NoCandyBar uses _gauge,
    /// CandyBar1 uses _gauge1, and any other value uses _gauge2.
    /// </summary>
    public UIProgressBar gauge {
        get {
            if (_control._minimonCandyBar == CandyBarCount.NoCandyBar)
                return _gauge;
            else if (_control._minimonCandyBar == CandyBarCount.CandyBar1)
                return _gauge1;
            else
                return _gauge2;
        }
    }
    public Sprite[] _lightballs;
    public Animation _rainbowBall;
    public PackedSprite _combo;
    public SpriteText _comboCount;
    public Animation[] _comboAnimations;
    
    private StageControl _control;
    private Renderer _lightBall_0_renderer;
    private Renderer _lightBall_2_renderer;
    private Compliment _compliment;
    public Compliment comliment {
        set { _compliment = value; }
    }

    private MinimonEffect _minimonEffect;
    public MinimonEffect minimonEffect {
        set { _minimonEffect = value; }
    }

    /// <summary>
    /// Gauge fraction added per charge and removed per drain tick; at 0.125 a full gauge takes 8
    /// charges, at 0.2 it takes 5.
    /// </summary>
    public float chargeStep = 0.125f;
	public float _duration = 10f;
    /// <summary>
    /// Consecutive charges needed outside fever to start it.
    /// </summary>
    public int _threshold = 5;
    [SerializeField]
    private int _ballCount = 1;
    public int ballCount {
        get { return _ballCount; }
        set { _ballCount = value; }
    }
    /// <summary>
    /// Consecutive charges counted toward _threshold; zeroed when fever ends or a Miss runs.
    /// </summary>
    private int _charged;
    private bool _feverEnabled;
    /// <summary>
    /// Time.time when fever began, pushed forward on paused frames so elapsed time counts only
    /// running stage time.
    /// </summary>
    public float _started;
    public Brown _brown;

    public void Start() {
        for (int i = 0; i < _lightballs.Length; ++i) {
            _lightballs[i].Hide(true);
        }
        _combo.Hide(true);
        _comboCount.Hide(true);

        // Caches the renderers whose shared materials ToggleLightballs animates, so _lightballs
        // needs at least three entries.
        _lightBall_0_renderer = _lightballs[0].renderer;
        _lightBall_2_renderer = _lightballs[2].renderer;
    }

    /// <summary>
    /// Must be called before Charge, Miss or the watchdogs run, because they read _control.
    /// </summary>
    public void NewStageControl(StageControl control)
    {
        _control = control;
        _compliment = control.compliment;
        _minimonEffect = control.minimonEffect;
    }
    
    /// <summary>
    /// Returns to the starting state: coroutines and pending invokes are cancelled and only the
    /// first bar is shown. chargeStep goes back to 0.125, overwriting any step set earlier, such as
    /// the 0.2 chosen for the candy bar item.
    /// </summary>
    public void Reset() {
        StopAllCoroutines();
        CancelInvoke();
        _gauge.gameObject.SetActive(true);
        _gauge1.gameObject.SetActive(false);
        _gauge2.gameObject.SetActive(false);
        _gauge.Value = 0f;
        _gauge1.Value = 0f;
        _gauge2.Value = 0f;
        _charged = 0;
        _combo.gameObject.SetActive(false);
        if (_rainbowBall.isPlaying) {
            _rainbowBall.Stop();
        }
        feverEnabled = false;
        _ballCount = 1;
        chargeStep = 0.125f;
    }
    
    /// <summary>
    /// Shows the light balls, starts their blink cycle, then waits until _duration seconds have
    /// passed. Each frame where the stage timer is not updating or the stopwatch is on adds
    /// deltaTime to _started, so with _duration 10 and 2 paused seconds, fever lasts 12 real
    /// seconds.
    /// </summary>
    IEnumerator _FeverWatchdog() {
        // prepare: lightballs
		Logger.LogWarning("_FeverWatchdog start ");
        Invoke("ToggleLightballs", 0.5f);
        for (int i = 0; i < _lightballs.Length; ++i) {
            var balls = _lightballs[i];
            balls.gameObject.SetActive(true);
            balls.Hide(false);
        }
        // watching
        while (Time.time - _started < _duration) {
            yield return null;
            if (_control.updatingTimer == false || _control._stage.stopWatchEnabled) {
                _started += Time.deltaTime;
            }
        }
        // cleanup: hide lightballs
        for (int i = 0; i < _lightballs.Length; ++i) {
            var balls = _lightballs[i];
            balls.Hide(true);
        }
        feverEnabled = false;
		Logger.LogWarning("_FeverWatchdog end ");
    }
    
    /// <summary>
    /// Blinks two light balls every 0.5 seconds by flipping ball 0's texture offset x and ball 2's
    /// offset y between 0 and 0.5. It stops rescheduling itself once ball 0 is hidden. Because
    /// sharedMaterial is edited, every renderer using those materials changes too.
    /// </summary>
    void ToggleLightballs() {
        if (_lightballs[0].IsHidden())
            return;
        var material = _lightBall_0_renderer.sharedMaterial;
        var offset = material.GetTextureOffset("_MainTex");
        offset.x = offset.x == 0f ? 0.5f : 0f;
        material.SetTextureOffset("_MainTex", offset);
        material = _lightBall_2_renderer.sharedMaterial;
        offset = material.GetTextureOffset("_MainTex");
        offset.y = offset.y == 0f ? 0.5f : 0f;
        material.SetTextureOffset("_MainTex", offset);
        Invoke("ToggleLightballs", 0.5f);
    }
    
    public int combo {
        get { return _charged; }
        set { _charged = value; }
    }

    /// <summary>
    /// Setting the same value returns at once, so the fever count is not bumped and the coroutines
    /// are not restarted.
    /// </summary>
    public bool feverEnabled {
        get { return _feverEnabled; }
        set {
            if (_feverEnabled == value)
                return;
            _feverEnabled = value;
            if (_feverEnabled) ++Scoreboard.instance._feverModeCount;
            // Turning off stops both watchdogs by name and clears the count. It also sets _brown
            // to Hurry or Idle by the alert flag and restores the 2 second combo window.
            if (!value) { // pause to normal.
                _charged = 0;
                StopCoroutine("_FeverWatchdog");
                StopCoroutine("_ChainWatchdog");
                for (int i = 0; i < _lightballs.Length; ++i) {
                    var balls = _lightballs[i];
                    balls.Hide(true);
                }
                _brown.state = _control.alerted ? Brown.State.Hurry : Brown.State.Idle;
                Scoreboard.COMBO_INTERVAL = 2f;
            }
            else { // normal to fever
                // Turning on restarts the fever clock and activates the object, because coroutines
                // only run on an active GameObject. Both watchdogs start by name so the matching
                // StopCoroutine strings can end them, and the combo window widens to 3 seconds.
                _brown.state = Brown.State.Fever;
                _started = Time.time;
                if (!gameObject.activeSelf) {
                    gameObject.SetActive(true);
                }
                StartCoroutine("_FeverWatchdog");
                StartCoroutine("_ChainWatchdog");
                for (int i = 0; i < _lightballs.Length; ++i) {
                    var balls = _lightballs[i];
                    balls.Hide(false);
                }
                Scoreboard.COMBO_INTERVAL = 3f;
            }
        }
    }
    
    /// <summary>
    /// Adds delta to the live bar, clamped to 0..1, then updates the rainbow ball animation and the
    /// drain timer from the new value.
    /// </summary>
    void ChargeGauge(float delta) {
        gauge.Value = Mathf.Clamp(gauge.Value + delta, 0f, 1f);
        // The rainbow ball plays from 0.75 upward, for example after 6 charges of 0.125.
        if (gauge.Value >= 0.75f) {
            if (_rainbowBall.isPlaying == false) {
                _rainbowBall.Play();
            }
        }
        else {
            if (_rainbowBall.isPlaying) {
                _rainbowBall.Stop();
            }
        }
        // A full bar is spent at once: up to ballCount jewels without equipment on the 7 by 7
        // board are picked at random and given Hyper3. Then the bar empties and draining stops.
        if (gauge.Value == 1f) {
            List<Jewel> jewels = new List<Jewel>(49);
            for (int r = 0; r < 7; ++r) {
                for (int c = 0; c < 7; ++c) {
                    Jewel jewel = Jewel.board[r, c];
                    if (null != jewel && jewel.equipped == Equipment.None) {
                        jewels.Add(jewel);
                    }
                }
            }
            for (int i = 0; i < this.ballCount && jewels.Count > 0; ++i) {
                Jewel jewel = RandomSelector.Select(jewels);
                if (null != jewel) {
                    jewel.Hyperize(Equipment.Hyper3);
                }
            }
            gauge.Value = 0f;
            CancelInvoke("DischargeGauge");
        }
        else {
            // An empty bar needs no draining.
            if (gauge.Value == 0f) {
                if (IsInvoking("DischargeGauge")) {
                    CancelInvoke("DischargeGauge");
                }
            }
            else {
                // A drain tick keeps the running schedule, while a charge restarts it, so the
                // first drain comes 2 seconds after the latest charge. For example, a bar at 0.5
                // left alone reads 0.375 after 2 seconds and 0.25 after 4.
                if (delta < 0f) {
                    if (IsInvoking("DischargeGauge") == false) {
                        InvokeRepeating("DischargeGauge", 2f, 2f);
                    }
                }
                else {
                    if (IsInvoking("DischargeGauge")) {
                        CancelInvoke("DischargeGauge");
                    }
                    InvokeRepeating("DischargeGauge", 2f, 2f);
                }
            }
        }
    }

    /// <summary>
    /// Drain tick, skipped while the stage timer is not updating.
    /// </summary>
    void DischargeGauge() {
        if (StageControl.instance.updatingTimer)
            ChargeGauge(-chargeStep);
    }

    /// <summary>
    /// Takes the current combo number. The minimon effect gets the first chance to show it, the
    /// compliment only if that declines, and the plain combo counter only if both decline. The
    /// gauge is charged in every case.
    /// </summary>
    public void Charge(int combo) {
		bool MinimonTriggered;

		MinimonTriggered = _minimonEffect.Trigger (combo);
		if(!MinimonTriggered)
        	MinimonTriggered = _compliment.Trigger(combo);

		if(!MinimonTriggered)
		{
	        AnimateCount(combo);
		}

        ChargeGauge(chargeStep);
        // During fever each charge refreshes _lastCharged, which keeps _ChainWatchdog from ending
        // fever.
        if (feverEnabled) {
            _lastCharged = Time.time;
        }
        else {
            // Outside fever, a pending Miss is cancelled and then rescheduled. With _threshold 5,
            // fever starts at the fifth charge when each one comes within COMBO_INTERVAL of the
            // last; a longer gap lets Miss clear the count.
            if (IsInvoking("Miss"))
                CancelInvoke("Miss");

            if (++_charged >= _threshold) {
                feverEnabled = true;
                // The fever sound is skipped when a minimon or compliment effect already played
                // for this combo.
                if (!MinimonTriggered)
                	Speaker.instance.Play(SoundTags.Fever);
            } else {
                Invoke("Miss", Scoreboard.COMBO_INTERVAL);
            }
        }
    }

    /// <summary>
    /// Shows the combo label and shifts it 20 units left per extra digit: x is -10 for one digit,
    /// -30 for two, -50 for three or more.
    /// </summary>
    void AnimateCount(int count) {
        _combo.Hide(false);
        _comboCount.Hide(false);
        _combo.gameObject.SetActive(true);
        _comboCount.Text = count.ToString();
        _comboAnimations[0].Play();
        switch (_comboCount.Text.Length) {
        case 0:
            _combo.gameObject.SetActive(false);
            return;
        case 1:
            _combo.transform.localPosition = new Vector3(-10f, -10f, -30f);
            break;
        case 2:
            _combo.transform.localPosition = new Vector3(-30f, -10f, -30f);
            break;
        case 3:
        default:
            _combo.transform.localPosition = new Vector3(-50f, -10f, -30f);
            break;
        }
    }

    /// <summary>
    /// Time of the last charge during fever, advanced on paused frames like _started.
    /// </summary>
    float _lastCharged;

    /// <summary>
    /// Ends fever when no charge arrives within COMBO_INTERVAL (3 seconds during fever) of running
    /// time; the first frame is skipped before watching begins. The loop also exits if fever was
    /// turned off elsewhere, and either way the rainbow ball animation is stopped.
    /// </summary>
    IEnumerator _ChainWatchdog() {
		Logger.LogWarning("_ChainWatchdog start ");
        _lastCharged = Time.time;
        yield return null;
        while (feverEnabled && Time.time - _lastCharged < Scoreboard.COMBO_INTERVAL) {
            yield return null;
            if (_control.updatingTimer == false || _control._stage.stopWatchEnabled) {
                _lastCharged += Time.deltaTime;
            }
        }
        if (feverEnabled) {
            feverEnabled = false;
        }
        if (_rainbowBall.isPlaying) {
            _rainbowBall.Stop();
        }
		Logger.LogWarning("_ChainWatchdog end ");
    }

    /// <summary>
    /// Ends fever or a partial chain. CancelInvoke without a name drops every pending invoke on
    /// this component, including ToggleLightballs, Miss and the drain timer. The IsInvoking check
    /// that follows therefore finds none, so draining restarts unless the stopwatch is on.
    /// </summary>
    public void Miss() {
        if (_charged == 0 && feverEnabled == false)
            return;
        feverEnabled = false;
        _charged = 0;
        CancelInvoke();
        if (_control._stage.stopWatchEnabled == false
            && IsInvoking("DischargeGauge") == false) {
            InvokeRepeating("DischargeGauge", 2f, 2f);
        }
    }
}
