// Part of the stand-in for the sprite/UI toolkit: the base of every sprite (colour, size, visibility, clipping).
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public enum ANCHOR_METHOD { UPPER_LEFT, UPPER_CENTER, UPPER_RIGHT, MIDDLE_LEFT, MIDDLE_CENTER, MIDDLE_RIGHT, BOTTOM_LEFT, BOTTOM_CENTER, BOTTOM_RIGHT, TEXTURE_OFFSET }

	public Color color = Color.white;
	public float width, height;
	public ANCHOR_METHOD anchor;
	public bool autoResize;
	protected bool m_started, m_awake, m_hidden, m_clipped;
	Rect3D _clippingRect;

	public bool Started { get { return m_started; } }

	protected virtual void Awake() { m_awake = true; }
	public virtual void Start() { m_started = true; }
	protected virtual void OnEnable() { }
	protected virtual void OnDisable() { }
	public virtual void OnDestroy() { }

	public virtual void SetColor(Color c) { color = c; }
	public Color Color { get { return color; } set { SetColor(value); } }
	public virtual void Hide(bool tf) { m_hidden = tf; }
	public bool IsHidden() { return m_hidden; }
	public void SetSize(float w, float h) { width = w; height = h; }
	public void SetAnchor(ANCHOR_METHOD a) { anchor = a; }
	/// <summary>
	/// These three have empty bodies in this stub and change nothing, whereas the toolkit's sprites
	/// use them to set their texture coordinates and pixel size.
	/// </summary>
	public void SetUVs(Rect uv) { }
	public void SetLowerLeftPixel(float x, float y) { }
	public void SetPixelDimensions(float x, float y) { }

	public bool clipped { get { return m_clipped; } }
	public virtual Rect3D ClippingRect
	{
		get { return _clippingRect; }
		set { _clippingRect = value; m_clipped = true; }
	}
	public virtual void Unclip() { m_clipped = false; }
}
