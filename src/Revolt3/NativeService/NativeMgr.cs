/*
 * Abstract component base declaring the platform service operations that NativeServiceMgr forwards
 * to: setup, login, logout, achievement and leaderboard display and submission, and user profile
 * data.
 */
using UnityEngine;
using MyData.Data;

namespace Revolt3.NativeService
{
	public abstract class NativeMgr : MonoBehaviour 
	{
		public abstract void Init();

		public abstract void Login( DelegateBool _callback );
		public abstract void Logout();

		public abstract void ShowAchievementUI();
		public abstract void ShowLeaderboardUI();

		public abstract void SetAchievementInfo( RV3_AchieveTable _achieveTable );
		public abstract void SetLeaderboardScore( eLeaderboardType _type, long _score, bool _add );

		public abstract Texture2D 	GetUserImage();
		public abstract string 			GetUserImageUrl();
		public abstract string 			GetUserName();
	}

}
