/*
 * Holds the active race rule and the per-race item, projectile and effect helpers, and forwards
 * race queries and commands to them. Setting Mode releases any previous rule, picks a new rule
 * from the play type and the GameMode field, then creates or releases the helpers to match, so
 * GameMode must be set before Mode. Most accessors fall back to fixed defaults while no rule
 * exists. ReadyRace sends analytics for the current game mode before readying the rule, Update
 * advances the rule and projectiles on each call, and Restart resets the rule and helpers in
 * place.
 */
using System;

using UnityEngine;

using MyData;
using UISystem;
using Revolt3.Mode;
using Revolt3.Race.Item;
using Revolt3.Projectile;
using Revolt3.Effect;
using Revolt3.Library;

namespace Revolt3.Race
{
    public class RaceManager
    {
        /// <summary>
        /// Read only inside the Mode setter to choose the rule class; changing it later has no
        /// effect until Mode is set again.
        /// </summary>
        public eGameMode GameMode;

		//////////////////////////////////////////////////////////////////////////
		// 변수 
		private MyData.Data.ePlayType		mode;			// 경기 타입 
		/// <summary>
		/// Null after Mode is set to None; the forwarding members below mostly check it and return
		/// a default instead.
		/// </summary>
		private IRule				currentRule;	// 현재 룰 


		/// <summary>
		/// The item factory and projectile manager exist only for the Item play type, so Speed
		/// leaves them null and callers of these properties must handle null.
		/// </summary>
		private Item.ItemFactory itemFactory;
		private ProjectileManager projectileManager;
		private EffectManager effectManager;

		public ItemFactory ItemFactory { get { return this.itemFactory; } }
		public ProjectileManager ProjectileManager { get { return this.projectileManager; } }
		public EffectManager EffectManager { get { return this.effectManager; } }

		// 경기 타입 
		public MyData.Data.ePlayType Mode
		{
			get { return this.mode; }
			set
			{
				// The value is stored first, and the old rule is released and replaced even when
				// the same mode is assigned again, since there is no equality check.
				this.mode = value;

				if( this.currentRule != null )
				{
					this.currentRule.Release();
				}


				switch( this.mode )
				{
					// None drops the rule and tears down all three helpers.
					case MyData.Data.ePlayType.None:
						this.currentRule = null;

						ReleaseManagerAndFactory();

						break;

					case MyData.Data.ePlayType.Speed:
						// Campaign, limit and trial use SpeedRule, multiplayer uses MultiRule, and
						// any other game mode falls to GPRule; the Item case below chooses the
						// same way, so the two play types differ only in which helpers
						// InitializeManagerAndFactory builds.
						if( this.GameMode == eGameMode.CAMPAIGN || this.GameMode == eGameMode.LIMIT || this.GameMode == eGameMode.TRIAL )

							this.currentRule = new SpeedRule();
						else if( this.GameMode == eGameMode.MULTIPLAY )

							this.currentRule = new MultiRule();
						else
							this.currentRule = new GPRule();

						InitializeManagerAndFactory( this.mode );

						break;

					case MyData.Data.ePlayType.Item:
						if( this.GameMode == eGameMode.CAMPAIGN || this.GameMode == eGameMode.LIMIT || this.GameMode == eGameMode.TRIAL )
						
							this.currentRule = new SpeedRule();
						else if( this.GameMode == eGameMode.MULTIPLAY )

							this.currentRule = new MultiRule();
						else
							this.currentRule = new GPRule();
						

						InitializeManagerAndFactory( this.mode );

						break;
				}
			}
		}

		// 최대 Lap 타임 
		public int MaxLap 
		{
			get
			{
				// With no rule, one lap and one player are reported, and lap times read as zero.
				if( this.currentRule == null )
				{
					return 1; 
				}
				else
				{
					return this.currentRule.GetMaxLap();
				}
			}
		}

		// 최대 유저수
		public int MaxPlayer
		{
			get
			{
				if( this.currentRule == null )
				{
					return 1;
				}
				else
				{
					return this.currentRule.GetMaxPlayer();
				}
			}
		}

		// 현재 랩 타임 
		public float CurrentLapTime
		{
			get
			{
				if( this.currentRule == null )
				{
					return 0.0f;
				}
				else
				{
					return this.currentRule.GetCurrentLapTime();
				}
			}
		}

		// 현재 랩 타임 서버용
		public int CurrentLapTimeToServer
		{
			get
			{
				if( this.currentRule == null )
				{
					return 0;
				}
				else
				{
					return this.currentRule.GetCurrentLapTimeToServer();
				}
			}
		}


		//////////////////////////////////////////////////////////////////////////
		// 메서드 
		public bool DoNotSendToTheServer()
		{
			// Returns true once the rule has sent its goal-in or has reached Finished or any step
			// declared after it, because the step check compares enum order with >=.
			if( this.currentRule != null )
			{
				if( this.currentRule.IsSendGoalIn() || this.currentRule.GetCurrentStep() >= Race.eRuleStep.Finished )
				{
					return true;
				}
			}

			return false;
		}

		// 슬롯의 레이싱 정보 
		public RaceInfo GetRaceInfo( int _Slot )
		{
			if( this.currentRule != null	)
			{
				return this.currentRule.GetRaceInfo( _Slot );
			}

			return null;
		}

		// 현재 경기 단계 
		public Race.eRuleStep GetRaceStep()
		{
			if( this.currentRule != null )
			{
				return this.currentRule.GetCurrentStep();
			}

			// Without a rule the race is reported as still in its start countdown.
			return Race.eRuleStep.StartCountDown;
		}

		
		// 매니저 / 팩토리 해제 
		private void ReleaseManagerAndFactory()
		{
			// Each helper gets OnDestroy before its reference is dropped, and the null checks let
			// this run on any mix of created and missing helpers, including from the finalizer.
			if( this.itemFactory != null )
			{
				this.itemFactory.OnDestroy();
				this.itemFactory = null;
			}

			if( this.projectileManager != null )
			{
				this.projectileManager.OnDestroy();
				this.projectileManager = null;
			}

			if( this.effectManager != null )
			{
				this.effectManager.OnDestroy();
				this.effectManager = null;
			}
		}

		// 매니저 / 팩토리 인스턴스 
		private void InitializeManagerAndFactory( MyData.Data.ePlayType _PlayType )
		{
			// Item races need the item factory and projectile manager; any other play type
			// destroys them if an earlier Item setup left them behind. Existing instances are
			// reused rather than rebuilt.
			if( _PlayType == MyData.Data.ePlayType.Item )
			{
				if( this.itemFactory == null )
				{
					this.itemFactory = new ItemFactory();
				}

				if( this.projectileManager == null )
				{
					this.projectileManager = new ProjectileManager();
				}
			}
			else
			{
                if( this.itemFactory != null )
                {
                    this.itemFactory.OnDestroy();
                    this.itemFactory = null;
				}
                if( this.projectileManager != null )
                {
                    this.projectileManager.OnDestroy();
                    this.projectileManager = null;
                }
			}

			// The effect manager is built once with the first play type that reaches here and then
			// kept as is, so switching from Speed to Item reuses the one built for Speed until
			// None releases it.
			if( this.effectManager == null )
			{
				this.effectManager = new EffectManager( _PlayType );
			}
		}

		//////////////////////////////////////////////////////////////////////////
		// 상태 
		public bool IsRaceStart()
		{
			if( this.currentRule != null )
			{
				return this.currentRule.IsRaceStart();
			}

			return false;
		}

		public bool IsRaceFinished()
		{
			if( this.currentRule != null )
			{
				return this.currentRule.IsRaceFinished();
			}

			return false;
		}

		public bool IsRetire()
		{
			if( this.currentRule != null )
			{
				return this.currentRule.IsRetire();
			}

			return false;
		}
		//////////////////////////////////////////////////////////////////////////

		// 순위 변경시 처리자 설정 
		public void SetChangeRanking( OnChangeRanking _Func )
		{
			if( this.currentRule != null )
			{
				this.currentRule.SetChangeRanking( _Func );
			}
		}

		/// <summary>
		/// 레이싱을 진행할 step을 설정합니다. 멀티게임에서 옵저버에 사용하세요.
		/// </summary>
		/// <param name="_Set"></param>
		public void SetRuleStep( eRuleStep _Set )
		{
			if( this.currentRule != null )
			{
				this.currentRule.SetRuleStep( _Set );
			}
		}

		/// <summary>
		/// 레이싱 준비 
		/// </summary>
		/// <param name="_Sec"></param>
		public void ReadyRace( float _Sec )
		{
			// Analytics are skipped while a replay plays back, but the rule is readied in both
			// cases.
			if( ReplayMgr.Ins.State.Equals( ReplayMgr.STATE.Replay ) == false )
			{
				switch( GameManager.Instance.CurrentGameMode )
				{
					case eGameMode.CAMPAIGN :
						{
							// The action string joins the STAGE name with the chapter and stage
							// numbers formatted with "00", so chapter 3, stage 7 contributes the
							// parts 03 and 07.
							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_CAMPAIN.ToString()
                                                                ,Values.MakeString( eANAL_ACTION.STAGE.ToString(), "_", GameManager.Instance.CurrentChapterNum.ToString("00"), "_", GameManager.Instance.CurrentStageNum.ToString("00") )
                                                                , eANAL_LABEL.TOTAL.ToString(), 1f );
						}
						break;
					case eGameMode.LIMIT :
						{
							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_LIMIT.ToString(),
																 Values.MakeString( eANAL_ACTION.STAGE.ToString(), "_", GameManager.Instance.CurrentGroupNum.ToString("00"), "_", GameManager.Instance.CurrentStageNum.ToString("00") ),
																 eANAL_LABEL.TOTAL.ToString(), 1f );

						}
						break;
					case eGameMode.WGP :
						{
							eANAL_ACTION _Action = eANAL_ACTION.NONE;

							// Only car ranks B, C and D map to an action; any other rank leaves
							// NONE and no WGP event is sent.
							switch( GPMgr.Instance.curGpxCarRank )
							{
								case MyData.Data.eCarRankType.B : _Action = eANAL_ACTION.B; break;
								case MyData.Data.eCarRankType.C : _Action = eANAL_ACTION.C; break;
								case MyData.Data.eCarRankType.D : _Action = eANAL_ACTION.D; break;
							}

							if( _Action.Equals( eANAL_ACTION.NONE ) == false )
							{
								AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_WGP.ToString(), _Action.ToString(), eANAL_LABEL.TOTAL.ToString(), 1f );
							}
						}
						break;
					case eGameMode.TRIAL :
						{
							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_TRIAL.ToString(), eANAL_ACTION.PLAY_CAR.ToString(),		CarManager.Instance.iTrialCarJointID.ToString(), 1f );
							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_TRIAL.ToString(), eANAL_ACTION.PLAY_MAP.ToString(),		GameManager.Instance.CurrentStageID.ToString(), 1f );
							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_TRIAL.ToString(), eANAL_ACTION.INFO.ToString(),			eANAL_LABEL.TOTAL.ToString(), 1f );
						}
						break;		
					case eGameMode.MULTIPLAY :
						{
							// Multiplayer sends four events under one action: the mode itself,
							// item or normal play, the user count, and the map name read from the
							// track table for the current track.
							eANAL_ACTION _ModeAct = ( MultiMgr.Instance.ModeType.Equals( MultiMgr.eMODETYPE.RankRace ) ? eANAL_ACTION.MULTI_RANKRACE : eANAL_ACTION.MULTI_TIMEATTACK );

							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_MULTI.ToString(), _ModeAct.ToString(), eANAL_LABEL.TOTAL.ToString(), 1f );			

							eANAL_LABEL _ItemType = ( UISystem.Mode.Campaign.uRaceType.PlayType.Equals(MyData.Data.ePlayType.Item) ? eANAL_LABEL.ITEM : eANAL_LABEL.NORMAL );
							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_MULTI.ToString(), _ModeAct.ToString(), _ItemType.ToString(), 1f );

							string _UserStr = Values.MakeString( eANAL_LABEL.USER.ToString(),"_", MultiMgr.Instance.UserList.Count.ToString() );
							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_MULTI.ToString(), _ModeAct.ToString(), _UserStr, 1f );

							MyData.Data.RV3_TrackTable TrackInfo = MyData.Data.DataManager.GetRV3_TrackTable( MultiMgr.Instance.TrackId );
							
							string _Mapstr = Values.MakeString( eANAL_LABEL.MAP.ToString(), "_", TrackInfo.MapName.ToString() );
							AnalyticsManager.Instance.SendEvent( eANAL_CATEGORY.RACE_MULTI.ToString(), _ModeAct.ToString(), _Mapstr, 1f );
						}
						break;	
				}
			}
			

			if( this.currentRule != null )
			{
				this.currentRule.ReadyRace( _Sec );
			}
		}

		// 재시작시 rule, manager, factory 해제 
		public void RestartScene()
		{
			// The rule is called directly, so a rule must exist, meaning Mode was last set to
			// Speed or Item.
			this.currentRule.Release();
			ReleaseManagerAndFactory();
		}

		// 경기 기권 
		public void Retire()
		{
			if( this.currentRule == null )
			{
				return;
			}

			// Retire information is recorded for the replay before the rule processes the
			// retirement.
			ReplayMgr.Ins.SetRetireInfo();

			this.currentRule.Retire();	
		}

		// 룰의 갱신 
		public void Update()
		{
			// The rule is updated before projectiles on each call, and projectiles update only in
			// Item races, where the manager exists.
			if( this.currentRule != null )
			{
				this.currentRule.Update();
			}

			if( this.projectileManager != null )
			{
				this.projectileManager.Update();
			}
		}

		// 재시작 
		public void Restart()
		{
			// Resets the rule and the existing helpers in place without rebuilding them, unlike
			// RestartScene, which releases them.
			if( this.currentRule != null )
			{
				this.currentRule.Restart();
			}

			if( this.projectileManager != null )
			{
				this.projectileManager.Restart();
			}

			if( this.itemFactory != null )
			{
				this.itemFactory.Restart();
			}

			if( this.effectManager != null )
			{
				this.effectManager.Reset();
			}
		}

        public void CalculateRank()
        {
            if( this.currentRule != null )
            {
                this.currentRule.CalculateRank();
            }   
        }           

		/// <summary>
		/// The finalizer destroys any helpers still held when the manager is collected.
		/// </summary>
		~RaceManager()
		{
			ReleaseManagerAndFactory();
		}
    }
}
