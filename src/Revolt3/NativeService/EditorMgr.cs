/*
 * Stands in for the native platform services in the editor. Login at once invokes its callback
 * with true. User name, image and image URL all return null. Init, Logout, the achievement and
 * leaderboard setters, and both UI calls do nothing.
 */
using UnityEngine;
using MyData.Data;

namespace Revolt3.NativeService {
	public class EditorMgr : NativeMgr {
		public override void Init()
		{
		}

		public override void Logout()
		{
		}

		public override void Login(DelegateBool _callback)
		{
			// The callback runs synchronously, before Login returns, so callers must handle
			// completion inside their own call.
			_callback(true);
		}

		public override Texture2D GetUserImage()
		{
			return null;
		}

		public override string GetUserImageUrl()
		{
			return null;
		}

		public override string GetUserName()
		{
			return null;
		}

		public override void SetAchievementInfo(RV3_AchieveTable _achieveTable)
		{
		}

		public override void SetLeaderboardScore(eLeaderboardType _type, long _score, bool _add)
		{
		}

		public override void ShowAchievementUI()
		{
		}

		public override void ShowLeaderboardUI()
		{
		}
	}
}
