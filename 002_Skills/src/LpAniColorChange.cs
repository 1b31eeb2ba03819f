/*
 * Every frame, copies one channel of _aniColor onto the color of the PackedSprite on this
 * GameObject. _activeState picks the channel, and the other three channels keep the values the
 * sprite already has.
 */
using UnityEngine;

public class LpAniColorChange : MonoBehaviour {

    [HideInInspector] public Color _aniColor;
    public COLOR_ACTIVE_STATE _activeState;

    PackedSprite m_spriteColor;
    Color m_chagnedColor;
    private void Start() {

        // The sprite is cached once here and read by Update every frame, so this GameObject needs
        // a PackedSprite.
        m_spriteColor = gameObject.GetComponent<PackedSprite>();
    }

    private void Update() {
        SetAniColor();
    }

    private void SetAniColor() {
        m_chagnedColor = m_spriteColor.color;

        switch (_activeState) {
            case COLOR_ACTIVE_STATE.NONE:
                // NONE returns before SetColor, so the sprite color is left exactly as it is.
                return;                
            case COLOR_ACTIVE_STATE.ColorR:
                m_chagnedColor.r = _aniColor.r;
                break;
            case COLOR_ACTIVE_STATE.ColorG:
                m_chagnedColor.g = _aniColor.g;
                break;
            case COLOR_ACTIVE_STATE.ColorB:
                m_chagnedColor.b = _aniColor.b;
                break;
            case COLOR_ACTIVE_STATE.ColorA:
                m_chagnedColor.a = _aniColor.a;
                break;
            default:
                break;
        }

        m_spriteColor.SetColor(m_chagnedColor);
    }
}
