using UnityEngine;
using Revolt3.Race.Item;

namespace Revolt3.Car
{
    /// <summary>
    /// The item box of an AI car: it uses its item by itself once the item's AI says the moment is right.
    /// </summary>
    public class ItemControllerForAI : ItemController
    {
        private const float CheckInterval = 0.5f;

        private float nextCheckTime_;

        void Update()
        {
            if( IsHaveItem() == false || carController_ == null || Time.time < nextCheckTime_ )
            {
                return;
            }
            nextCheckTime_ = Time.time + CheckInterval;
            if( GameManager.Instance.RaceManager.IsRaceStart() == false || AIDelay() )
            {
                return;
            }
            carController_.RaceItemEvent();
        }

        // True while the item's AI wants to wait (no target yet, the player too close, ...).
        private bool AIDelay()
        {
            if( item_ is Firework ) return ( (Firework)item_ ).GetAIDelay();
            if( item_ is WaterBomb ) return ( (WaterBomb)item_ ).GetAIDelay();
            if( item_ is IceBullet ) return ( (IceBullet)item_ ).GetAIDelay();
            if( item_ is PowerRocket ) return ( (PowerRocket)item_ ).GetAIDelay();
            if( item_ is ShockWave ) return ( (ShockWave)item_ ).GetAIDelay();
            if( item_ is Star ) return ( (Star)item_ ).GetAIDelay();
            return false;
        }
    }
}
