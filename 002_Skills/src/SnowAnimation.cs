/*
 * Plays one snowflake. It picks a sprite name, then starts one randomly chosen clip on each of
 * three Animation components for scale, vertical motion and horizontal motion. Unlike
 * RainAnimation, each component draws its own random index.
 */
using UnityEngine;

public class SnowAnimation : MonoBehaviour 
{
    public Animation _scale;
    public Animation _pos_y;
    public Animation _pos_x;
    public PackedSprite _sprite;
    public string[] _spriteNames = new string[0];

    void InitSprite()
    {
        if (_sprite != null)
        {
            string strSpriteName = null;

            // When no names are configured, the lobby controller supplies the name; otherwise one
            // is drawn uniformly from _spriteNames.
            if (_spriteNames.Length == 0)
            {
                strSpriteName = LpLobbyControl.instance.GetSnowFallingSpriteName();
            }
            else
            {
                strSpriteName = _spriteNames[Random.Range(0, _spriteNames.Length)];
            }

            if (!string.IsNullOrEmpty(strSpriteName))
            {
                _sprite.PlayAnim(strSpriteName);
            }
        }
    }

    public void PlayRandomAnimation()
    {
        InitSprite();

        // Random.Range with int bounds excludes the maximum, so with 3 clips the index is 0, 1 or
        // 2, and each of these matches a clip.
        int nAniNum = Random.Range(0, _scale.GetClipCount());

        {
            int backCount = 0;
            // The loop walks the states in order and plays the one at the drawn position.
            foreach (AnimationState iter in _scale)
            {
                if (nAniNum == backCount)
                {
                    _scale.Play(iter.name);
                    break;
                }
                backCount++;
            }
        }

        // The index is redrawn for each component, so scale and motion clips combine
        // independently.
        nAniNum = Random.Range(0, _pos_y.GetClipCount());

        {
            int backCount = 0;
            foreach (AnimationState iter in _pos_y)
            {
                if (nAniNum == backCount)
                {
                    _pos_y.Play(iter.name);
                    break;
                }
                backCount++;
            }
        }

        nAniNum = Random.Range(0, _pos_x.GetClipCount());

        {
            int backCount = 0;
            foreach (AnimationState iter in _pos_x)
            {
                if (nAniNum == backCount)
                {
                    _pos_x.Play(iter.name);
                    break;
                }
                backCount++;
            }
        }
    }
}
