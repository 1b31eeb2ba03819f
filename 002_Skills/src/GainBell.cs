/*
 * Plays a reward bell effect. Awake picks a decoration strategy from the serialized type, and
 * SetSpriteIndex uses it to choose the animation index on both bell sprites. Animate shows the
 * object, sets the count text and starts the particles and animation. When the bell's sprite
 * animation completes, emission stops with a final burst and HideParticle runs ten seconds later
 * to clear, reparent and hide the object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class GainBell : MonoBehaviour
{
	private enum DecoType
	{
		None = 0,
		BlockCollection = 1,
		RaidRedWhite = 2
	}

	private interface IDecoCommand
	{
		int GetSpriteIndex();
	}

	private class DecoCommand_Default : IDecoCommand
	{
		public int GetSpriteIndex()
		{
			return 0;
		}
	}

	/// <summary>
	/// Maps the lobby's opened collection type to an animation index: 2 gives 0, 4 gives 1, 3 gives
	/// 2, and 5 through 15 give type - 2 (so 9 gives 7). Anything else falls back to 0.
	/// </summary>
	private class DecoCommand_BlockCollection : IDecoCommand
	{
		public int GetSpriteIndex()
		{
			switch (LpLobbyControl.instance.openedBlockCollectionType)
			{
			case 2:
				return 0;
			case 4:
				return 1;
			case 3:
				return 2;
			case 5:
				return 3;
			case 6:
				return 4;
			case 7:
				return 5;
			case 8:
				return 6;
			case 9:
				return 7;
			case 10:
				return 8;
			case 11:
				return 9;
			case 12:
				return 10;
			case 13:
				return 11;
			case 14:
				return 12;
			case 15:
				return 13;
			default:
				return 0;
			}
		}
	}

	private class DecoCommand_RaidRedWhite : IDecoCommand
	{
		/// <summary>
		/// Uses the lobby's hyper block type directly as the animation index.
		/// </summary>
		public int GetSpriteIndex()
		{
			return LpLobbyControl.instance.raidRedWhiteHyperBlockType;
		}
	}

	public PackedSprite _bell;

	public PackedSprite _bell2;

	public Animation _animation;

	public ParticleSystem _emitter;

	public SpriteText _count;

	[SerializeField]
	private DecoType _decoType;

	private IDecoCommand _decoCommand;

	private void Awake()
	{
		// None and any unlisted value use the default strategy, which always returns index 0.
		switch (_decoType)
		{
		case DecoType.BlockCollection:
			_decoCommand = new DecoCommand_BlockCollection();
			break;
		case DecoType.RaidRedWhite:
			_decoCommand = new DecoCommand_RaidRedWhite();
			break;
		default:
			_decoCommand = new DecoCommand_Default();
			break;
		}
	}

	/// <summary>
	/// The completion callback is registered on _bell only, so _bell2 finishing does not trigger
	/// the burst and hide.
	/// </summary>
	private void Start()
	{
		_bell.SetAnimCompleteDelegate(OnAnimCompleted);
	}

	public void SetSpriteIndex()
	{
		// Each bell is skipped if unassigned; _decoCommand is null only before Awake has run.
		if (null != _bell && _decoCommand != null)
		{
			_bell.PlayAnim(_decoCommand.GetSpriteIndex());
		}
		if (null != _bell2 && _decoCommand != null)
		{
			_bell2.PlayAnim(_decoCommand.GetSpriteIndex());
		}
	}

	private int GetSpriteIndex()
	{
		switch (LpLobbyControl.instance.openedBlockCollectionType)
		{
		case 2:
			return 0;
		case 4:
			return 1;
		case 3:
			return 2;
		case 5:
			return 3;
		case 6:
			return 4;
		case 7:
			return 5;
		case 8:
			return 6;
		case 9:
			return 7;
		case 10:
			return 8;
		case 11:
			return 9;
		case 12:
			return 10;
		case 13:
			return 11;
		case 14:
			return 12;
		case 15:
			return 13;
		default:
			return 0;
		}
	}

	public void Animate(int count)
	{
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		// For example, a count of 3 shows "x3".
		_count.Text = "x" + count;
		// Cancels pending invokes, such as a hide scheduled by an earlier completion, so that it
		// cannot hide this new run.
		CancelInvoke();
		_emitter.Clear();
		_emitter.enableEmission = true;
		_emitter.emissionRate = 50f;
		_emitter.Play();
		_animation.Play();
	}

	/// <summary>
	/// Switches from steady emission to a single 100-particle burst, then schedules the hide for
	/// ten seconds later.
	/// </summary>
	private void OnAnimCompleted(SpriteBase sprite)
	{
		Debug.Log("OnAnimCompleted");
		_emitter.emissionRate = 0f;
		_emitter.Emit(100);
		this.Invoke(HideParticle, 10f);
	}

	public void HideParticle()
	{
		if (base.gameObject.activeSelf)
		{
			_emitter.Clear();
			_emitter.enableEmission = false;
			// Moves the bell back under the root /popups object, when one exists, before
			// deactivating it.
			GameObject gameObject = GameObject.Find("/popups");
			if (null != gameObject)
			{
				base.transform.parent = gameObject.transform;
			}
			base.gameObject.SetActive(false);
		}
	}

	private void OnDisable()
	{
		base.gameObject.SetActive(false);
	}
}
