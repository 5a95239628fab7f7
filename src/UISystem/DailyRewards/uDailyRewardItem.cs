/*
 * Draws one cell of the daily reward calendar. Init stores the reward type, item index, amount and
 * required VIP level, then SetState renders them. Coins and gems use fixed sprites with a bare
 * amount. Other table items use their material icon with an "X " prefix. Pieces show the linked
 * car body icon over a background colored by grade. A VIP badge appears only when a VIP level is
 * required, and it is dimmed when the user's level is below that requirement. State ON shows the
 * completed mark, and SELECT shows the selection mark after a 1.5 second delay.
 */
using UnityEngine;
using MyData.Data;
using MyData;
using Revolt3;
using Revolt3.UI;

namespace UISystem.DailyRewards
{
	public class uDailyRewardItem : MonoBehaviour 
	{
		// 일일 보상 상태
		public enum eSTATE
		{
			ON,
			OFF,
			SELECT,
		};
		
		// VIP 아이콘
		[SerializeField] private UISprite iconVip_ = null;
		// VIP 레벨
		[SerializeField] private UILabel labVip_ = null;
		
		// 재화 아이콘
		[SerializeField] private UISprite iconReward_ = null;
		// 조각일 경우의 아이콘
		[SerializeField] private MyUITexture iconPiece_ = null;
		// 조각일 경우의 갯수 배경
		[SerializeField] private UISprite countBg_ = null;
		// 보상 갯수
		[SerializeField] private UILabel labRewardCount_ = null;
		// 조각 갯수 표시 UI
		[SerializeField] private uWidgetWithLabel wwlPieceCount_ = null;

		/// <summary>
		/// Shown only when the state is ON.
		/// </summary>
		[SerializeField] private GameObject objComplete_ = null;
		// 오늘의 일일 보상 선택
		[SerializeField] private GameObject objSelect_ = null;		

		// 아이템 타입
		private MyData.Data.eAttendanceRewardType itemType_;
		// 아이템 인덱스
		private int Index_;
		// 아이템 값
		private int value_;
		/// <summary>
		/// Required VIP level; a value of 0 hides the VIP badge entirely.
		/// </summary>
		private int VIPLevel_;
		
		/// <summary>
		/// SetState reads these stored fields, so it must not run before Init.
		/// </summary>
		public void Init(eSTATE _stateType, MyData.Data.eAttendanceRewardType _itemType, int _Index, int _value, int _VIPLevel)
		{
			itemType_ = _itemType;
			Index_ = _Index;
			value_ = _value;
			VIPLevel_ = _VIPLevel;

			SetState(_stateType);
		}
	
		public void SetState(eSTATE _stateType)
		{
			if (itemType_ == MyData.Data.eAttendanceRewardType.Coin)
			{
				SetRewardIcon("icon-coin");
				SetRewardCount(false);
			}
			else if (itemType_ == MyData.Data.eAttendanceRewardType.Gem)
			{
				SetRewardIcon("icon-jem");
				SetRewardCount(false);
			}
			else
			{
				// Only for rewards that are neither coin nor gem is Index_ used, as the item table
				// key.
				RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable(Index_);

				if (itemTable.MaterialType != eMaterialType.Piece)
				{
					SetRewardIcon(itemTable.MaterialIcon);
					SetRewardCount(true);
				}
				else
				{
					SetRewardPiece(itemTable.CarConnect);
					SetPieceCount();
				}
			}
			
			
			if (VIPLevel_ == 0)
			{
				iconVip_.cachedGameObject.SetActive(false);
			}
			else
			{
				iconVip_.cachedGameObject.SetActive(true);
				
				// A user level below the requirement picks the off sprite and the disabled text;
				// an equal or higher level picks the enabled ones.
				if (GameManager.Instance.UserData.Vip_level < VIPLevel_)
				{
					iconVip_.spriteName = "icon_vip-x2_off";
					labVip_.text = string.Format(Constants.STR.DisibleDailyRewardVipValue, Values.MakeString(VIPLevel_.ToString(), " "));
				}
				else
				{
					iconVip_.spriteName = "icon_vip-x2";
					labVip_.text = string.Format(Constants.STR.EnableDailyRewardVipValue, Values.MakeString(VIPLevel_.ToString(), " "));
				}
			}
			
			// Both marks are cleared first so a reused cell keeps no previous state; OFF leaves
			// both hidden.
			objComplete_.SetActive(false);
			objSelect_.SetActive(false);

			if (_stateType == eSTATE.ON)
			{
				objComplete_.SetActive(true);
			}
			else if(_stateType == eSTATE.SELECT)
			{
				// Invoke finds the method by its name string, so renaming SelectTodayItem requires
				// changing this literal too.
				Invoke("SelectTodayItem", 1.5f);
			}
		}
		
		void SelectTodayItem()
		{
			objSelect_.SetActive(true);
		}
		
		private void SetRewardIcon(string _spriteName)
		{
			iconPiece_.cachedGameObject.SetActive(false);
			iconReward_.cachedGameObject.SetActive(true);
			iconReward_.spriteName = _spriteName;
		}
		
		private void SetRewardPiece(int _jointID)
		{
			iconPiece_.cachedGameObject.SetActive(true);
			iconReward_.cachedGameObject.SetActive(false);
			
			// A piece's CarConnect is a joint id; joint to body lookup yields the icon and the
			// grade.
			RV3_CarJointTable jointTable = DataManager.GetRV3_CarJointTable(_jointID);
			RV3_CarBodyTable bodyTable = DataManager.GetRV3_CarBodyTable(jointTable.BodyID);

			BundleMgr.Ins.LoadCarIcon(iconPiece_, bodyTable.CarBodyIcon, null, false);
			// CarGrade is used directly as an index into CarGradeBgColor.
			countBg_.color = Values.CarGradeBgColor[bodyTable.CarGrade];
		}
		
		private void SetRewardCount(bool _isCount)
		{
			labRewardCount_.cachedGameObject.SetActive(true);
			wwlPieceCount_.SetActive(false);

			if (_isCount)
			{
				// "N0" adds group separators and no decimals, so 1500 becomes "X 1,500" under a
				// culture that uses commas.
				labRewardCount_.text = Values.MakeString("X ", value_.ToString("N0"));
			}
			else
			{
				labRewardCount_.text = value_.ToString("N0");
			}
		}

		/// <summary>
		/// Pieces show their count on a separate widget, so the plain label is hidden.
		/// </summary>
		private void SetPieceCount()
		{
			labRewardCount_.cachedGameObject.SetActive(false);
			wwlPieceCount_.SetActive(true);
			wwlPieceCount_.text_ = Values.MakeString("X ", value_.ToString("N0"));
		}
	}	
}
