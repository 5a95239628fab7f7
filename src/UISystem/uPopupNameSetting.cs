/*
 * Shows the save button when the name label has text and the cancel button when it is empty,
 * checked once on open. Saving sends the label text as the new nickname and closes the popup at
 * once, without waiting for a reply.
 */
using UnityEngine;
using System.Collections;
using Revolt3;

namespace UISystem
{
	public class uPopupNameSetting : SubUIBase {
		//UI입력받을시
		[SerializeField] private UILabel	labNameBox_;
		//닉네임 있으면 true
		[SerializeField] private GameObject	objSaveBtn_;
		//닉네임 없으면 true
		[SerializeField] private GameObject	objCancelBtn_;

		//---public--------------------------------------
		
		public override eSubUI GetUIType() {
			return eSubUI.SU_POPUP_NAMESETTING;
		}
		
		public override System.Collections.IEnumerator OnOpen( UIValueBase _value ) {
			SetButton();
			return base.OnOpen (_value);
		}

		public void SetButton()
		{
			if( 0 < labNameBox_.text.Length ) {
				objSaveBtn_.SetActive( true );
				objCancelBtn_.SetActive( false );
			} else {
				objSaveBtn_.SetActive( false );
				objCancelBtn_.SetActive( true );
			}
		}

		public void OnClick_Save(){
			NetworkManager.Instance.NickChange(labNameBox_.text);
			OnBtnClose();
		}
	}
}
