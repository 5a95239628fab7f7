/*
 * Counts the user's cars by body type and shows the onroad, monster and buggy totals, filling the
 * labels when the component starts.
 */
using MyData.Data;
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uHaveCar : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField]
        private UILabel labOnroad_;
		[SerializeField]
		private UILabel labMonster_;
		[SerializeField]
		private UILabel labBuggy_;
        #endregion

        #region Local Functions
        // Use this for initialization
        private void Start ()
		{
			Set ();
		}
		
		public void Set()
		{
			int onroadCnt = 0;
			int monsterCnt = 0;
			int buggyCnt = 0;
			for (int i = 0; i < Revolt3.GameManager.Instance.UserData.CarTableDataList.Count; i++) {
				if (Revolt3.GameManager.Instance.UserData.CarTableDataList [i].BodyTable.BodyType == eBodyType.Onroad) {
					onroadCnt++;
				} else if (Revolt3.GameManager.Instance.UserData.CarTableDataList [i].BodyTable.BodyType == eBodyType.Monster) {
					monsterCnt++;
				} else {
					// Any body type other than Onroad or Monster is counted as buggy.
					buggyCnt++;
				}
			}
			// Each total fills the same CarCount format string.
			labOnroad_.text = string.Format(Revolt3.Constants.STR.CarCount, onroadCnt);
			labMonster_.text = string.Format(Revolt3.Constants.STR.CarCount, monsterCnt);
			labBuggy_.text = string.Format(Revolt3.Constants.STR.CarCount, buggyCnt);
		}
        #endregion
    } // End of Class : uHaveCar
} // End of Namespace : UISystem.MyInfo
