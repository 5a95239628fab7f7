/*
 * A tabbed options popup. Each top menu tab gets its index and SetButton as its callback, so
 * picking tab i shows page i and hides the others. On open, the four menu pages are initialised,
 * the player ID and the version string are shown, and tab 0 is selected.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Library;
using UISystem.Option;

namespace UISystem
{
	/// <summary>
	/// 옵션 UI 핸들러
	/// </summary>
	public class uPopupOption : SubUIBase {
		[SerializeField] private UILabel     labID_;
		[SerializeField] private UILabel     labVer_;
		
		[SerializeField] private uTopMenuBase[] topMenu_;
		[SerializeField] private GameObject[] objMenu_;

		[SerializeField] private uOptionMenu optionMenu_;
		[SerializeField] private uControlMenu controlMenu_;
		[SerializeField] private uAboutMenu   aboutMenu_;
		[SerializeField] private uHelpMenu helpMenu_;
		
		//---public--------------------------------------



		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_OPTION; }

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			for( int i = 0; i < topMenu_.Length; ++i ) {
				// The index passed here is the value the tab hands back to SetButton when it is
				// picked.
				topMenu_[i].Set( i, SetButton);
			}
			
			optionMenu_.Init();
			controlMenu_.Init();
			aboutMenu_.Init();
			helpMenu_.Init();
			
			string _userID = GameManager.Instance.UserData.MyEmail;
			labID_.text  = Revolt3.Constants.STR.PlayerID + " " + _userID;
			// Three version numbers joined by dots, then the patch path type in parentheses, for
			// example "1.2.3 (X)".
			labVer_.text = Values.MakeString(
				Revolt3.Constants.LocalGameVersion.ToString(), ".",
				Revolt3.Constants.LocalHighVersion.ToString(), ".",
				Revolt3.Constants.LocalLowVersion.ToString(), " (",
				Revolt3.Constants.PatchPathType.ToString(), ")" );
			
			SetButton( 0 );
			
			yield return null;
		}
		
		
		public override IEnumerator OnClose () {
			// 게임 시작 후 기본 Controller가 마지막으로 활용된 Controller가 되므로 Race일 경우는 복원,
			// 게임도중에 기본 Controller로 변경하고 게임 진행.
			if( GameManager.Instance.CurrentRaceMode != MyData.Data.ePlayType.None ) {
				uStage.UI.ResetControl();
				PlayerManager.Instance.LocalPlayer.ResetControl();
			}
			
			return base.OnClose ();
		}
		
		public void SetButton( int _onButtonIndex ) {
			// The loop runs over objMenu_; the i < topMenu_.Length checks keep pages that have no
			// tab from indexing past topMenu_.
			for( int i = 0; i < objMenu_.Length; ++i ) {
				if( i == _onButtonIndex ) {
					if( i < topMenu_.Length ) {
						topMenu_[i].SetActive( true );
					}
					
					objMenu_[i].SetActive( true );
				} else {
					if( i < topMenu_.Length ) {
						topMenu_[i].SetActive( false );
					}
					
					objMenu_[i].SetActive( false );
				}
			}
		}

		public void OnClick_Caution() { }
		public void OnClick_CautionOk() { }
		
		/// <summary>
		/// The help page is tab index 3.
		/// </summary>
		public void OnClick_HelpMenu() { SetButton( 3 ); }
		
		//---private-------------------------------------
		
		private void OnDestroy() {
			Release();
		}
		
		public void Release() {
			controlMenu_ = null;
			aboutMenu_ = null;
		}
	}
}
