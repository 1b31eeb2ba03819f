// Part of the stand-in for the sprite/UI toolkit: a text label. It keeps its text and prints every
// change to the console as "[text] /object/path = value", so a run shows what a screen shows.
using System;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public enum Anchor_Pos { Upper_Left, Upper_Center, Upper_Right, Middle_Left, Middle_Center, Middle_Right, Lower_Left, Lower_Center, Lower_Right }

	[SerializeField] string _text = "";
	public Color color = Color.white;
	public float characterSize = 1f, characterSpacing = 1f, lineSpacing = 1.1f;
	public Anchor_Pos anchor = Anchor_Pos.Upper_Left;
	protected bool stringContentChanged, m_hidden;
	protected string meshString = "";
	protected Vector2 screenSize;
	protected SpriteTextMirror mirror;
	protected SpriteFont spriteFont;
	protected Material fontMaterial;
	float _width, _height;

	public string text { get { return Text; } set { Text = value; } }
	public string Text
	{
		get { return _text; }
		set
		{
			if (value == _text)
				return;
			_text = value;
			stringContentChanged = true;
			Console.WriteLine("[text] " + PathOf(transform) + " = " + value);
			ProcessString(_text);
			CalcSize();
		}
	}

	static string PathOf(Transform t)
	{
		string path = "";
		for (; t != null; t = t.parent)
			path = "/" + t.name + path;
		return path;
	}

	public virtual void Start() { screenSize = new Vector2(1f, 1f); }
	protected virtual void OnDisable() { }
	public virtual void OnDestroy() { }
	public virtual void DoMirror() { }

	protected void Init() { stringContentChanged = false; }
	protected void ProcessString(string s) { meshString = s ?? ""; }
	protected void CalcSize()
	{
		string[] lines = meshString.Split('\n');
		int longest = 0;
		foreach (var l in lines)
			longest = Math.Max(longest, l.Length);
		_width = GetWidth(longest);
		_height = lines.Length * characterSize * lineSpacing;
	}
	/// <summary>
	/// Every character counts as half of characterSize (times characterSpacing) here, unlike the
	/// toolkit, which measures each glyph from the font.
	/// </summary>
	float GetWidth(int chars) { return chars * characterSize * 0.5f * characterSpacing; }
	public float GetWidth(string s) { return GetWidth(s == null ? 0 : s.Length); }
	public void UpdateMesh() { ProcessString(_text); CalcSize(); }

	/// <summary>
	/// The font and material are only stored. Unlike the toolkit, no glyph data is read from the
	/// font.
	/// </summary>
	public void SetFont(SpriteFont font, Material mat) { spriteFont = font; fontMaterial = mat; UpdateMesh(); }
	public void SetColor(Color c) { color = c; }
	public Color Color { get { return color; } set { SetColor(value); } }
	public void Hide(bool tf) { m_hidden = tf; }
	public bool IsHidden() { return m_hidden; }
	public void SetCharacterSize(float size) { characterSize = size; CalcSize(); }
	public void SetLineSpacing(float spacing) { lineSpacing = spacing; CalcSize(); }
	public void SetAnchor(Anchor_Pos a) { anchor = a; }

	public Vector3 UnclippedTopLeft { get { return transform.position; } }
	public Vector3 UnclippedBottomRight { get { return transform.position + new Vector3(_width, -_height, 0); } }
}
