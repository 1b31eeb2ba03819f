/*
 * Plays one raindrop as an optional sprite animation plus one clip on each of three Animation
 * components, for scale, vertical motion and horizontal motion.
 */
using UnityEngine;

public class RainAnimation : MonoBehaviour 
{
    public Animation _scale;
    public Animation _pos_y;
    public Animation _pos_x;
    public PackedSprite _sprite;
    public string[] _spriteNames = new string[0];

    void InitSprite(string strSpriteName)
    {
        if (_sprite != null)
        {
            // A null or empty name leaves the sprite's current animation running.
            if (!string.IsNullOrEmpty(strSpriteName))
            {
                _sprite.PlayAnim(strSpriteName);
            }
        }
    }

    public void PlayRandomAnimation(string strSpriteName)
    {
        InitSprite(strSpriteName);

        // The index is drawn from _scale's clip count only and reused for _pos_y and _pos_x, so
        // the three components are paired by clip order: with three clips, index 1 plays the
        // second clip of each.
        int nAniNum = Random.Range(0, _scale.GetClipCount());
        int backCount = 0;

        foreach(AnimationState iter in _scale)
        {
            if (nAniNum == backCount)
            {
                _scale.Play(iter.name);
                break;
            }
            backCount++;
        }

        backCount = 0;
        foreach(AnimationState iter in _pos_y)
        {
            if (nAniNum == backCount)
            {
                _pos_y.Play(iter.name);
                break;
            }
            backCount++;
        }

        backCount = 0;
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
