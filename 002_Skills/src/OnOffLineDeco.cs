/*
 * Implements the line decoration contract by showing or hiding the game object of each listed
 * sprite; Play is empty and changes nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnOffLineDeco : LineDecoBase {

	public List<PackedSprite> _lineSprite;
	
	public override void On() {
		for (int i=0; i<_lineSprite.Count; ++i) {
			_lineSprite[i].gameObject.SetActive(true);
		}
	}
	
	public override void Off() {
		for (int i=0; i<_lineSprite.Count; ++i) {
			_lineSprite[i].gameObject.SetActive(false);
		}
	}
	
	public override void Play() {
	
	}
}
