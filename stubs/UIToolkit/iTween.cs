// Part of the stand-in for the tween library the game calls (this class): ValueTo calls the "onupdate"
// method by name (as SendMessage does) on the target object with values eased from "from" to "to"
// over "time" seconds of engine time, then "oncomplete" if given; PunchScale springs the scale
// back to where it was.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutExpo }

	Hashtable _args;
	object _from, _to;
	float _time, _delay, _elapsed;
	EaseType _ease;
	bool _punch;
	Vector3 _amount, _origin;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	static float Get(Hashtable h, string key, float dflt)
	{
		return h.Contains(key) ? System.Convert.ToSingle(h[key]) : dflt;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		var t = target.AddComponent<iTween>();
		t._args = args;
		t._from = args["from"];
		t._to = args["to"];
		t._time = Get(args, "time", 1f);
		t._delay = Get(args, "delay", 0f);
		t._ease = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.easeInOutExpo;
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		var t = target.AddComponent<iTween>();
		t._args = new Hashtable();
		t._punch = true;
		t._amount = amount;
		t._time = time;
		t._origin = target.transform.localScale;
	}

	static float Ease(EaseType e, float t)
	{
		if (e == EaseType.linear || t <= 0f || t >= 1f)
			return t;
		t *= 2f;
		return t < 1f ? 0.5f * Mathf.Pow(2f, 10f * (t - 1f)) : 0.5f * (2f - Mathf.Pow(2f, -10f * (t - 1f)));
	}

	static object Lerp(object from, object to, float p)
	{
		if (to is Vector3)
			return (Vector3)from + ((Vector3)to - (Vector3)from) * p;
		if (to is Color)
			return (Color)from + ((Color)to - (Color)from) * p;
		float a = System.Convert.ToSingle(from), b = System.Convert.ToSingle(to);
		return a + (b - a) * p;
	}

	void Update()
	{
		if (_args == null)
		{
			// A copy made by Instantiate has no tween of its own.
			Destroy(this);
			return;
		}
		_elapsed += Time.deltaTime;
		if (_elapsed < _delay)
			return;
		float p = _time > 0f ? Mathf.Clamp01((_elapsed - _delay) / _time) : 1f;
		if (_punch)
			transform.localScale = _origin + _amount * (Mathf.Sin(p * Mathf.PI * 4f) * (1f - p));
		else if (_args.Contains("onupdate"))
			gameObject.SendMessage((string)_args["onupdate"], Lerp(_from, _to, Ease(_ease, p)));
		if (p < 1f)
			return;
		Destroy(this);
		if (_args.Contains("oncomplete"))
			gameObject.SendMessage((string)_args["oncomplete"]);
	}
}
