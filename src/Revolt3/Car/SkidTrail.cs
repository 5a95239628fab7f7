/*
 * Polls once per frame until the trail's parent itself has no parent, then schedules the trail's
 * destruction after m_PersistTime seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3.Mode;    //class Mode
using Revolt3.Race;    //enum Race

using Revolt3.Library;  //class Singleton

using Revolt3.Race.Item;    //enginestate

namespace Revolt3.Car
{
    public class SkidTrail : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Delay in seconds passed to Destroy once the check passes.
        /// </summary>
        [SerializeField]
        private float m_PersistTime;
        
        IEnumerator Start()
        {
            while (true)
            {
                yield return null;
                // The trail's own parent must be set for this check to run.
                if (transform.parent.parent == null)
                {
                    Destroy(gameObject, m_PersistTime);
                    break;
                }
            }            
        }
    }
}
