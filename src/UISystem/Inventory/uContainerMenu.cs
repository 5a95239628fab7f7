/*
 * Binds each container slot to the user container at the same index during Init, after refreshing
 * the inventory notice; Reset redraws every slot from current data.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Inventory
{
    public class uContainerMenu : MonoBehaviour
    {
        [SerializeField]
        private uContainerItem[] items_ = null;        
        

        public void Init()
        {
            LobbyManager.Instance.SetNewInventory();
            for (int i = 0; i < items_.Length; i++)
            {         
                items_[i].Set(i);
            }
            
        }

        void Reset()
        {           
            for (int i = 0; i < items_.Length; i++)
            {
                items_[i].Reset();
            }
        }

        void OnDestroy()
        {
        }
    }
}
