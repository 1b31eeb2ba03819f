// Part of the stand-in for the sprite/UI toolkit: the object that steps the tween animations and the
// sprite frame animations each frame, and hosts coroutines for the game.
using System.Collections.Generic;
using UnityEngine;

public class EZAnimator : MonoBehaviour
{
	static EZAnimator _instance;
	static readonly List<EZAnimation> _anims = new List<EZAnimation>();
	static readonly List<SpriteBase> _sprites = new List<SpriteBase>();

	public static EZAnimator instance
	{
		get
		{
			if (_instance == null)
			{
				// A new scene (or a reset one) starts with nothing playing.
				_anims.Clear();
				_sprites.Clear();
				var go = new GameObject("EZAnimator");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<EZAnimator>();
			}
			return _instance;
		}
	}

	internal static void Add(EZAnimation anim)
	{
		_ = instance;
		_anims.Add(anim);
	}

	internal static void Pump(SpriteBase sprite)
	{
		_ = instance;
		if (!_sprites.Contains(sprite))
			_sprites.Add(sprite);
	}

	void Update()
	{
		if (_instance != this)
			return;
		float dt = Time.deltaTime;
		foreach (var a in _anims.ToArray())
			if (!Run(() => a.Step(dt)))
				_anims.Remove(a);
		foreach (var s in _sprites.ToArray())
			if (s == null || !Run(() => s.StepAnim(dt)))
				_sprites.Remove(s);
	}

	// A delegate that throws is logged and ends its animation; the others go on.
	static bool Run(System.Func<bool> step)
	{
		try { return step(); }
		catch (System.Exception e) { Debug.LogException(e); return false; }
	}
}
