/*
 * PlayAnim shows and plays the light-flow sprite's animation when animation index 9 plays, and
 * hides and stops it for any other index. SetLightFlow skips all work when the active state
 * already matches.
 */
using UnityEngine;

public class FrameSet : PackedSprite
{
	#region MEMBER_VALUE

	public	Sprite		_lightFlow;

	#endregion MEMBER_VALUE
	#region MAIN

	// 오버라이딩
	public override void PlayAnim(int index)
	{
		base.PlayAnim(index);

		SetLightFlow(index == 9);
	}

	// 지점광원 박스 플레임을 설정한다
	public void SetLightFlow(bool visible)
	{
		if (_lightFlow.gameObject.activeSelf == visible)
		{
			return;
		}

		_lightFlow.gameObject.SetActive(visible);

		if (visible == true)
		{
			_lightFlow.gameObject.animation.Play();
		}
		else
		{
			_lightFlow.gameObject.animation.Stop();
		}
	}

	#endregion MAIN
}
