/*
 * Loads and displays a car in the showroom, then shows one of three info panels chosen by the mode
 * in the passed NewCarValue. OnOpen hides the share button and shows a waiting overlay. It then
 * loads the UI sound bundle, looks up the car table, loads the car body and runs its setup steps
 * in order, and plays the assembly animation, whose completion callback activates the matching
 * panel. OnClose releases the car body and, when NoticeCarChange is set, sends the car selection
 * to the server and waits for the main car to be swapped before re-showing it. The share button
 * uploads a screenshot with a formatted description.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using UISystem;
using Revolt3.Car;
using Revolt3;
using UISystem.Showroom;
using Revolt3.UI;
using static Revolt3.User.Data;

namespace UISystem
{
	public class uShowroom : MainUIBase
	{
		public enum eMode
		{
			NEW_CAR,		// 신차 획득 시 or 셋팅에 의한 차 선택
			CLASS_UP,		// 차 등급 상승
			CHANGE_CAR,		// 차량 교체
			NOT_ENOUGH_PIECE,	// 조각 부족 모드. 여기서는 획득이 아니라 진행 개념이므로 획득 신차 모드와 구분 됩니다.
			NEW = NEW_CAR,
		};

        [SerializeField] uNewCarStat carStat_;
		[SerializeField] uCarPiece carPiece_;
		[SerializeField] uCarChange carChange_;
		[SerializeField] GameObject objBtnShare_;

		/// <summary>
		/// Stored by OnOpen and read later by PrevMainUI, OnClose and OnClick_Share; it stays null
		/// until the first successful open.
		/// </summary>
		NewCarValue myValue_;

		// 차량 교체 했을때만 true가 되도록.
		bool mbNoticeCarChange = false;
		public bool NoticeCarChange
		{
			get
			{
				return mbNoticeCarChange;
			}
			set
			{
				mbNoticeCarChange = value;
			}
		}

		/// <summary>
		/// Returns MU_NONE until OnOpen has stored a value.
		/// </summary>
		public eMainUI PrevMainUI
		{
			get
			{
				if (myValue_ != null)
				{
					return myValue_.curMainUI_;
				}
				return eMainUI.MU_NONE;
			}
		}

		public override eMainUI GetUIType()
		{
			return eMainUI.MU_SHOWROOM;
		}
		
		public override IEnumerator OnOpen(UIValueBase _value)
		{
			// 공유 버튼은 연출이 끝날 때까지 숨김
			objBtnShare_.SetActive(false);
			uWaiting.Show(true, this);  // 이쪽에서 해줘야 눈에 가리면서 ORBIS에서 로딩이 느린 딜레이가 숨겨진다.
			
			if (_value == null)
			{
				Debug.LogError("Showroom value is null!!!!!");
				yield break;
			}
			
			// 강화 파츠 소리 번들
			yield return StartCoroutine(SoundMgr.Instance.LoadBundleUISound(SoundMgr.eUISound.Upgrade));
			
			yield return new WaitForEndOfFrame();

			myValue_ = (NewCarValue)_value;

			CarTableData carTable = null;

			// In NOT_ENOUGH_PIECE mode the car is not owned yet, so the general table lookup is
			// used; the other modes expect a car the user already has.
			if (myValue_.mode_ == eMode.NOT_ENOUGH_PIECE)
			{
				carTable = GameManager.Instance.UserData.GetCarTable(myValue_.jointID_, false);
			}
			else
			{
				carTable = GameManager.Instance.UserData.GetHaveCarTable(myValue_.jointID_);
			}

			yield return StartCoroutine(LobbyManager.Instance.LoadShowroomCar(carTable));   // 피스 부족이면 차체에 대해서 현재 보유중

			// LoadCarResource reports completion through a callback, so this flag is polled once
			// per frame to turn it into a coroutine wait.
			bool bBodyLoading = false;
			uShowroomCar.Instance.LoadCarResource(carTable, () => { bBodyLoading = true; });
			while (!bBodyLoading)
			{
				yield return new WaitForEndOfFrame();
			}
						
			yield return StartCoroutine(uShowroomCar.Instance.SetMyCar());
            yield return StartCoroutine(CarManager.Instance.CorSubstanceProcessing(uShowroomCar.Instance.MyCar));   

			UIMainCar.Ins.SetActiveMyCar(false);
			// The panels are set up only when the assembly animation completes, not when OnOpen
			// finishes; the share button is shown only for NEW_CAR and CLASS_UP.
			uShowroomCar.Instance.PlayAni_AssembleCar(() =>
			{
				if (myValue_ != null)
				{
					// 신차 상승 정보
					if (myValue_.mode_ == eMode.NEW_CAR || myValue_.mode_ == eMode.CLASS_UP)
					{
						carStat_.gameObject.SetActive(true);
						carPiece_.gameObject.SetActive(false);
						carChange_.gameObject.SetActive(false);

						carStat_.Set(myValue_);
						
						objBtnShare_.SetActive(true);
					}
					else
					// 조각 부족 
						if (myValue_.mode_ == eMode.NOT_ENOUGH_PIECE)
					{
						carStat_.gameObject.SetActive(false);
						carPiece_.gameObject.SetActive(true);
						carChange_.gameObject.SetActive(false);

						carPiece_.Set(myValue_);
					}
					else
					// 차량 교체
						if (myValue_.mode_ == eMode.CHANGE_CAR)
					{
						carStat_.gameObject.SetActive(false);
						carPiece_.gameObject.SetActive(false);
						carChange_.gameObject.SetActive(true);

						carChange_.Set(myValue_);
					}
				}
			});

			LobbyManager.Instance.ShowroomUISetting();
			
			yield return new WaitForEndOfFrame();
			
			uWaiting.Show(false, this);
		}


		public override IEnumerator OnClose()
		{
			// Reset so the wait loop below waits for the outcome of this close rather than a
			// previous one.
			changeCarComplete_ = false;

			GameManager.Instance.IsAutoNewCarOff = false;

			if (uShowroomCar.Instance != null)
			{
				uShowroomCar.Instance.ReleaseCarBody();
			}

			yield return new WaitForEndOfFrame();

			// When the server reports no change or the main car UI is absent, the flag is set at
			// once and SelectedMyCarJoint is left as it was.
			if (NoticeCarChange)
			{
				// 차량 교체를 서버에 보내고 메인 차량 교체가 끝날 때까지 대기
				NetworkManager.Instance.CarSelect(myValue_.jointID_, (_change) =>
				{
					if (_change && UIMainCar.Ins != null)
					{
						GameManager.Instance.UserData.SelectedMyCarJoint = myValue_.jointID_;
						UIMainCar.Ins.ChangeCar(() =>
							{
								changeCarComplete_ = true;
							});
					}
					else
					{
						changeCarComplete_ = true;
					}
				});
			}
			else
			{
				changeCarComplete_ = true;
			}

			while (changeCarComplete_ == false)
			{
				yield return new WaitForEndOfFrame();
			}

            UIMainCar.Ins.SetActiveMyCar(true);

            yield return new WaitForEndOfFrame();

		}
		
		/// <summary>
		/// Written by OnClose and by the network and car-change callbacks it starts; OnClose polls
		/// it each frame.
		/// </summary>
		bool changeCarComplete_ = false;

		/// <summary>
		/// The share button is restored whatever the result. Success shows a message box and sends
		/// an analytics event; a non-empty error message opens a popup with that text; otherwise a
		/// popup is chosen from the result code.
		/// </summary>
		void CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg = "")
		{
			objBtnShare_.SetActive(true);
			if (NetworkManager.HttpResult.Success == _err)
			{
				uMsgBox_Ok.Value _msgBoxValue = new uMsgBox_Ok.Value(Constants.STR.FBShare_Success);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _msgBoxValue);
				AnalyticsManager.Instance.SendEvent(eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.SHARE.ToString(), eANAL_LABEL.NEWCAR.ToString(), 1);
			}
			else if (_ErrorMsg.Length > 0)
			{
				UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg);
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}

		public void OnClick_Share()
		{
            // The share button is visible only in NEW_CAR and CLASS_UP modes, where the car is
            // owned, so the owned-car lookup is used here.
            CarTableData carInfo = GameManager.Instance.UserData.GetHaveCarTable(myValue_.jointID_);
            string bodyTypeName = carInfo.BodyTable.BodyType.ToString().ToUpper();
			string carName = GameManager.GetString(carInfo.BodyTable.CarBodyName);
            string desc = string.Format(Constants.STR.FBShare_Showroom_Desc, GameManager.Instance.UserData.Nickname, bodyTypeName, carName);
			// Stays hidden until CallbackUpload turns it back on.
			objBtnShare_.SetActive(false);
			FaceBookMgr.Ins.UploadScreenShot(desc, CallbackUpload);
		}

		public void OnClickSkip()
		{
            // Skip only raises the animation speed to 5; the panels still appear through the
            // assembly animation's completion callback.
            if (uShowroomCar.Instance != null)
                uShowroomCar.Instance.SetAnimSpeed(5.0f);
		}


	}
}
