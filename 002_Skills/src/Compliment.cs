/*
 * Shows a spoken and animated praise banner when the combo count hits a milestone, then hides
 * itself once the halo animation ends. Trigger picks the sound and text frame, Aniamte starts the
 * effect, and _TrackLifetime polls until the halo stops.
 */
using UnityEngine;

public class Compliment : MonoBehaviour
{
    public Animation _halo;
    public PackedSprite _text;
    public Vector3 _destinatoin;

    public bool Trigger(int combo)
    {
        // Milestones repeat after 100, so 110 gives the same praise as 10; any other count returns
        // false and shows nothing.
        switch (combo)
        {
            case 10: case 110:
                Speaker.instance.Play(SoundTags.Good);
                Aniamte(0);
                break;

            case 30: case 130:
                Speaker.instance.Play(SoundTags.Nice);
                Aniamte(1);
                break;

            case 50: case 150:
                Speaker.instance.Play(SoundTags.Great);
                Aniamte(2);
                break;

            case 70: case 170:
                Speaker.instance.Play(SoundTags.Excellent);
                Aniamte(3);
                break;

            case 100: case 200:
                Speaker.instance.Play(SoundTags.Wow);
                Aniamte(4);
                break;

            default:
                return false;
        }
        return true;
    }

    void Aniamte(int index)
    {
        transform.position = _destinatoin;
        gameObject.SetActive(true);
        _text.SetFrame(0, index);
        _text.animation.Play();
        _halo.Play();
        // Polling starts after one halo clip length and then repeats fifteen times a second.
        Extensions.InvokeRepeating<Compliment>(this, _TrackLifetime, _halo.clip.length, 1.0f/15.0f);
    }

    void _TrackLifetime()
    {
        if (_halo.isPlaying) return;
        gameObject.SetActive(false);
        if (Extensions.IsInvoking<Compliment>(this, _TrackLifetime))
            Extensions.CancelInvoke<Compliment>(this, _TrackLifetime);
    }
}
