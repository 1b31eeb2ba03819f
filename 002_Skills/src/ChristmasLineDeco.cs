/*
 * Drives two groups of light sprites for a line decoration, with LightBall mapping Off, On and
 * Play to animation frames 0, 1 and 2. Play starts the first group's animation, waits PlayingTerm
 * seconds, then starts the second group.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XDR;


public class LightBall
{
	PackedSprite _sprite;

	LightBall()
	{
	}

	public LightBall(PackedSprite sprite)
	{
		_sprite = sprite;
	}

	public void On()
	{
		_sprite.PlayAnim(1);
	}

	public void Off()
	{
		_sprite.PlayAnim(0);
	}

	public void Play()
	{
		_sprite.PlayAnim(2);
	}
}

public class ChristmasLineDeco : LineDecoBase {

	public List<PackedSprite> _lightBallSprite1;
	public List<PackedSprite> _lightBallSprite2;

	List<LightBall> _lightBall1 = new List<LightBall>();
	List<LightBall> _lightBall2 = new List<LightBall>();


	public float PlayingTerm = 0.2f; 


	/// <summary>
	/// The wrappers are built here, so On, Off or Play called before Start act on empty lists.
	/// </summary>
	void Start()
	{
		for (var  i = 0; i < _lightBallSprite1.Count; i++)
			_lightBall1.Add(new LightBall(_lightBallSprite1[i]));

		for (var  i = 0; i < _lightBallSprite2.Count; i++)
			_lightBall2.Add(new LightBall(_lightBallSprite2[i]));
	}

	public override void On()
	{
		for (var  i = 0; i < _lightBall1.Count; i++)
			_lightBall1[i].On();

		for (var  i = 0; i < _lightBall2.Count; i++)
			_lightBall2[i].On();
	}

	public override void Off()
	{
		for (var  i = 0; i < _lightBall1.Count; i++)
			_lightBall1[i].Off();

		for (var  i = 0; i < _lightBall2.Count; i++)
			_lightBall2[i].Off();
	}

	public override void Play()
	{
		// The coroutine is started by name, so this string must match the method name.
		StartCoroutine("PlayCoroutine");
	}
	
	IEnumerator PlayCoroutine()
	{
		for (var  i = 0; i < _lightBall1.Count; i++)
			_lightBall1[i].Play();

		yield return new WaitForSeconds(PlayingTerm);

		for (var  i = 0; i < _lightBall2.Count; i++)
			_lightBall2[i].Play();
	}
}
