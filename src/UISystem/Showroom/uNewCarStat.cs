/*
 * Shows a car's stats panel in the showroom after a new car is obtained or a car's class rises,
 * and returns to the previous main UI on Yes or No. Set looks the car up by joint ID, fills name,
 * class icon, body type and each stat row against the car's maximum stats, then picks title and
 * bottom text by mode. If the car is already the selected one only the OK button shows, otherwise
 * Yes and No. Both click handlers set the showroom's NoticeCarChange flag before switching UI.
 */
using UnityEngine;

using Revolt3;						// GameManager ...
using Revolt3.UI;					// uGarage, Btn_NGUIEvent ...

namespace UISystem.Showroom
{
	public class uNewCarStat : MonoBehaviour
	{
		[SerializeField] private TweenPosition twPos_;
		
		[SerializeField] private UILabel labTitleMsg_;
		[SerializeField] private UILabel labBottomMsg_;
		[SerializeField] private UILabel labName_;

		[SerializeField] private UISprite iconClass_;

		[SerializeField] private uCarBodyType carBodyType_;

		[SerializeField] private uCarStateItem[] stateItem_;

		[SerializeField] private GameObject objBtnYesOrNo_;
		[SerializeField] private GameObject objBtnOk_;

		Revolt3.Car.CarTableData carTable_;

		/// <summary>
		/// Set recomputes this only in NEW and CLASS_UP mode; with any other mode it keeps the
		/// value from the previous call.
		/// </summary>
		bool isSelectedCar_ = false;

		public void Set(NewCarValue _value)
		{
			//jointID_
			carTable_ = GameManager.Instance.UserData.GetHaveCarTable(_value.jointID_);
			labName_.text = GameManager.GetString(carTable_.BodyTable.CarBodyName);
			iconClass_.spriteName = Constants.GetCarClassIcon(carTable_, false);

			carBodyType_.Init(carTable_.BodyTable.BodyType);
			
			Revolt3.Car.UIState myStat 	 = carTable_.MajorStatWithReinforce;
			Revolt3.Car.UIState maxStat 	 = carTable_.GetMaxStat();


			for (int i=0; i < stateItem_.Length; i++)
			{
				stateItem_[i].Set(myStat, maxStat);
			}

			if(_value.mode_ == uShowroom.eMode.NEW)
			{
				isSelectedCar_ = false;
				labTitleMsg_.text  = Constants.STR.Showroom_NewCar_Title;
				labBottomMsg_.text = Constants.STR.Showroom_NewCar_Msg;
			}
			else if(_value.mode_ == uShowroom.eMode.CLASS_UP)
			{
				isSelectedCar_ = GameManager.Instance.UserData.SelectedMyCarJoint == _value.jointID_;

				labTitleMsg_.text  = Constants.STR.Showroom_ClassUp_Title;

				if (isSelectedCar_)
				{
					labBottomMsg_.text = Constants.STR.Showroom_SelectedCar;
				}
				else
				{
					labBottomMsg_.text = Constants.STR.Showroom_ClassUp_Msg;
				}
				
			}

			objBtnOk_.SetActive(isSelectedCar_);
			objBtnYesOrNo_.SetActive(!isSelectedCar_);
			
			// During the tutorial's change-car confirm step the tween is not played forward, and
			// the guide targets the child named Button_Yes, so that child must exist under the
			// yes/no group.
			if (uTutorialMgr.Instance.CurStep == uTutorialMgr.eTutorialStep.CONFIRM_CHANGE_CAR)
			{
				twPos_.RV3ResetToEnd();
				
				uTutorialMgr.Instance.SetGuide(objBtnYesOrNo_.transform.Find("Button_Yes"),
				                               uTutorialBlockTouch.eAnchor.LEFT,
				                               uTutorialBlockTouch.eCoordinateType.CENTER);
			}
			else
			{
				twPos_.PlayForward();
			}

		}

		public void OnClick_Yes()
		{
			// A direct cast, so it throws if the current main UI is not the showroom.
			uShowroom uiShowroom = (uShowroom)UIManager.Instance.GetCurMainUI();
			// A car change is announced only when the shown car was not already the selected one,
			// so OK on a selected car announces nothing.
			uiShowroom.NoticeCarChange = !isSelectedCar_;
			
			UIManager.Instance.OpenMainUI( uiShowroom.PrevMainUI );                
		}

		public void OnClick_No()
		{
			uShowroom uiShowroom = (uShowroom)UIManager.Instance.GetCurMainUI();
			uiShowroom.NoticeCarChange = false;
			UIManager.Instance.OpenMainUI( uiShowroom.PrevMainUI );          
		}

	}
}
