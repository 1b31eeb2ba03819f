/*
 * Pulses an object's uniform scale between two bounds by subscribing to one of the shared
 * SineGenerator waves. Play and Stop register and unregister UpdateScale at the chosen speed and
 * do nothing when no generator exists. Stop also restores a default scale, and OnEnable replays or
 * stops based on the last state.
 */
using UnityEngine;

public class SineScaler : MonoBehaviour
{
    public enum SinSpeed
    {
        Slow,
        Normal,
        Fast
    }

    [SerializeField] SinSpeed _speed;
    [SerializeField] float _min;
    [SerializeField] float _max;
    [SerializeField] float _def;
    [SerializeField] bool _auto;
    bool _playing;

    void OnDestroy()
    {
        Stop();
    }

    void Start()
    {
        if(_auto)
        {
            Play();
        }
    }

    /// <summary>
    /// Restores the last state after re-enabling; when not playing, Stop resets the scale to the
    /// default.
    /// </summary>
    void OnEnable()
    {
        if (_playing)
        {
            Play();
        }
        else
        {
            Stop();
        }
    }

    public void Play()
    {
        if(!SineGenerator.instance)
        {
            return;
        }

        // Unsubscribing first keeps repeated Play calls from adding the same handler twice.
        Stop();

        switch(_speed)
        {
            case SinSpeed.Fast:
                SineGenerator.instance.AddFast(UpdateScale);
                break;

            case SinSpeed.Normal:
                SineGenerator.instance.AddNormal(UpdateScale);
                break;

            case SinSpeed.Slow:
                SineGenerator.instance.AddSlow(UpdateScale);
                break;
        }

        _playing = true;
    }

	public bool isPlaying { get { return _playing; } }

    public void Stop()
    {
        if(! SineGenerator.instance)
        {
            return;
        }

        switch(_speed)
        {
            case SinSpeed.Fast:
                SineGenerator.instance.RemoveFast(UpdateScale);
                break;

            case SinSpeed.Normal:
                SineGenerator.instance.RemoveNormal(UpdateScale);
                break;

            case SinSpeed.Slow:
                SineGenerator.instance.RemoveSlow(UpdateScale);
                break;
        }

        // Restores the resting scale on every stop, including the one that Play runs first.
        transform.localScale = _def * Vector2.one;
        _playing = false;
    }

    public void UpdateScale(float scale, float radian, bool isRising)
    {
        // Maps the wave's -1 to 1 range onto _min to _max. For example, min 0.9 and max 1.1 give a
        // range of 0.1 and a bias of 1.0, so a sine of -1 gives 0.9 and a sine of 1 gives 1.1.
        float range = (_max - _min) * 0.5f;
        float bias = (_max + _min) * 0.5f;

        transform.localScale = (this.transform.localScale = Vector2.one * (bias + scale * range));
    }
}
