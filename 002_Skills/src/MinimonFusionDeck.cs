/*
 * Manages one fusion slot: it shows the chosen pet's model, takes one from the source frame's
 * count while the slot is occupied and returns it on removal, and plays the slot's part of the
 * fusion animation. MinimonFusion calls InitDeck on reset, AddMinimonDeck and RemoveMinimonDeck on
 * pick and cancel, SetFusionEff when the filled count changes, and StartFusionAni when the result
 * arrives.
 */
using UnityEngine;
using System.Collections;

public class MinimonFusionDeck : MonoBehaviour
{
	public UIButton _cancelButton;
	public PackedSprite _deck;
	
	public GameObject _minimonAni;
	public GameObject _ballAni;
	

	public ParticleEmitter _ballParticle;
	
	private MinimonBase _minimonBase;
	private MinimonFrame _minimonFrame;
	/// <summary>
	/// Read back by MinimonFusion when building the synthesize request.
	/// </summary>
	private int _minimonID;	
	
	public int minimonID
	{
		get{ return _minimonID; }	
		set{ _minimonID = value; }
	}
	
	public void InitDeck()
	{
		if(null != _minimonBase)
			Destroy(_minimonBase.gameObject);
		
		_deck.PlayAnim(0);
		_cancelButton.controlIsEnabled = false;
		_cancelButton.gameObject.SetActive(false);
		_ballAni.SetActive(false);
	}
	
	public void AddMinimonDeck(int minimonID, MinimonFrame frame)
	{
		_minimonID = minimonID;
		_minimonFrame = frame;
		// The frame's count is lowered only while it is above zero.
		if(_minimonFrame.count > 0)
			_minimonFrame.count --;
		
		if(null != _minimonBase)
			Destroy(_minimonBase.gameObject);
		
		// Resets the animation transform before a new model is placed under it.
		_minimonAni.transform.localScale = Vector3.one;
		_minimonAni.transform.localPosition = new Vector3(0f, 40f, 0f);
		_minimonBase = MinimonManager.Instance.CreateMinimon(minimonID, _minimonAni.transform);
		_minimonBase.transform.localPosition = new Vector3(0f, 0f, -1f);
		_minimonBase.name = "Minimon";		
		_cancelButton.controlIsEnabled = true;
		_cancelButton.gameObject.SetActive(true);
	}
	
	public void RemoveMinimonDeck()
	{
		// Gives the pet back to the frame it was taken from.
		if(null != _minimonFrame)
			_minimonFrame.count ++;
		if(null != _minimonBase)
			Destroy(_minimonBase.gameObject);
		
		_cancelButton.controlIsEnabled = false;
		_cancelButton.gameObject.SetActive(false);
	}
	
	public void SetFusionEff(bool bShow)
	{
		// Deck animation 1 plays when the deck is full and 0 otherwise.
		int index = bShow ? 1 : 0;
		_deck.PlayAnim(index);
	}
	
	public void StartFusionAni()
	{
		StartCoroutine(ShowMinimonAni());
	}
	
	IEnumerator ShowMinimonAni()
	{
		_cancelButton.controlIsEnabled = false;
		_cancelButton.gameObject.SetActive(false);
		_minimonAni.animation.Play();
		yield return new WaitForSeconds(_minimonAni.animation.clip.length);
		
		// Waits past the clip length until the animation has actually stopped before the ball
		// appears.
		while(_minimonAni.animation.isPlaying)
			yield return 0;
				
		_ballAni.SetActive(true);
		_ballAni.animation.Play();
		// The ball particles emit only for the length of the ball clip.
		_ballParticle.emit = true;
		yield return new WaitForSeconds(_ballAni.animation.clip.length);
		_ballAni.animation.Stop();
		_ballAni.SetActive(false);
		_ballParticle.emit = false;	
	}
}
