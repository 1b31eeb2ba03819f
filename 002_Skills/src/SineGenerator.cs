/*
 * Produces three sine waves for other components: one, two and three cycles a second. A persistent
 * singleton advances elapsed time each frame, samples each wave, and calls that speed's
 * subscribers with the value, the phase in radians, and whether the value rose since the last
 * frame. Adding or removing a subscriber turns the component on or off so that Update runs only
 * while someone is listening.
 */
using UnityEngine;
using System;

public class SineGenerator : MonoBehaviour
{
    const float SINE_PERIOD = 1.0f;
    const float SINE_SPEED = (2.0f * Mathf.PI) / SINE_PERIOD;
    /// <summary>
    /// The phase shared by all three waves when elapsed time is zero.
    /// </summary>
    const float SINE_OFFSET = 4.712391f;

    public static SineGenerator instance { get; private set; }

    Action<float, float, bool> _fast;
    Action<float, float, bool> _normal;
    Action<float, float, bool> _slow;

    float _elapsedTime = 0.0f;
    /// <summary>
    /// Previous samples used for the rising test, starting at -1, the sine minimum.
    /// </summary>
    float _fastValue = -1.0f;
    float _normalValue = -1.0f;
    float _slowValue = -1.0f;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        UpdateEnable();
    }

    void OnDestroy()
    {
        instance = null;
        _fast = null;
        _normal = null;
        _slow = null;
    }

    void Update()
    {
        _elapsedTime += Time.deltaTime;
        // Wrapping at 100 s keeps the float small. At one cycle per second with whole multipliers,
        // 100 s is a whole number of cycles for every wave, so the wrap causes no phase jump.
        if(_elapsedTime >= 100.0f)
        {
            _elapsedTime -= 100.0f;
        }

        float speed = SINE_SPEED * _elapsedTime;

        float value = 0.0f;
        bool isRising = false;

        float radian = 3.0f * speed + SINE_OFFSET;
        value = Mathf.Sin(radian);
        // Compares with the previous frame's sample, so the flag flips near each peak and trough.
        isRising = value > _fastValue;
        _fastValue = value;

        if(_fast != null)
        {
            _fast(_fastValue, radian, isRising);
        }

        radian = 2.0f * speed + SINE_OFFSET;
        value = Mathf.Sin(radian);
        isRising = value > _normalValue;
        _normalValue = value;

        if(_normal != null)
        {
            _normal(_normalValue, radian, isRising);
        }

        radian = 1.0f * speed + SINE_OFFSET;
        value = Mathf.Sin(radian);
        isRising = value > _slowValue;
        _slowValue = value;

        if(_slow != null)
        {
            _slow(_slowValue, radian, isRising);
        }
    }

    void UpdateEnable()
    {
        // Enabled exactly while at least one speed has a subscriber.
        if(_fast != null || _normal != null || _slow != null)
        {
            if(! enabled)
            {
                enabled = true;
            }
        }
        else
        {
            if(enabled)
            {
                enabled = false;
                // When the last subscriber goes, time and samples reset so the next start begins
                // at phase zero.
                _elapsedTime = 0.0f;
                _fastValue = -1.0f;
                _normalValue = -1.0f;
                _slowValue = -1.0f;
            }
        }
    }

    public void AddFast(Action<float, float, bool> fast)
    {
        _fast += fast;
        UpdateEnable();
    }

    public void RemoveFast(Action<float, float, bool> fast)
    {
        _fast -= fast;
        UpdateEnable();
    }

    public void AddNormal(Action<float, float, bool> normal)
    {
        _normal += normal;
        UpdateEnable();
    }

    public void RemoveNormal(Action<float, float, bool> normal)
    {
        _normal -= normal;
        UpdateEnable();
    }

    public void AddSlow(Action<float, float, bool> slow)
    {
        _slow += slow;
        UpdateEnable();
    }

    public void RemoveSlow(Action<float, float, bool> slow)
    {
        _slow -= slow;
        UpdateEnable();
    }

    /// <summary>
    /// Clears every subscriber without calling UpdateEnable, so the component stays enabled until
    /// the next Add or Remove call.
    /// </summary>
    public void Init()
    {
        _fast = null;
        _normal = null;
        _slow = null;
    }
}
