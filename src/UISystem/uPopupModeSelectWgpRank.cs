/*
 * Lets the player pick a WGP car rank. On open it sets the game mode to WGP, raises the scroll
 * panel above its parent popup, and greys out and disables C and B. It then asks GPMgr to check
 * unlocks and applies the results. A rank click records the rank and requests its WGP info. On
 * success the info is loaded into GPMgr and the WGP mode popup opens with that rank.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3.Mode;
using Revolt3;

namespace UISystem
{
	public class uPopupModeSelectWgpRank : SubUIBase 
	{
		[SerializeField] UIPanel panelScroll_;

		MyData.Data.eCarRankType selectedCarType;

		public override bool IsHideParentUI() 
		{
			return true;
		}

		public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_SELECT_WGP_RANK;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
		{
			GameManager.Instance.CurrentGameMode = eGameMode.WGP;

			// 스크롤 뷰의 깊이를 현재 팝업의 깊이보다 높게 변경합니다.
			// 그래야 버튼 선택도 되고 스크롤 맞쳐 드래그됩니다.
			int iParentPanelDepth = NGUITools.FindInParents<UIPanel>(this.gameObject).depth;
			panelScroll_.depth = iParentPanelDepth + 1;

			// C and B start locked until CheckClassUnlock's callback applies the unlock flags; D
			// is not disabled anywhere in this class.
			SetEnableEnterRank(eCarRankType.C, false);
			SetEnableEnterRank(eCarRankType.B, false);

			CheckUnlockRank();

			yield return null;
		}

        public void OnClick_WgpRankD()
        {
            selectedCarType = MyData.Data.eCarRankType.D;

			GPMgr.Instance.SendWGPInfo("D", ReceiveWGPInfo);
        }

		public void OnClick_WgpRankC()
        {
            selectedCarType = MyData.Data.eCarRankType.C;

			GPMgr.Instance.SendWGPInfo("C", ReceiveWGPInfo);
        }
        
		public void OnClick_WgpRankB()
        {
            selectedCarType =  MyData.Data.eCarRankType.B;

			GPMgr.Instance.SendWGPInfo("B", ReceiveWGPInfo);
        }

		void ReceiveWGPInfo(NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
		{
			// The rank in selectedCarType is copied to GPMgr only after a successful reply, inside
			// OpenSubUI.
			if (_err == NetworkManager.HttpResult.Succeed)
			{
				GPMgr.Instance.WGPInfo_.FromJsonObject(_json);

				OpenSubUI();
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}

		public void CheckUnlockRank()
		{
			CoroutineMgr.StartCoroutine( GPMgr.Instance.CheckClassUnlock( TryUnlock ), false );
		}

		public void TryUnlock()
		{
			CoroutineMgr.StartCoroutine(TryUnlockAsync(), false);
		}

		IEnumerator TryUnlockAsync()
		{
			// The unlock check can finish after another sub UI has taken over, so the flags are
			// applied only while this popup is still current.
			if (UIManager.Instance.GetCurSubUIType() == eSubUI.SU_POPUP_SELECT_WGP_RANK)
			{
				SetEnableEnterRank(eCarRankType.B, GPMgr.Instance.unlockedClassB);
				SetEnableEnterRank(eCarRankType.C, GPMgr.Instance.unlockedClassC);				
			}

			yield return null;
		}

		void OpenSubUI()
		{
			GPMgr.Instance.curGpxCarRank = selectedCarType;
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_WGP);
		}

		void SetEnableEnterRank(eCarRankType rank, bool bEnable)
		{
			Transform tr = null;
            switch (rank)
            {
				case eCarRankType.D:
					tr = this.transform.FindChild("Popup_Bg/Scroll View/Grid/Rank_D");
					break;
				case eCarRankType.C:
					tr = this.transform.FindChild("Popup_Bg/Scroll View/Grid/Rank_C");
					break;
				case eCarRankType.B:
					tr = this.transform.FindChild("Popup_Bg/Scroll View/Grid/Rank_B");
					break;
			}
			
			// Disabling the BoxCollider blocks clicks on the rank, and every widget under
			// icon_group drops to half alpha to show it as locked.
			tr.GetComponent<BoxCollider>().enabled = bEnable;
			Transform trChildLockeSetting = tr.FindChild("icon_group");
			
			foreach (var widget in trChildLockeSetting.GetComponentsInChildren<UIWidget>())
			{
				widget.color = (bEnable ? Color.white : new Color(1f, 1f, 1f, 0.5f));
			}
		}
	}
}
