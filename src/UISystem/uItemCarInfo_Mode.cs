/*
 * Extends the base car info item for mode screens. After the base kit display, it shows either the
 * car's total score or a no-kit message, and it opens the car info popup on click.
 */
using MyData.Data;
using Revolt3;
using Revolt3.Car;
using Revolt3.Mode;
using UISystem.Mode;
using UnityEngine;

namespace UISystem
{
	public class uItemCarInfo_Mode : uItemCarInfo
	{
        #region Serialized Variables
        [SerializeField] GameObject objCarState_;
		[SerializeField] GameObject objNoKitMsg_;
		[SerializeField] UILabel labRcValue_;
        #endregion

        #region Local Functions
        protected override void SetKit()
		{
			base.SetKit ();

			// The player counts as having the kit when the kit is in the inventory or the car
			// itself is owned.
			bool hasKit = ( GameManager.Instance.UserData.GetInvenCount(carTable_.BodyTable.CarKitID) > 0 || GameManager.Instance.UserData.CheckHaveCar(carTable_.CarJointID) == true);
			objCarState_.SetActive (hasKit);
			objNoKitMsg_.SetActive (!hasKit);
			if (hasKit) {
				var stat = carTable_.MajorStatWithReinforce;
				// The total score is truncated to an integer before display.
				labRcValue_.text = ((int)stat.TotalScore).ToString ("0");
			}
		}

		// 기체정보 버튼...
		public void OnClick_Info()
		{
			uPopupCargo_Info.Value popupValue = new uPopupCargo_Info.Value (carTable_);
			UIManager.Instance.OpenSubUI (eSubUI.SU_POPUP_CARGO_INFO, popupValue);
		}

		public override void Release()
		{
			base.Release ();

			// Clears this class's own references after the base release.
			objCarState_ = null;
			objNoKitMsg_ = null;
			labRcValue_ = null;
		}

		#endregion

    } // End of Class : uItemCarInfo_Mode
} // End of Namespace : UISystem
