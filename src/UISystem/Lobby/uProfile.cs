/*
 * Fills the lobby profile panel from GameManager user data. Country and photo are set once in
 * Start, with the photo arriving through an asynchronous callback. A coroutine then polls every
 * half second to refresh the nickname, VIP level and level ring. OnDestroy drops all widget
 * references through Release.
 */
using UnityEngine;
using System.Collections;

using Revolt3;				// GameManager ...

namespace UISystem.Lobby {
    public class uProfile : MonoBehaviour
	{
		[SerializeField] private UISystem.UserInfo.uCountry	country_;
		[SerializeField] private UISystem.UserInfo.uUserPhoto	userPhoto_;
		[SerializeField] private UISystem.UserInfo.uLevelRing	levelRing_;
		[SerializeField] private UILabel labName_;
		[SerializeField] private uVipSet vipSet_;

		private void Start()
		{
			country_.Set(GameManager.Instance.UserData.Country);
			GameManager.Instance.UserData.GetTex_Pic((Texture2D _tex_Pic) => 
			{ 
				userPhoto_.Set(_tex_Pic);
			});

			CoroutineMgr.StartCoroutine(CorInit(), true);
		}
		
		IEnumerator CorInit ()
		{
			while(true)
			{
				// The label is rewritten only when the nickname has changed, so the overflow-mode
				// switch runs once per change rather than on every poll.
				if (labName_.text != GameManager.Instance.UserData.Nickname)
				{
					labName_.overflowMethod = UILabel.Overflow.ShrinkContent;
					labName_.text = GameManager.Instance.UserData.Nickname;
					labName_.overflowMethod = UILabel.Overflow.ClampContent;
				}

				vipSet_.Set(GameManager.Instance.UserData.Vip_level);


				levelRing_.Set();

				yield return new WaitForSeconds(0.5f);
			}
		}

		public void Release()
		{
			country_ = null;
			userPhoto_ = null;
			levelRing_  = null;
			labName_ = null;
			vipSet_ = null;
		}

		private void OnDestroy()
		{
			Release();
		}
	}
}
