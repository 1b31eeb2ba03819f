/*
 * Switches a set of line-effect objects and particle emitters between two display modes and a
 * stopped state. SetNormalHyper shows and restarts only the first four entries and hides line
 * effects 4 to 11, SetUltraHyper shows and restarts all twelve, and Relese stops emission on every
 * emitter and clears its particles.
 */
using UnityEngine;


public class Hyper2Eff : MonoBehaviour
{
    /// <summary>
    /// Both arrays need at least this many entries, or the two mode loops throw an
    /// index-out-of-range exception.
    /// </summary>
    private const int NUM_PARTICLE_ARRAY_SIZE = 12;

    public ParticleEmitter[] particles;
    public GameObject[] lineEffects;


    public void SetNormalHyper()
    {
        for (int i = 0; i < NUM_PARTICLE_ARRAY_SIZE; i++)
        {
            if (i >= 4)
            {
                lineEffects[i].SetActive(false);
            }
            else
            {
                lineEffects[i].SetActive(true);
                ParticleEmitter pe = particles[i];
                if (null != pe)
                {
                    pe.ClearParticles();
                    pe.emit = true;
                }
            }
        }
    }

    public void SetUltraHyper()
    {
        for (int i = 0; i < NUM_PARTICLE_ARRAY_SIZE; i++)
        {
            lineEffects[i].SetActive(true);

            ParticleEmitter pe = particles[i];
            if (null != pe)
            {
                pe.ClearParticles();
                pe.emit = true;
            }
        }
    }

    public void Relese()
    {
        foreach (ParticleEmitter pe in particles)
        {
            if (null != pe)
            {
                pe.emit = false;
                pe.ClearParticles();
            }
        }
    }
}
