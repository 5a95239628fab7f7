/*
 * Shows the player's most used car, with its name, race count and icon, picked from the user's car
 * list when the component starts.
 */
using UnityEngine;

namespace UISystem.MyInfo
{
    public class uFavoriteCar : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField]
        private UILabel labName_;

        [SerializeField]
        private UILabel labCount_;

        [SerializeField]
        private MyUITexture carIcon_;
        #endregion

        #region Local Functions
        // Use this for initialization
        private void Start ()
		{
			Set ();
		}

		public void Set()
		{
			int useCnt = 0;
			int carIndex = 0;

			for (int i = 0; i < Revolt3.GameManager.Instance.UserData.CarTableDataList.Count; i++) {
				// The strict greater-than keeps the first car among ties. If every useQty is 0,
				// car 0 is shown with a count of 0.
				if (Revolt3.GameManager.Instance.UserData.CarTableDataList [i].useQty > useCnt) {
					useCnt = Revolt3.GameManager.Instance.UserData.CarTableDataList [i].useQty;
					carIndex = i;
				}
			}

			// carIndex points into the same list, so the name and icon belong to the car with the
			// highest count.
			labName_.text = Revolt3.GameManager.GetString(Revolt3.GameManager.Instance.UserData.CarTableDataList [carIndex].BodyTable.CarBodyName);
		    labCount_.text = string.Format( Revolt3.Constants.STR.RaceCount, useCnt );
			Revolt3.BundleMgr.Ins.LoadCarIcon (carIcon_, Revolt3.GameManager.Instance.UserData.CarTableDataList [carIndex].BodyTable.CarBodyIcon, null, false);
		}
        #endregion
    } // End of Class : uFavoriteCar
} // End of Namespace : UISystem.MyInfo
