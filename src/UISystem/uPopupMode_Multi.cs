/*
 * Multiplayer mode selection popup that opens a friend-hosted race or a ranked race connection
 * through the multiplayer manager. Opening with a Value picks the mode at once. Opening without
 * one shows the multiplayer scenario after half a second if the user has not yet seen it, and
 * until then both selection handlers ignore clicks.
 */
using UnityEngine;
using System.Collections;
using System;
using Multi;
using static Revolt3.NetworkManager;
using Revolt3;
using static Revolt3.Constants;
using Revolt3.Mode;

namespace UISystem
{
	public class uPopupMode_Multi : SubUIBase
	{
        public class Value : UIValueBase
        {
            public eClickType Type;
            public Value( eClickType _Type ) { Type = _Type; }
        }

        public enum eClickType
        {
            None,
            FriendRace,
            RankRace,
        }

        /// <summary>
        /// Gate for both selection handlers; it is false only while the scenario is waiting to
        /// open.
        /// </summary>
        private bool scenarioComplete_ = true;

        public override eSubUI GetUIType()
		{
			//팝업;
			return eSubUI.SU_POPUP_MODE_MULTI;
		}

		public override bool IsHideParentUI()
		{
			//무조건 게임씬을 숨기겠다;
			return true;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
            if ( _value != null ) {
                // Set before dispatch so the immediate handler call below is not blocked by an
                // earlier pending scenario.
                scenarioComplete_ = true;
                Value value = (Value)_value;
                if ( value.Type == eClickType.FriendRace ) {
                    OnClick_SelectedFriendRace();
                } else if ( value.Type == eClickType.RankRace ) {
                    OnClick_SelectedRankRace();
                }
            } else if ( GameManager.Instance.UserData.IsProgressedGuide( Constants.ScenarioID_Multiplay ) == false ) {
                scenarioComplete_ = false;
                // Invoke finds the method by its name string, so renaming OpenScenario breaks this
                // call with no compile error.
                Invoke( "OpenScenario", 0.5f );
            } else {
                scenarioComplete_ = true;
            }

			return base.OnOpen( _value );
		}

        private void OpenScenario()
        {
            // The guide is marked as seen before the scenario opens, so the next open of this
            // popup skips it.
            GameManager.Instance.UserData.AddToProgressGuide( Constants.ScenarioID_Multiplay );
            UIManager.Instance.OpenSubUI( eSubUI.SU_SCENARIO_CHAPTER, new ScenarioUIValue( Constants.ScenarioID_Multiplay, null ) );
            scenarioComplete_ = true;
        }

        public void OnClick_SelectedFriendRace()
        {

            // Clicks that arrive before the scenario has opened are ignored.
            if ( !scenarioComplete_ ) {
                return;
            }
            Revolt3.Library.Singleton<MultiMgr>.Instance.ConnectServer( MultiMgr.eMODETYPE.FriendHost );
        }
        public void OnClick_SelectedRankRace()
        {

            if ( !scenarioComplete_ ) {
                return;
            }

            Revolt3.Library.Singleton<MultiMgr>.Instance.ConnectServer( MultiMgr.eMODETYPE.RankRace );
        }
	}
}
