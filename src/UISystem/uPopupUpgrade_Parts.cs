/*
 * Shows the step-up popup for one parts category of the selected car and previews what the next
 * step would add. OnOpen stores the category and subscribes Init to selected-car changes, and
 * OnClose removes that handler, so the two must stay paired. Init reads the car's table data, lets
 * SetPartInfo set the max-level flag, installed-part count and price, then asks the car for a
 * preview stat and keeps the score gap in nextRc_. A step-up click passes that gap to the parts
 * info widget and sends the upgrade request. On success StepUpComplete refreshes the lobby views,
 * logs analytics and runs CorStepUpAnimation, which blocks the escape key until it ends.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.UI;
using UISystem.Upgrade;

namespace UISystem
{
	public class uPopupUpgrade_Parts : SubUIBase
	{
		[SerializeField] uPartsInfo partsInfo_ = null;
		[SerializeField] uMaterialItem[] item_ = null;
		[SerializeField] uUpgradeState stepupState_ = null;
		[SerializeField] uAllInstall btnAllInstall_ = null;
		[SerializeField] UILabel labTip_ = null;
		[SerializeField] GameObject objStep_ = null;
		[SerializeField] GameObject objMaxStep_ = null;
		[SerializeField] GameObject objStepUpMsg_ = null;
		[SerializeField] GameObject objBtnStepUp_ = null;
		[SerializeField] uWidgetWithLabel wwlPrice_ = null;
		[SerializeField] GameObject objEF_Stepup_ = null;

		/// <summary>
		/// Open argument carrying the parts category to show. OnOpen casts its UIValueBase to this
		/// type, so any other argument type throws.
		/// </summary>
		public class Value : UIValueBase
		{
			public ePartsType type_;

			public Value( ePartsType _type )
			{
				type_ = _type;
			}
		}

		/// <summary>
		/// Category being shown. It stays Operation until OnOpen replaces it.
		/// </summary>
		private ePartsType myType_ = ePartsType.Operation;
		/// <summary>
		/// Sum of the first three entries of the category's step array, rebuilt on each Init.
		/// </summary>
		private int stepValue_ = 0;
		/// <summary>
		/// Step count the category needs before the step-up button appears. Only a non-max
		/// SetPartInfo call updates it.
		/// </summary>
		private int maxStepCount_ = 0;
		/// <summary>
		/// Set by SetPartInfo when the category's step equals the parts max level. Init reads it
		/// only after that call.
		/// </summary>
		private bool maxLevel_ = false;
		/// <summary>
		/// Whole-score gain from the current stats to the previewed next step. It is handed to the
		/// parts info on step-up.
		/// </summary>
		private int nextRc_ = 0;
		/// <summary>
		/// Set in Awake and cleared in OnDestroy, so the parts info popup reaches this popup only
		/// while it exists.
		/// </summary>
		public static uPopupUpgrade_Parts Instance;
		/// <summary>
		/// True while the step-up animation runs. OnKeyEscape ignores the escape key during that
		/// time.
		/// </summary>
		private bool _isPlayStepUpAni = false;
		
		private void Awake()
		{
			Instance = this;
		}
		private void OnDestroy()
		{
			Instance = null;
		}

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_UPGRADE_PARTS;
		}
		public override IEnumerator OnOpen( UIValueBase _value )
		{
			myType_ = ( ( Value )_value ).type_;
			// Init runs again each time the selected car changes. OnClose removes this handler.
			GameManager.Instance.UserData.onChangeSelectedMyCar += Init;


			Init();
			// At the plastic-material tutorial step the guide points at the second material slot,
			// so item_ must hold at least two entries.
			if (Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.CLICK_PLASTIC)
			{
				Singleton<uTutorialMgr>.Instance.SetGuide(item_[1].transform, uTutorialBlockTouch.eAnchor.TOP, uTutorialBlockTouch.eCoordinateType.CENTER);
			}
			return base.OnOpen( _value );
		}

		public override IEnumerator OnReopen()
		{
			if (Singleton<uTutorialMgr>.Instance.CurStep == uTutorialMgr.eTutorialStep.CLOSE_UPGRADE)
			{
				Singleton<uTutorialMgr>.Instance.SetGuide(transform.FindChild("Popup_Bg/Button_X"), uTutorialBlockTouch.eAnchor.LEFT, uTutorialBlockTouch.eCoordinateType.CENTER);
			}

			return base.OnReopen();
		}

		public override IEnumerator OnClose() //!< 메인 Close
		{
			GameManager.Instance.UserData.onChangeSelectedMyCar -= Init;

			return base.OnClose();
		}

		public override void OnKeyEscape()
		{
			if (_isPlayStepUpAni == false)
			{
				base.OnKeyEscape();
			}
		}

		public void Init()
		{
			// Reset before SetPartInfo, which adds to stepValue_ instead of assigning it.
			stepValue_ = 0;

			partsInfo_.Set( myType_ );

			CarTableData carTD = GameManager.Instance.UserData.SelectedCarTableData;
			int oper = carTD.OperationLV;
			// The step arrays are cloned so that replacing one category's array for the preview
			// leaves the car's own arrays untouched.
			int[] operationStep = ( int[] )carTD.operationStep.Clone();
			int cont = carTD.ControlLV;
			int[] controlStep = ( int[] )carTD.controlStep.Clone();
			int tire = carTD.TireLV;
			int[] tireStep = ( int[] )carTD.tireStep.Clone();

			switch (myType_)
			{
			case ePartsType.Operation:
				Debug.Log("OperationLV " + carTD.operationLevel + ", " + Constants.STR.UpgradeTip_Operation);
				labTip_.text = Constants.STR.UpgradeTip_Operation;

				SetPartInfo( carTD.OperationStepData, carTD.operationStep );
				// Previews the next level: the shown category's level becomes NextID with no parts
				// installed, and the other categories keep their current values.
				if (maxLevel_ == false)
				{
					operationStep = new int[4]{ 0, 0, 0, 0 };
					oper = carTD.OperationStepData.NextID;
				}
				break;

			case ePartsType.Control:
				Debug.Log( "ControlLV " + carTD.controlLevel + ", " + Constants.STR.UpgradeTip_Control );
				labTip_.text = Constants.STR.UpgradeTip_Control;

				SetPartInfo( carTD.ControlStepData, carTD.controlStep );
				if( maxLevel_ == false )
				{
					controlStep = new int[4]{ 0, 0, 0, 0 };
					cont = carTD.ControlStepData.NextID;
				}
				break;

			default:
				Debug.Log( "TireLV " + carTD.tireLevel + ", " + Constants.STR.UpgradeTip_Tire );
				labTip_.text = Constants.STR.UpgradeTip_Tire;

				SetPartInfo( carTD.TireStepData, carTD.tireStep );
				if( maxLevel_ == false )
				{
					tireStep = new int[4]{ 0, 0, 0, 0 };
					tire = carTD.TireStepData.NextID;
				}
				break;
			}

			// Stat for the preview combination, where only the shown category differs from the
			// car's current state.
			UIState nextStat = carTD.GetStat( oper, operationStep, cont, controlStep, tire, tireStep, carTD.UpgradeLV );
			// Each total is floored before subtracting. For example, next 1234.7 and current
			// 1200.2 give 1234 - 1200 = 34.
			nextRc_ = ( int )Mathf.FloorToInt( nextStat.TotalScore ) - ( int )Mathf.FloorToInt( carTD.MajorStatWithReinforce.TotalScore );

			objMaxStep_.SetActive( maxLevel_ );
			objStep_.SetActive( !maxLevel_ );

			// While parts are still missing, the button is hidden and a message is shown. For
			// example, step entries 1, 1, 0 sum to 2, and a MaxStepCount of 3 keeps the button
			// hidden.
			if( stepValue_ < maxStepCount_ )
			{
				objBtnStepUp_.SetActive( false );
				objStepUpMsg_.SetActive( true );
				stepupState_.SetUpgradePartStat( carTD.MajorStatWithReinforce, nextStat, carTD.GetMaxStat() );
			}
			else
			{
				objBtnStepUp_.SetActive( true );
				objStepUpMsg_.SetActive( false );
				stepupState_.Set( carTD.MajorStatWithReinforce, nextStat, carTD.GetMaxStat() );
			}

			if( maxLevel_ == false )
			{
				for( int i = 0; i < item_.Length; ++i )
				{
					item_[i].Set( myType_ );
					// Each material slot is told whether the step-up button is showing, as decided
					// just above.
					item_[i].SetStepUpReady( objBtnStepUp_.activeSelf );
				}
				btnAllInstall_.Set( myType_ );

				MyTweenAlpha.TotalReset();
			}
		}

		/// <summary>
		/// Shows the current and next step, then sets maxLevel_. Only for a non-max step does it
		/// add the installed-part count into stepValue_, store MaxStepCount and format the step-up
		/// price with thousands separators.
		/// </summary>
		private void SetPartInfo(BaseStep _stepData, int[] _stepInfo)
		{
			partsInfo_.SetStep( _stepData.Step, _stepData.NextStep );

			if( _stepData.Step == Constants.GlobalWeight_INT.PartsMaxLevel )
			{
				maxLevel_ = true;
			}
			else
			{
				maxLevel_ = false;

				// Only indices 0 to 2 are summed, so _stepInfo must have at least three entries.
				for( int i = 0; i < 3; ++i )
				{
					stepValue_ += ( int )( _stepInfo[ i ] );
				}

				maxStepCount_ = _stepData.MaxStepCount;
				wwlPrice_.text_ = _stepData.StepUpCost.ToString( " #,0" );
			}
		}

		/// <summary>
		/// Resets the material slot at _index, which must lie within item_.
		/// </summary>
		public void ItemReset( int _index )
		{
			item_[ _index ].Reset( true );
		}

		/// <summary>
		/// Requests the step-up for the shown category, using the car's current level for that
		/// category.
		/// </summary>
		public void OnClick_StepUp()
		{
			int lv;
			switch (myType_)
			{
			case ePartsType.Operation:
				{
					lv = GameManager.Instance.UserData.SelectedCarOperationLV;
					break;
				}
			case ePartsType.Control:
				{
					lv = GameManager.Instance.UserData.SelectedCarControlLV;
					break;
				}
			default:
				{
					lv = GameManager.Instance.UserData.SelectedCarTireLV;
					break;
				}
			}

			// The preview gain is stored in the parts info before the request is sent. RcUpEffect
			// later plays it.
			SetNextRc(nextRc_);

			// Passes -1 where the parts info popup passes a zero-based part index. StepUpComplete
			// receives the result.
			NetworkManager.Instance.CarUpgrade(GameManager.Instance.UserData.SelectedCarTableData.CarJointID, lv, -1, myType_, StepUpComplete);
		}

		/// <summary>
		/// Runs on the server reply, and a failed reply changes nothing. Each known category
		/// refreshes its item on the upgrade screen if present. It then logs an analytics event
		/// with the new step as two digits, for example step 5 gives OPERATION_05.
		/// </summary>
		private void StepUpComplete( bool _success )
		{
			if( _success == false )
			{
				return;
			}

			switch (myType_)
			{
			case ePartsType.Operation:
				{
					if (uUpgrade.OperationItem_ != null)
					{
						uUpgrade.OperationItem_.Init();
					}

					AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.UPGRADE.ToString(), Values.MakeString( eANAL_LABEL.OPERATION.ToString(), "_", GameManager.Instance.UserData.SelectedCarTableData.OperationStepData.Step.ToString( "00" ) ), 1f );

					break;
				}
			case ePartsType.Control:
				{
					if (uUpgrade.ControlItem_ != null)
					{
						uUpgrade.ControlItem_.Init();
					}

					AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.UPGRADE.ToString(), Values.MakeString( eANAL_LABEL.CONTROL.ToString(), "_", GameManager.Instance.UserData.SelectedCarTableData.ControlStepData.Step.ToString( "00" ) ), 1f );

					break;
				}
			case ePartsType.Tire:
				{
					if (uUpgrade.TireItem_ != null)
					{
						uUpgrade.TireItem_.Init();
					}

					AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.UPGRADE.ToString(), Values.MakeString( eANAL_LABEL.TIRE.ToString(), "_", GameManager.Instance.UserData.SelectedCarTableData.TireStepData.Step.ToString( "00" ) ), 1f );

					break;
				}
			default:
				{
					// An unknown category stops here and skips both the car refresh and the
					// animation.
					return;
				}
			}

			if (UIMainCar.Ins != null)
			{
				UIMainCar.Ins.UpdateCarTableData();
			}

			// Started through CoroutineMgr rather than this component. The coroutine later
			// deactivates this popup's own GameObject.
			CoroutineMgr.StartCoroutine(CorStepUpAnimation(), false);
		}

		/// <summary>
		/// Unless the upgrade animation is skipped, this fades out, moves the car into view, and
		/// hides this popup and the sub UI background. It then reruns Init with the upgraded data,
		/// plays the category's assembly animation and waits for its callback, and restores the
		/// screen in reverse order. Both paths end by showing the step-up effect for one second.
		/// </summary>
		private IEnumerator CorStepUpAnimation()
		{
			if (uAniSkip.UpgradeAniSkip == false)
			{
				_isPlayStepUpAni = true;
				uWaiting.Show(true);


				// 페이드
				yield return CoroutineMgr.StartCoroutine(uBlind.Instance.Show_Coroutine(), false);

				UIMainCar.Ins.SetCarPos_UpgradeAni();
				UIMainCar.Ins.SetCarCamView(true);
				LobbyManager.Instance.SetUIMainCarFrame(true);

				uUpgrade mainUI = UIManager.Instance.GetCurMainUI() as uUpgrade;

				gameObject.SetActive(false);

				if (mainUI != null)
				{
					mainUI.SetEnableAssembleAniMode(true);
				}

				UIManager.Instance.SetActive_SubUIBg(false);

				// Init runs while the popup is hidden, so it shows the upgraded step when it
				// becomes visible again.
				Init();

                yield return CoroutineMgr.StartCoroutine(CarManager.Instance.CorSubstanceProcessing(UIMainCar.Ins.MyCar), false);

				// 페이드			
				uWaiting.Show(false);

				// Set by the animation's completion callback. The loop below polls it once per
				// frame.
				bool waitAni = false;
				switch (myType_)
				{
				case ePartsType.Operation:
					{
						UIMainCar.Ins.PlayAni_Operation(() =>
						{
							waitAni = true;
						});

						break;
					}
				case ePartsType.Control:
					{
						UIMainCar.Ins.PlayAni_Control(() =>
						{
							waitAni = true;
						});

						break;
					}
				default:
					{
						UIMainCar.Ins.PlayAni_Tire(() =>
						{
							waitAni = true;
						});

						break;
					}
				}

				// The fade is lifted before the wait, so the animation is visible while it plays.
				yield return CoroutineMgr.StartCoroutine(uBlind.Instance.Hide_Coroutine(0f), false);

				while (waitAni == false)
				{
					yield return new WaitForEndOfFrame();
				}

				// 페이드
				yield return CoroutineMgr.StartCoroutine(uBlind.Instance.Show_Coroutine(), false);

				gameObject.SetActive(true);

				if (mainUI != null)
				{
					mainUI.SetEnableAssembleAniMode(false);
				}

				UIManager.Instance.SetActive_SubUIBg(true);

				LobbyManager.Instance.SetUIMainCarFrame(false);
				UIMainCar.Ins.SetCarPos(eMainUI.MU_UPGRADE);
				UIMainCar.Ins.SetCarCamView(false);


				// 페이드
				yield return CoroutineMgr.StartCoroutine(uBlind.Instance.Hide_Coroutine(0f), false);
			}
			else
			{
				Init();
			}
			MyTweenAlpha.TotalReset();

			objEF_Stepup_.SetActive(true);
			// EF_StepUpOff runs one second later to hide the effect and start the score effect.
			Invoke("EF_StepUpOff", 1.0f);

			// Cleared only at the very end, so escape stays blocked through every fade.
			_isPlayStepUpAni = false;
		}

		void EF_StepUpOff()
		{
			objEF_Stepup_.SetActive(false);
			RcUpEffect();
		}


		/// <summary>
		/// Forwards a score gain to the parts info. The parts info popup also calls this before an
		/// install.
		/// </summary>
		public void SetNextRc(int _nextRc)
		{
			partsInfo_.SetNextRc(_nextRc);
		}

		public void RcUpEffect()
		{
			partsInfo_.RcUpEffect();
		}
	}
}
