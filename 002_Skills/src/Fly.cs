/*
 * Wraps one GameObject with optional PackedSprite, SpriteText and MinimonFly references so that
 * one value can stand in for any of them. Each constructor stores the object and whichever
 * component it was given. The sprite and text getters otherwise look that component up on the
 * object the first time and keep it. Equality compares the wrapped object or component, and
 * implicit conversions return the object or a component.
 */
using UnityEngine;
using System;

public struct Fly : IEquatable<Fly> {
	MinimonFly _flyMinimon;
	GameObject _go;
	PackedSprite _sprite;
	SpriteText _text;
	
	public Fly(Fly other) {
		this._go = other._go;
		this._sprite = other._sprite;
		this._text = other._text;
		this._flyMinimon = other._flyMinimon;
	}
	
	public Fly(GameObject go) {
		this._go = go;
		this._sprite = null;
		this._text = null;
		this._flyMinimon = null;
	}

	public Fly(PackedSprite sprite) {
		this._go = sprite.gameObject;
		this._sprite = sprite;
		this._text = null;
		this._flyMinimon = null;
	}

	public Fly(SpriteText text) {
		this._go = text.gameObject;
		this._text = text;
		this._sprite = null;
		this._flyMinimon = null;
	}

	public MinimonFly flyMinimon {
		get { return _flyMinimon; }
		set { _flyMinimon = value; }
	}

	public GameObject go {
		get { return _go; }
		set { _go = value; }
	}

	public PackedSprite sprite {
		get {
			// The lookup runs only while the field is unset. The result is stored in this struct
			// instance, so a copy taken before the lookup will run it again.
			if (go != null && _sprite == null) {
				_sprite = go.GetComponent<PackedSprite>();
			}
			return _sprite;
		}
	}

	public SpriteText text {
		get {
			if (go != null && _text == null) {
				_text = go.GetComponent<SpriteText>();
			}
			return _text;
		}
	}

	public bool Equals(Fly other) {
		// A wrapper without an object equals nothing, not even another empty wrapper.
		if (_go == null) { return false; }
		return go.Equals(other.go);
	}

	public bool Equals(GameObject go) {
		if (_go == null) { return false; }
		return go.Equals(this.go);
	}

	public bool Equals(PackedSprite sprite) {
		if (_sprite == null) { return false; }
		return sprite.Equals(this.sprite);
	}

	public bool Equals(SpriteText text) {
		if (_text == null) { return false; }
		return _text.Equals(text);
	}

	// Conversions
	public static implicit operator GameObject(Fly fly) {
		return fly.go;
	}

	public static implicit operator PackedSprite(Fly fly) {
		return fly.sprite;
	}
	
	public static implicit operator SpriteText(Fly fly) {
		return fly.text;
	}
}
