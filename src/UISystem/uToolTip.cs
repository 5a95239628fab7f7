/*
 * Shows a random tip from the tip table in a label and repeats every 10 seconds once PlayToolTip
 * has been called. Pending repeats are cancelled on destroy.
 */
using UnityEngine;
using UISystem;

namespace UISystem
{
    public class uToolTip : MonoBehaviour
    {    
        [SerializeField] UILabel labTooltip_;

        void Awake()
        {
            labTooltip_.text = string.Empty;
        }

        void OnDestroy()
        {
            CancelInvoke(); // 완전히 Destroy 된 다음 Invoke가 호출되어 경고가 발생함
        }

        public void PlayToolTip()
        {
            SetToolTip();

            // Cancelling first means a call from outside replaces the pending repeat instead of
            // adding a second one.
            CancelInvoke();
            Invoke("PlayToolTip", 10.0f);
        }

        void SetToolTip()
        {            
            int tiptStringID = 0;                
            MyData.Data.RV3_TipTable[] tip_table = MyData.Data.DataManager.GetRV3_TipTables();

            if ( tip_table != null && tip_table.Length > 0 )
            {
                int targetNum = UnityEngine.Random.Range(0, tip_table.Length);
                tiptStringID =  tip_table[targetNum].TipStringID;        

                // A tip ID of zero or less leaves the earlier text in place, which is empty right
                // after Awake.
                if ( tiptStringID > 0 )
                {
                    labTooltip_.text = Revolt3.GameManager.GetString( tiptStringID );       
                }
            }  
        }

    }
}
