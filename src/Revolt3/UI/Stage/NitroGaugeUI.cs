/*
 * Shows the local player's nitro capacity as a vertical gauge sprite and adds a few effects around
 * it. Awake publishes the instance through the static Ins field. Start and Update both look up the
 * local player's NitroSkill and register the item-pickup callback on it. Each frame, Update reads
 * CapacityRate; when it changes, the displayed rate eases from its current value to the new one
 * over AniTime, and RefreshGuage redraws the sprite at each step. At full capacity two looping
 * animators are shown. MakeNitroPlusHUD shows floating "+N" labels and reuses them through a pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Revolt3.Race.Skill;
using Revolt3.Effect;

namespace Revolt3.UI.Stage
{
	public class NitroGaugeUI : MonoBehaviour
	{
		private enum AniDirection
		{
			UPPER,
			LOWER,
			NONE,
		}

		/// <summary>
		/// Set in Awake and cleared in OnDestroy, so the static SetActive does nothing when no
		/// gauge exists.
		/// </summary>
		public static NitroGaugeUI Ins;

		[SerializeField] private MyTweenAni nitroPlusHUD      = null;
		/// <summary>
		/// Holds clones of nitroPlusHUD. A clone is reused once it stops playing, and the list is
		/// only emptied in OnDestroy.
		/// </summary>
		private List<MyTweenAni> nitroPlusHUDs                = new List<MyTweenAni>();
		[SerializeField] private GameObject nitroLightBar     = null;

		private const int GuageWidth                = 56;      // ゲージの幅
		private const int GuageHeight               = 188;     // ゲージの高さ

		private const float GuageMin                = 0.1f;    // ゲージの配置の最小値(下)
		private const float GuageMax                = 1.0f;    // ゲージの配置の最大値(上)
		/// <summary>
		/// The drawn height never goes below this many pixels while the rate is positive, even when
		/// the mapped height is smaller.
		/// </summary>
		private const int   pixelHeightVisibleThreshhold = 30; // このドットで高さを測るシーンを明示する境界線
		public float AniTime                        = 0.5f;    // アニメーション時間
		public UISprite Sprite_Gauge;
		public Animator AmEff;
		public Animator AmEff_N;
		GameObject goNitroItemEF;
		float fTime;
		float CurrentGaugeRate;
		float OldRate;
		float NewRate;
		bool IsMoveAni;
		float nitroItemEFEndTime = 0f;

		TweenScale tw_Scale;
		NitroSkill nitro;

		private void OnDestroy()
		{
			nitroPlusHUDs.Clear();
			Ins = null;
		}

		/// <summary>
		/// Awake
		/// </summary>
		private void Awake()
		{
			Ins = this;
		}

		public static void SetActive( bool _IsActive ) 
		{
			if ( Ins == null ) {
				return;
			}
			Ins.gameObject.SetActive( _IsActive );
		}
		/// <summary>
		/// Start
		/// </summary>
		private void Start()
		{
			RefreshGuage( AniDirection.NONE );

			if( Library.Singleton<PlayerManager>.Instance.LocalPlayer != null )
			{
				nitro = Library.Singleton<PlayerManager>.Instance.LocalPlayer.Nitro;

				// Assigns rather than adds the delegate, so this gauge replaces any earlier
				// handler on the skill.
				Library.Singleton<PlayerManager>.Instance.LocalPlayer.Nitro.VisibleNitroItemUIEF = new NitroSkill.visibleNitroItemUIEF( VisibleNitroItemUIEF );
			}

			if( AmEff != null )
			{
				AmEff.Stop();
				AmEff.gameObject.SetActive( false );
			}
			if( AmEff_N != null )
			{
				AmEff_N.Stop();
				AmEff_N.gameObject.SetActive( false );
			}

			tw_Scale = gameObject.GetComponent<TweenScale>();

			if ( nitroPlusHUD != null ) {
				nitroPlusHUD.gameObject.SetActive( false );
			}
			if ( nitroLightBar != null ) {
				nitroLightBar.gameObject.SetActive( false );
			}

		}

		/// <summary>
		/// Called back by NitroSkill. It plays the item effect under the parent transform, plays
		/// the nitro sound and restarts the scale tween from its start.
		/// </summary>
		void VisibleNitroItemUIEF()
		{
			GameManager.Instance.RaceManager.EffectManager.Play ( EffectType.UINitroItem, Values.vector3Zero_, Quaternion.identity, transform.parent, null );
            SoundMgr.PlayUISound(SoundMgr.eUISound.Nitro);
			
			nitroItemEFEndTime = Time.time + 1.0f;
			if( tw_Scale != null )
			{
				tw_Scale.ResetToBeginning();
				tw_Scale.PlayForward();
			}
		}

		/// <summary>
		/// Update
		/// </summary>
		private void Update()
		{
			// Covers a local player that appears after Start. The return skips gauge work for that
			// frame.
			if( nitro == null )
			{
				if( Library.Singleton<PlayerManager>.Instance.LocalPlayer != null )
				{
					nitro = Library.Singleton<PlayerManager>.Instance.LocalPlayer.Nitro;

					Library.Singleton<PlayerManager>.Instance.LocalPlayer.Nitro.VisibleNitroItemUIEF = new NitroSkill.visibleNitroItemUIEF( VisibleNitroItemUIEF );
				}
				return;
			}

			float NextRate = nitro.CapacityRate;

			// Compares against the last target, not the displayed value. If the target changes
			// during an animation, the new lerp starts from the value on screen, so the gauge does
			// not jump.
			if ( NewRate != NextRate )
			{
				OldRate = CurrentGaugeRate;
				NewRate = NextRate;
				fTime = 0.0f;
				IsMoveAni = true;

				// GuageMax is 1.0, so the active effects appear only at full capacity and are
				// hidden on any later drop.
				if ( NewRate >= GuageMax )
				{
					if ( AmEff.gameObject != null && !AmEff.gameObject.activeSelf )
					{
						AmEff.gameObject.SetActive( true );
						AmEff.Play( "Base Layer.EF_UI_NitroGauge_Active_ani_1" );
					}
					if ( AmEff_N.gameObject != null && !AmEff_N.gameObject.activeSelf )
					{
						AmEff_N.gameObject.SetActive( true );
						AmEff_N.Play( "Base Layer.EF_UI_NitroGauge_Active_N_ani_1" );
					}
				}
				else
				{
					if ( AmEff.gameObject != null && AmEff.gameObject.activeSelf )
					{
						AmEff.Stop();
						AmEff.gameObject.SetActive( false );
					}
					if ( AmEff_N.gameObject != null && AmEff_N.gameObject.activeSelf )
					{
						AmEff_N.Stop();
						AmEff_N.gameObject.SetActive( false );
					}
				}
			}
			else
			{
				// Hides the light bar when the target has not changed this frame. If the downward
				// animation is still running, RefreshGuage below turns it back on.
				if ( nitroLightBar != null ) {
					nitroLightBar.SetActive ( false );
				}
			}

			if ( IsMoveAni )
			{
				if ( OldRate < NewRate )
				{
					fTime += Time.deltaTime;
					// ratePos can go past 1 on the last frame. Mathf.Lerp clamps t, so the gauge
					// ends exactly on NewRate.
					float ratePos = fTime / AniTime;
					CurrentGaugeRate = Mathf.Lerp( OldRate, NewRate, ratePos );
					RefreshGuage( AniDirection.UPPER );
				}
				else
				{
					fTime += Time.deltaTime;
					float ratePos = fTime / AniTime;
					CurrentGaugeRate = Mathf.Lerp( OldRate, NewRate, ratePos );
					RefreshGuage( AniDirection.LOWER );
				}

				if ( fTime >= AniTime ) IsMoveAni = false;
			}
		}

		/// <summary>
		/// ニトロゲージの見た目を更新させます
		/// </summary>
		/// <param name="eDirection"></param>
		private void RefreshGuage( AniDirection eDirection )
		{
			// The light bar shows only while the gauge is animating downward.
			bool isLight = false;
			if ( eDirection == AniDirection.LOWER ) {
				isLight = true;
			}

			// Maps the rate onto 10%–100% of the 188-pixel height. Rate 0.5 gives (0.45+0.1)*188 =
			// 103.4, rate 1 gives 188, and rate 0.05 gives 27.26, which is below 30, so 30 is
			// drawn.
			float gaugePos = ( ( CurrentGaugeRate * (GuageMax - GuageMin) ) + GuageMin ) * GuageHeight;

			// A zero or negative rate hides the sprite through alpha only and leaves its last size
			// in place.
			if ( CurrentGaugeRate <= 0 )
			{
				Sprite_Gauge.alpha = 0;
				isLight = false;
			}
			else if ( (int)gaugePos < pixelHeightVisibleThreshhold )
			{
				Sprite_Gauge.SetDimensions ( GuageWidth, pixelHeightVisibleThreshhold );
				Sprite_Gauge.alpha = 1;
				isLight = false;
			}
			else if ( (int)gaugePos >= pixelHeightVisibleThreshhold )
			{
				Sprite_Gauge.SetDimensions( GuageWidth, (int)gaugePos );
				Sprite_Gauge.alpha = 1;
			}

			if ( nitroLightBar != null )
			{
				if ( isLight )
				{
					nitroLightBar.SetActive( true );
					Vector3 tmpLocalPos = nitroLightBar.transform.localPosition;
					// Places the bar 10 units below the top of the gauge.
					nitroLightBar.transform.localPosition = new Vector3( tmpLocalPos.x, gaugePos - 10, tmpLocalPos.z );
				}
				else
				{
					nitroLightBar.SetActive( false );
				}
			}
		}

		public void MakeNitroPlusHUD( int nitroPlus )
		{
			// 0の場合はなにもしない
			if ( nitroPlus.Equals(0) ) return;

			if ( nitroPlusHUD != null ) {
				// 使える余りがないか探す
				int count = this.nitroPlusHUDs.Count;
				// Reuses the first idle label before creating a new one.
				for ( int i = 0; i < count; i++ ) {
					MyTweenAni mta = this.nitroPlusHUDs[i];
					if ( !mta.IsPlay ) {
						UILabel uiLabel_ = mta.GetComponent<UILabel>();
						// Positive values get a "+"; negative values already carry their own sign.
						uiLabel_.text = nitroPlus > 0 ? string.Format( "+{0}", nitroPlus ) : string.Format( "{0}", nitroPlus );
						mta.Play();
						return;
					}
				}
				// The template is activated so the clone is created active, and it is deactivated
				// again once the copy is set up.
				nitroPlusHUD.gameObject.SetActive( true );
				GameObject obj = GameObject.Instantiate( nitroPlusHUD.gameObject ) as GameObject;
				obj.transform.parent        = nitroPlusHUD.transform.parent;
				obj.transform.localScale    = nitroPlusHUD.transform.localScale;
				obj.transform.localPosition = nitroPlusHUD.transform.localPosition;
				UILabel uiLabel             = obj.GetComponent<UILabel>();
				uiLabel.text                = nitroPlus > 0 ? string.Format( "+{0}", nitroPlus ) : string.Format( "{0}", nitroPlus );
				MyTweenAni mt               = obj.GetComponent<MyTweenAni>();
				this.nitroPlusHUDs.Add( mt );
				mt.Play();
				nitroPlusHUD.gameObject.SetActive( false );
				return;
			}
		}
	}
}
