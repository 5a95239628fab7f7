/*
 * Shows nitro bonus feedback for the local player's car. Start resets the four animation slots and
 * subscribes to the car's NitroSkill events. A true jump, drift, near-miss or perfect-race event
 * plays the matching animation. BeginCalcNitroPlus runs one coroutine at a time; it waits until
 * drift and jump have both ended, then sends the capacity gained to NitroGaugeUI to show a gain
 * indicator.
 */
using UnityEngine;
using System.Collections;

using Revolt3.Car;
using Revolt3.Race.Skill;
using System.Collections.Generic;

namespace Revolt3.UI.Stage
{
	public class NitroStateUI : UIHandler
	{
		private NitroSkill nitro;

		// ハイジャンプ、ドリフト、NearMiss、PerfectRace
		[SerializeField]
		private MyTweenAni[] Ani                 = new MyTweenAni[4];

		[SerializeField]
		private NitroGaugeUI NitroPlusAniController = null;

		// アニメーション修了判定まわり
		[SerializeField]
		private float UpdateTime                 = 0.5f;
		private bool[] isPlayAni                 = new bool[4];
		private float[] endTime                  = new float[4];

		bool _bCalculatingNitroDelta = false;
		
		public override void Reset()
		{
			gameObject.SetActive(true);

			// All four Ani entries must be assigned here, although the event handlers check for
			// null.
			for(int i = 0; i < 4; i++)
			{
				Ani[i].gameObject.SetActive(false);
				endTime[i] = 0;
				isPlayAni[i] = false;
			}
		}

		// NitroSkillのDelegate用
		public void LinkDelegate()
		{
			// Each call adds another subscription to each event, so every extra call makes the
			// handlers run one more time.
			CarController car = Library.Singleton<PlayerManager>.Instance.LocalPlayer;
			if(car != null && car.Nitro != null)
			{
				car.Nitro.ChangeStateJump     += new NitroSkill.changeStateJump(UpdateStateJump);
				car.Nitro.ChangeStateDrift    += new NitroSkill.changeStateDrift(UpdateStateDrift);
				car.Nitro.ChangeStateNearMiss += new NitroSkill.changeStateNearMiss(UpdateStateNearMiss);
				car.Nitro.ChangeStatePerfectRace += new NitroSkill.changeStatePerfectRace(UpdateStatePerfectRace);

				car.Nitro.BeginCalcNitroPlus      += new NitroSkill.beginCalcNitroPlus(BeginCalcNitroPlus);
			}
		}
		
		private void Start()
		{
			// Init.
			Reset();
			// Reset runs before subscribing, so no event arrives while the slots are being
			// cleared.
			LinkDelegate();
		}
		
		private void UpdateStateJump(bool v_State)
		{
			// False events are ignored; a running animation is not stopped.
			if(v_State == true)
			{
				int num = (int)NitroSkill.STATE.STATE_JUMP;
				if(Ani[num] == null) return;
				
				// The object is activated before Play so the tween runs on a visible object.
				if(!Ani[num].gameObject.activeInHierarchy)
				{
					Ani[num].gameObject.SetActive(true);
				}
				Ani[num].Play();
			}
		}

		private void UpdateStateDrift(bool v_State)
		{
			if(v_State == true)
			{
				int num = (int)NitroSkill.STATE.STATE_DRIFT;
				if(Ani[num] == null) return;
				
				if(!Ani[num].gameObject.activeInHierarchy)
				{
					Ani[num].gameObject.SetActive(true);
				}
				Ani[num].Play();
			}
		}
		
		private void UpdateStateNearMiss(bool v_State)
		{
			if(v_State == true)
			{
				int num = (int)NitroSkill.STATE.STATE_NEARMISS;
				if(Ani[num] == null) return;
				
				if(!Ani[num].gameObject.activeInHierarchy)
				{
					Ani[num].gameObject.SetActive(true);
				}
				Ani[num].Play();
			}
		}
		
		private void UpdateStatePerfectRace(bool v_State)
		{
			if(v_State == true)
			{
				int num = (int)NitroSkill.STATE.STATE_PERFECTRACE;
				if(Ani[num] == null) return;
				
				if(!Ani[num].gameObject.activeInHierarchy)
				{
					Ani[num].gameObject.SetActive(true);
				}
				Ani[num].Play();
			}
		}

		private void UpdateNitroPlus( float nitroPlus )
		{
			// Only gains are shown; the int cast truncates, e.g. 12.7 shows as 12.
			if ( nitroPlus <= 0.0f )
			{
				return;
			}

			if ( NitroGaugeUI.Ins == null ) {
				return;
			}

			// ニトロゲージの上の増減UIの表示
			NitroGaugeUI.Ins.MakeNitroPlusHUD( (int)nitroPlus );
		}

		void endState( NitroSkill.STATE v_State )
		{
			if(isPlayAni[(int)v_State])
			{
				isPlayAni[(int)v_State] = false;
				endTime[(int)v_State] = Time.realtimeSinceStartup + UpdateTime;
			}
		}

		void BeginCalcNitroPlus( float currentNitro )
		{
			// this != null also catches a destroyed component that is still subscribed; the flag
			// stops a second coroutine from starting while one runs.
			if ( this != null && gameObject.activeSelf && !_bCalculatingNitroDelta )
			{
				_bCalculatingNitroDelta = true;
				StartCoroutine ( CalculateNitroPlus( currentNitro ) );
			}
		}

		IEnumerator CalculateNitroPlus( float beforeCapacity )
		{
			CarController l_Player = Library.Singleton<PlayerManager>.Instance.LocalPlayer;

			if( l_Player != null && l_Player.Nitro != null )
			{
				while ( true ) {
					// Polls every 0.1 s, and the first check comes after one wait, so a result
					// arrives no sooner than 0.1 s.
					yield return new WaitForSeconds ( 0.1f );
					if ( !( l_Player.Nitro.bState[( int )NitroSkill.STATE.STATE_DRIFT] || l_Player.Nitro.bState[( int )NitroSkill.STATE.STATE_JUMP] ) ) {
						break;
					}
				}

				// Gain measured from the capacity when calculation began; e.g. 30 before and 45.5
				// after gives 15.5, shown as 15.
				UpdateNitroPlus ( l_Player.Nitro.CurrentCapacity - beforeCapacity );
			}

			// Cleared even when there was no local player, so later calls can start a new
			// calculation.
			_bCalculatingNitroDelta = false;
		}
	}
}
