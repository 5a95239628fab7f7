/*
 * Drives the item HUD: the reward box count with its tween, sound and delayed flash effect, an
 * item-use effect switch, and a target marker that follows a world object. Start sets the starting
 * state: the box sprite follows the event flag, and the count is hidden in multiplayer.
 * SetTargetMarkerPosition picks or clears the target. Update, limited to one run every 0.02
 * seconds, projects the target through the current game camera into the UI camera's space.
 */
using UnityEngine;
using Revolt3.Race;

using Multi;

namespace Revolt3.UI.Stage
{
	public class ItemUIHandler : UIHandler
	{
		// アイコン取得報酬エフェクト
		[SerializeField] GameObject itemUseEffect_ = null;
		// 取得個数表示
		[SerializeField] GameObject goGetItemCount            = null;
		[SerializeField] UILabel    labItemCount_             = null;
		[SerializeField] UISprite   itemBox_                  = null;
		[SerializeField] MyTweenAni tweenItemBox_             = null;
		[SerializeField] private GameObject objEFItemCount_   = null;

		public UISprite TargetMarker;
		private Camera UICamera;

		private float FollowTargetUpdateTime;
		private Transform target;

		/// <summary>
		/// Minimum seconds between target marker position updates.
		/// </summary>
		private const float updateTime =  0.02f;

		private void Start()
		{    
			if( UISystem.UIManager.Instance != null )
			{
				// UI取得
				UICamera = UISystem.UIManager.Instance.GetMainUICamera();
			}

			if( TargetMarker != null )
			{
				TargetMarker.enabled = false;
			}

			// Setting it to now lets the first Update run at once.
			FollowTargetUpdateTime = Time.time;

			itemUseEffect_.SetActive( false );

			tweenItemBox_.Stop();

			// イベントの場合は、差し替える
			if (GameManager.Instance.IsEventFlag)
			{
				itemBox_.spriteName = "img_itembox_Xmas";
			}
			else
			{
				itemBox_.spriteName = "img_itembox";
			}

			// マルチモード時は、取得したアイテム数を非表示
			if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
			{
				goGetItemCount.SetActive(false);
			}
		}

		public void SetActiveItemUseEffect( bool _active )
		{
			itemUseEffect_.SetActive( _active );
		}

		public void SetTargetMarkerPosition( GameObject _target )
		{
			target = null;

			// Transform引数に対応
			if( _target != null ) target = _target.transform;

			// A null object clears the target and hides the marker.
			if ( target == null )
				TargetMarker.enabled = false;
			else
			{
				// The sound plays only when the marker goes from hidden to shown, so switching
				// targets while shown is silent.
				if (!TargetMarker.enabled)
				{
					SoundMgr.Instance.PlayOnce(null, SoundMgr.eItemSound.TargetMarker, AudioRolloffMode.Linear);
				}
				TargetMarker.enabled = true;
			}
		}

		public void HideTargetMarker()
		{
			TargetMarker.enabled = false;
			target = null;
		}

		// 最新アイテム取得数表示
		public void SetRewardBoxCount( int _count )
		{
			// The label is updated even for zero; the sound, tween and flash only run for a
			// positive count.
			labItemCount_.text = Values.MakeString(  "X ", _count.ToString() );
			if( 0 < _count )
			{
				SoundMgr.PlayUISound(SoundMgr.eUISound.Item_Spanner);
				tweenItemBox_.Play();
				// Invoke looks methods up by name, so renaming EFItemCountOn or EFItemCountOff
				// breaks this chain: on after 0.35 s, off 1 s later.
				Invoke( "EFItemCountOn", 0.35f );
			}
		}

		public void EFItemCountOn()
		{
			objEFItemCount_.SetActive( true );
			Invoke( "EFItemCountOff", 1.0f );
		}

		private void EFItemCountOff()
		{
			objEFItemCount_.SetActive( false );
		}

		void Update ()
		{
			// Throttle: skip until the next update time is reached.
			if ( FollowTargetUpdateTime > Time.time )
			{
				return;
			}
			FollowTargetUpdateTime = Time.time + updateTime;

			// 位置マーカ追従の更新
			if(TargetMarker.enabled && target != null)
			{
				if (CameraManager.Instance == null) {
					return;
				}
				Camera currentCam = CameraManager.Instance.GetCurrentCamera();
				if (currentCam != null)
				{
					//	WORLDSPACE -> SCREENSPACE
					Vector3 fPos = currentCam.WorldToScreenPoint( target.transform.position );

					//	SCREENSPACE -> USERINTALCAMERA_WORLDSPACE
					fPos = this.UICamera.ScreenToWorldPoint( fPos );
					// Flattening z keeps the marker on the UI plane.
					fPos.z = 0;
					TargetMarker.transform.position = fPos;
				}
			}
		}

		/// <summary>
		/// Passing 0 resets the label to "X 0" without playing any sound or effect.
		/// </summary>
		public override void Reset()
		{
			HideTargetMarker();
			SetRewardBoxCount( 0 );
			tweenItemBox_.Stop();
		}
	}
}
