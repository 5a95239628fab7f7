/*
 * Fills the multiplayer result panel from the multiplayer manager's result. An observer gets no
 * personal rank, record or reward. Other players see their rank or retirement, their best-lap
 * record and any reward container with its effect layered above. Ranked races also show old, added
 * and new reward points. Replay and share work as in the GP panel.
 */
using UnityEngine;
using System;
using MyData.Data;
using Revolt3;
using Revolt3.Library;
using UISystem;

namespace Revolt3.UI.RaceResult
{
	public class uMulti : MonoBehaviour
	{
		public uRank NormalRank = null;
		public uBestLapTime BestLaptimeRank = null;
		public UILabel OldLP = null;
		public UILabel AddLP = null;
		public UILabel NowLP = null;

		public UISprite ContainerReward = null;
		public UILabel ContainerRewardDesc = null;
		public GameObject goContainerRewardEF = null;

		public GameObject goReward = null;

		[SerializeField]
		private UIPanel PanelContainer = null;
		[SerializeField]
		private UIPanel PanelContainerText = null;


		public void Hide()
		{
			gameObject.SetActive( false );
		}

		public void Set( )
		{
			Revolt3.Mode.MultiMgr.ResultInfo result = Mode.MultiMgr.Instance.Result;

			// Keeps the container panel 10 above the nearest UIPanel on this object or its
			// ancestors, with the text 10 above that. For example, a parent depth of 5 gives 15
			// and 25.
			PanelContainer.depth = gameObject.GetComponentInParent<UIPanel>().depth + 10;
			PanelContainerText.depth = PanelContainer.depth + 10;

			if ( Mode.MultiMgr.Instance.IsMyObserver )
			{
				NormalRank.gameObject.SetActive( false );
				BestLaptimeRank.Hide();
				ContainerReward.gameObject.SetActive( false );
				if ( ContainerRewardDesc )
					ContainerRewardDesc.text = String.Empty;
				
				if ( goContainerRewardEF )
					goContainerRewardEF.SetActive( false );
			}
			else
			{
				// A best time of zero or less counts as not finished and shows retire.
				if ( result.MyBestTime > 0 )
					NormalRank.Set( result.MyRank );
				else
					NormalRank.SetRetire();

				if ( result.IsBestTime )
					BestLaptimeRank.Set( (int)result.MyBestTime, (int)result.MyOldBestTime );
				else
					BestLaptimeRank.Hide();

				if ( result.rewardContainerID > 0 )
				{
					ContainerReward.gameObject.SetActive( true );

					RV3_ItemTable rewardContain = DataManager.GetRV3_ItemTable( result.rewardContainerID );

					ContainerReward.spriteName = rewardContain.MaterialIcon;
					if ( ContainerRewardDesc )
						ContainerRewardDesc.text = string.Format( Constants.STR.GainContainerReward, GameManager.GetString( rewardContain.MaterialName ) );

					if ( goContainerRewardEF )
					{
						goContainerRewardEF.SetActive( true );
						// The container draws at render queue 3018, and each effect renderer one
						// lower by its index (3017, 3016, and so on), so the effects sort behind
						// it in child order.
						ContainerReward.material.renderQueue = 3000 + 18;

						Renderer[] filterStarList = goContainerRewardEF.GetComponentsInChildren<Renderer>( true );
						for ( int i = 0; i < filterStarList.Length; ++i )
						{
							if ( null != filterStarList[i] )
								filterStarList[i].material.renderQueue = ContainerReward.material.renderQueue - i - 1;
						}
					}
				}
				else
				{
					ContainerReward.gameObject.SetActive( false );
					if ( ContainerRewardDesc )
						ContainerRewardDesc.text = String.Empty;
					if ( goContainerRewardEF )
						goContainerRewardEF.SetActive( false );
				}
				
			}
			

			// 나머지 처리
			if ( Mode.MultiMgr.Instance.ModeType == Mode.MultiMgr.eMODETYPE.RankRace )
			{
				goReward.SetActive( true );
				// With "###,##0", 1234 prints as "1,234" and 0 as "0". The added amount is new
				// minus old, e.g. 1500 - 1200 = 300.
				OldLP.text = result.OldrewardPoint.ToString( "###,##0" );
				AddLP.text = ( result.NewrewardPoint - result.OldrewardPoint ).ToString( "###,##0" );
				NowLP.text = result.NewrewardPoint.ToString( "###,##0" );
			}
			else
				goReward.SetActive( false );

			gameObject.SetActive( true );
		}


		public void OnClick_Replay()
		{
			UIManager.Instance.CloseSubUI( () => 
			{
				ReplayMgr.Ins.PlayReplay();
			});
		}

		public void OnClick_Share()
		{
			Mode.MultiMgr.ResultInfo result = Mode.MultiMgr.Instance.Result;
			// The shared text carries the rank as a whole number and the reward-point gain in the
			// same grouped format as the labels.
			string desc = string.Format( Constants.STR.FBShare_MultiRace_Desc, result.MyRank.ToString("0"), (result.NewrewardPoint - result.OldrewardPoint).ToString("###,##0") );
			FaceBookMgr.Ins.UploadScreenShot( desc, CallbackUpload );
		}
		
		/// <summary>
		/// Mirrors the GP panel: success logs analytics and shows a confirmation box. Failure shows
		/// the supplied message if there is one, otherwise a generic error for the code.
		/// </summary>
		private void CallbackUpload( NetworkManager.HttpResult _err, string _ErrorMsg = "" )
		{
			if ( _err == NetworkManager.HttpResult.ERR_HTTP_OK )
			{
				AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.LOBBY.ToString(), eANAL_ACTION.SHARE.ToString(), eANAL_LABEL.RACE_RESULT.ToString(), 1 );
				
				uMsgBox_Ok.Value okValue = new uMsgBox_Ok.Value( Constants.STR.FBShare_Success, null );
				UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_OK, okValue );
			}
			else
			{				
				if ( 0 < _ErrorMsg.Length )
				{
					UIManager.OpenPopup( Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg, null );
				}
				else
				{
					UIManager.OpenErrorPopup( _err );
				}
			}
		}
	}
}
