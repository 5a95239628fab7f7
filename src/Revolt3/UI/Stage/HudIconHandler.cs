/*
 * Floats screen markers over other cars in a race. Init gets one INFO per player slot from
 * PlayerManager and hands out entries of m_MarkerList in order. In multiplayer every non-local car
 * gets a marker with its photo or a fallback icon and its nickname; in other modes only boss cars
 * get one, with the boss texture. If at least one marker was handed out, a coroutine calls
 * DisplayMarkers after each physics step until MoveLobby stops it. DisplayMarkers shows a marker
 * only while its car's SumRate is within 0.1 of the car in the last slot, then places it with
 * CalcUIPos and sizes it with CalcUIScale.
 */
using UnityEngine;
using System.Collections;
using Revolt3.Library;
using System.Collections.Generic;

using Multi;


using Revolt3.Car;

using Revolt3.Mode;

namespace Revolt3.UI.Stage
{
	public class HudIconHandler : UIHandler {

		/// <summary>
		/// Per-slot record filled by PlayerManager.GetPlayersPosition; Marker is linked to a
		/// uUserName object in Init and is the object DisplayMarkers moves and toggles.
		/// </summary>
		public struct INFO
		{
			public bool IsUse;
			public bool IsLocalPlayer;

			private CarController carCtrl;
			public CarController CarCtrl {
				get{ return carCtrl; }
				set {
					// Assigning CarCtrl also recomputes BodyHeight from the body table; a
					// BodyHeight of 1.5 gives -(1.5*2)+1 = -2.
					carCtrl = value;
					// ストーリー位置用
					this.BodyHeight = -(CarCtrl.BodyTable.BodyHeight*2) + 1f;
				}
			}
			private float BodyHeight;
			/// <summary>
			/// The car's world position shifted on y by BodyHeight; reading it before CarCtrl is
			/// set dereferences null.
			/// </summary>
			public Vector3 Pos
			{
				get
				{
					Vector3 _Pos = CarCtrl.transform.position;
					_Pos.y += BodyHeight;
					return _Pos;
				}
			}

			public GameObject Marker;
		}

		private const float MARKER_VIEW_LIMIT_VALUE = 0.48f;
        private const float MIN_CAR_SCALE_RATE = 0.3f;
        private const float MAX_CAR_SCALE_RATE = 1f;

        /// <summary>
        /// Exclusive window on the SumRate difference, so a marker shows only for differences
        /// strictly between -0.1 and 0.1.
        /// </summary>
        private const float MIN_SHOW_RANGE_SUMRATE = -0.1f; // マーカー表示範囲用
        private const float MAX_SHOW_RANGE_SUMRATE = 0.1f;
		private const float INTERPOLATION_POS_Y = 4f;
        /// <summary>
        /// Difference at which CalcUIScale reaches its smallest scale.
        /// </summary>
        private const float CHECK_MARKER_SCALE_RATE = 0.05f; // マーカースケール調整用距離
        /// <summary>
        /// Differences below this mean the car is behind, and CalcUIPos pins the marker to the
        /// bottom edge.
        /// </summary>
        private const float CHECK_MARKER_BOTTOM_DIST_RATE = -0.001f; // マーカー下部に表示させる距離

		/// <summary>
		/// Sized to Constants.MaxPlayer; DisplayMarkers treats the car in the last slot as the
		/// reference car.
		/// </summary>
		private INFO[] m_HudList;
		[SerializeField]
		private Texture BossIcon;
		[SerializeField]
		private Texture UserIcon;
        [SerializeField]
        private Camera UICam = null;

        /// <summary>
        /// Needs at least as many entries as markers Init hands out, because Init indexes it with a
        /// running counter and not the player slot.
        /// </summary>
        public List<uUserName> m_MarkerList;

		public override void Reset()
		{
			gameObject.SetActive(true);
		}

		public void Init()
		{
            // A fresh array on each Init drops every earlier Marker link.
            m_HudList = new INFO[Constants.MaxPlayer];

			// Start with every marker hidden; DisplayMarkers turns on only those in range.
			for(int i=0; i<m_MarkerList.Count; i++)
			{
				if(m_MarkerList[i] != null)
					m_MarkerList[i].Hide();
			}

            if ( UISystem.UIManager.Instance != null )
            {
                // UI取得
                UICam = UISystem.UIManager.Instance.GetMainUICamera();
            }

            // Fills IsUse, IsLocalPlayer and CarCtrl for each slot through the ref array.
            PlayerManager.Instance.GetPlayersPosition(ref m_HudList);

			int _activeMarkerCount = 0;
            for (int p = 0; p < m_HudList.Length; p++)
            {
                if (m_HudList[p].IsUse)
                {
					if(GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
					{
                        // ローカルプレイヤーは、自身の情報を表示するためのHUDをつけないので出力しない
                        if (m_HudList[p].IsLocalPlayer)
                            continue;

						// Uses a rate of 0, so the starting y is clamped rather than pinned to the
						// bottom.
						m_MarkerList[_activeMarkerCount].transform.position = CalcUIPos ( m_HudList[p].Pos, 0f );

                        // ニックネームと顔写真をセット
                        PlayerInfo pi = MultiMgr.Instance.PlayerList[(int)m_HudList[p].CarCtrl.StartLineID];
                        if (pi.TexPic != null)
                            this.m_MarkerList[_activeMarkerCount].Set(pi.TexPic, pi.NickName);
                        else
                        {
                            this.m_MarkerList[_activeMarkerCount].Set(UserIcon, pi.NickName);
                        }

						m_HudList[p].Marker = m_MarkerList[_activeMarkerCount].gameObject;
                        _activeMarkerCount += 1;

					}else
					{
						if(m_HudList[p].CarCtrl.IsBoss == false)
							continue;
						// Offsets the photo by 24 (4 * 6) on y for boss markers.
						m_MarkerList[_activeMarkerCount].SetPostionPhoto(new Vector3(0, INTERPOLATION_POS_Y * 6, 0));
						m_MarkerList[_activeMarkerCount].transform.position = CalcUIPos ( m_HudList[p].Pos, 0f );
						
						m_MarkerList[_activeMarkerCount].Set(BossIcon);
						m_HudList[p].Marker = m_MarkerList[_activeMarkerCount].gameObject;
                        _activeMarkerCount += 1;
                    }
                }
            }

            // With no markers handed out the coroutine is never started.
            if (!_activeMarkerCount.Equals(0))
                StartCoroutine("BeginDisplayHudIconCoroutine");
        }

        public void MoveLobby()
		{
			// Stopping by name only works because the coroutine was started with the same string.
			StopCoroutine("BeginDisplayHudIconCoroutine");
		}

        /// <summary>
        /// 近づいてくるボスのマーカーを表示するコルーチン
        /// </summary>
        /// <returns></returns>
        IEnumerator BeginDisplayHudIconCoroutine()
        {
            // Loops until MoveLobby stops it or the object is disabled or destroyed.
            while (true)
            {
                DisplayMarkers();

				yield return new WaitForFixedUpdate();
            }
        }

        /// <summary>
        /// ボスのマーカーの表示処理
        /// </summary>
        void DisplayMarkers()
        {
			// The last slot is the reference car; without a car there, nothing is updated on this
			// step.
			if(m_HudList[Constants.MaxPlayer - 1].CarCtrl == null)
				return;
			
            float playerSumRate = m_HudList[Constants.MaxPlayer - 1].CarCtrl.SumRate;

            for (int c = 0; c < m_HudList.Length; c++)
            {
                if (m_HudList[c].IsUse)
                {
					if(GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
					{
						if(m_HudList[c].IsLocalPlayer)
							continue;
						// A deactivated car loses its slot for good: IsUse is cleared, so later
						// steps skip it even if it comes back.
						if(m_HudList[c].CarCtrl.gameObject.activeSelf == false)
						{
							m_HudList[c].IsUse = false;
							m_HudList[c].Marker.SetActive(false);
							continue;
						}
					}else
					{
						if(m_HudList[c].CarCtrl.IsBoss == false)
							continue;
					}
                    // Positive f means the car is ahead of the reference car; e.g. 0.53 - 0.50 =
                    // 0.03 is inside the window, so the marker shows.
                    float f = m_HudList[c].CarCtrl.SumRate - playerSumRate;
                    if (f > MIN_SHOW_RANGE_SUMRATE && f < MAX_SHOW_RANGE_SUMRATE)
                    {
                        // 表示範囲内の時
                        m_HudList[c].Marker.transform.position = CalcUIPos ( m_HudList[c].Pos, f );
                        m_HudList[c].Marker.transform.localScale = CalcUIScale ( f );
                        m_HudList[c].Marker.SetActive(true);
                    }
                    else
                    {
                        // 表示範囲外の時
                        m_HudList[c].Marker.SetActive(false);
                        continue;
                    }
                }
            }
        }

		/// <summary>
		/// Projects a world point through the current game camera to screen space, keeps it on
		/// screen, then maps it into the UI camera's world space. fDistRate only decides whether y
		/// is pinned.
		/// </summary>
		Vector3 CalcUIPos ( Vector3 vWPos, float fDistRate = 0f )
		{
			Vector3 fResult = Vector3.zero;

			Camera fCamera = CameraManager.Instance.GetCurrentCamera();

			if ( fCamera != null )
			{
				//	WORLDSPACE -> SCREENSPACE
				Vector3 fSPos = fCamera.WorldToScreenPoint( vWPos );

				//	profile:「SCREENSPACE -> WORLDSPACE」においてWARNを出さないように適当な値からのチェック
				if ( fDistRate < CHECK_MARKER_BOTTOM_DIST_RATE )
				{
					// A car behind the reference car is pinned 10 pixels above the bottom edge.
					fSPos.y = 10;
				}
				else
				{
					// x and y are clamped so the point stays at least 10 pixels inside a 1280 by
					// 720 area.
					fSPos.y = Mathf.Clamp( fSPos.y, 10, 710 );
				}
				fSPos.x = Mathf.Clamp( fSPos.x, 10, 1270 );

				//	SCREENSPACE -> USERINTALCAMERA_WORLDSPACE
				fSPos = UICam.ScreenToWorldPoint( fSPos );
				// Flattening z keeps the marker on the UI plane.
				fSPos.z = 0;

				fResult = fSPos;
			}

			// Returns Vector3.zero when there is no current game camera.
			return fResult;
		}

        /// <summary>
        /// ボスまでの距離に応じたUIの大きさを調整する
        /// </summary>
        /// <param name="fDistRate">ボスとプレイヤーの位置エクゼクターのparamの差</param>
        /// <returns></returns>
        Vector3 CalcUIScale(float fDistRate)
        {
            Vector3 fResult = Vector3.one;

            // Clamps the difference to 0..0.05, makes it a whole percent, and scales x and y by 1
            // - 0.7 * percent / 100. For example, 0 or less gives 1, and 0.05 or more gives 100
            // and 0.3. The integer cast makes the size change in 1% steps; z stays 1.
            float fSum = Mathf.Clamp(fDistRate, 0, CHECK_MARKER_SCALE_RATE);
            int fSec = (int)((fSum / CHECK_MARKER_SCALE_RATE) * 100);
            fResult.x = fResult.y = 1 - (0.7f * fSec / 100);

            return fResult;
        }
	}
}
