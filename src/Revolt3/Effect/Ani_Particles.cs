/*
 * Replays a one-shot effect made of an Animator and several particle systems. Awake fills any
 * unassigned references from child objects and keeps the animator disabled. Play enables the
 * animator, starts a fixed state and restarts every particle system. OnDisable switches the
 * animator off again.
 */
using Revolt3.Effect;
using UnityEngine;

namespace Revolt3.Effect
{
    public class Ani_Particles : MonoBehaviour
    {
        #region properties
        [SerializeField]
        private Animator EF_Ani = null;
        [SerializeField]
        private ParticleSystem[] EF_Particles = null;
        #endregion

        #region MonoBehaviour
        private void OnDisable()
        {
            EF_Ani.enabled = false;
        }
        private void Awake()
        {
            if (null == EF_Particles || 0 == EF_Particles.Length)
                EF_Particles = GetComponentsInChildren<ParticleSystem>();

            if (null == EF_Ani)
            {
                EF_Ani = GetComponentInChildren<Animator>();
                EF_Ani.enabled = false;
            }
        }
        #endregion
        #region public
        public void Play()
        {
            if (null != EF_Ani)
            {
                EF_Ani.enabled = true;
                // This full state path has to exist in the assigned controller.
                EF_Ani.Play("Base Layer.EF_Wealth_change_ani_1");
            }

            if (null != EF_Particles && 0 < EF_Particles.Length)
            {
                for (int i = 0; i < EF_Particles.Length; i++)
                {
                    // Clear removes particles left from an earlier play, so each call starts the
                    // effect from empty.
                    EF_Particles[i].Clear();
                    EF_Particles[i].Play();
                }
            }
        }
        #endregion
    }
}
