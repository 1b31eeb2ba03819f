/*
 * Plays a falling-key animation with a particle trail and ends it with a particle burst before
 * hiding the object. Start hooks the sprite's completion callback, which stops the trail and
 * schedules HideParticle.
 */
using UnityEngine;

public class FallingKey : MonoBehaviour
{
    public PackedSprite _key;
    public Animation _animation;
    public ParticleSystem _emitter;

    void Start()
    {
        _key.SetAnimCompleteDelegate(OnAnimCompleted);
    }

    public void Animate()
    {
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);
        // Drops a HideParticle still pending from an earlier run so it cannot hide this one.
        CancelInvoke();
        _emitter.Clear();
        _emitter.enableEmission = true;
        _emitter.emissionRate = 50.0f;
        _emitter.Play();
        _animation.Play();
    }

    void OnAnimCompleted(SpriteBase sprite)
    {
        _emitter.emissionRate = 0;
        _emitter.Emit(100);
        Extensions.Invoke<FallingKey>(this, this.HideParticle, _emitter.duration);
    }

    public void HideParticle()
    {
        if (gameObject.activeSelf)
        {
            _emitter.Clear();
            _emitter.enableEmission = false;

            // Moves the object under the popups root, when that root exists, before deactivating
            // it.
            GameObject go = GameObject.Find("/popups");
            if(null != go)
                transform.parent = go.transform;

            gameObject.SetActive(false);
        }
    }
}
