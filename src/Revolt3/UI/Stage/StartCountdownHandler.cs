using System.Collections;
using UnityEngine;
using Revolt3.Library.Input;

namespace Revolt3.UI.Stage
{
	public class StartCountdownHandler : UIHandler
	{
		[SerializeField]
		UILabel label_Desc;

		[SerializeField]
		uStageEffectCam effectCam_;

		[SerializeField]
		uStartSignal startSignal_;

		[SerializeField]
		AudioClip countdownSound1;

		[SerializeField]
		AudioClip countdownSound2;

		[SerializeField]
		AudioSource asGetReady;

		[SerializeField]
		AudioClip acGetReady_Onroad;

		[SerializeField]
		AudioClip acGetReady_Buggy;

		[SerializeField]
		AudioClip acGetReady_Monster;

		bool isCounting = false;
		float beforeReadycount;	// 카운트 숫자 이전값
		bool isResumeCounting_ = false;
		int beforeResumeCount_ = 0;
		float beforeCountTime_;
		int startBoosterResultIndex_ = 3; // 0 red, 1 yellow, 2 green, 3 none


		public float remainTime { get; private set; }


		/// <summary>
		/// 카운트다운 시간을 받아서 카운트다운한다.
		/// </summary>
		public void StartCountdown(float _Sec = 0)
		{
			isCounting = true;

			effectCam_.InitStartBooster();
			startSignal_.Init();
			startSignal_.IsEnable = ReplayMgr.Ins.State == ReplayMgr.STATE.Recording;

			label_Desc.text = "4";
			startBoosterResultIndex_ = 3;

			remainTime = 5.0f - _Sec;
			this.gameObject.SetActive(true);
			// 운전모드에 따라 준비 사운드 재생
			switch (PlayerManager.Instance.LocalPlayer.BodyType)
			{
				case MyData.Data.eBodyType.Onroad:
					asGetReady.clip = acGetReady_Onroad;
					break;

				case MyData.Data.eBodyType.Buggy:
					asGetReady.clip = acGetReady_Buggy;
					break;

				case MyData.Data.eBodyType.Monster:
					asGetReady.clip = acGetReady_Monster;
					break;
			}
			SoundMgr.Instance.Play(asGetReady, true);
		}

		public void StartCountDown_Resume()
		{
			if (isCounting == true
				|| GameManager.Instance.RaceManager.GetRaceStep() == Race.eRuleStep.End)
			{	// 이미 카운트다운 중인데 또 카운트다운시키려할 때, 경기 중이 아닌데 시키려할 때
				Time.timeScale = 1f;
				return;
			}
			
			// 멀티검색에서 변경된 스테이지(단차)가 완성되기 전에 멀티게임에서 pause시키는 현상을 피하기 위해 
			// 멀티게임 시에는 PC에서 Esc버튼을 통해 강제 종료 시키는 코드를 막았지만 
			// 혹시 모를 에러를 방지하기 위해 추가함
			if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
			{	// 멀티게임 때에는 PC상에서 Esc로 강제 카운트다운 시작시키는 처리 안함
				return;
			}
			
			SoundMgr.Instance.Stop(asGetReady);
			label_Desc.text = string.Empty;
			beforeResumeCount_ = 3;
			startSignal_.IsEnable = false;
			this.gameObject.SetActive(true);

			beforeCountTime_ = Time.realtimeSinceStartup;
			SetCountMsg(beforeResumeCount_--);
			isResumeCounting_ = true;
		}

		public void StartCountDown_Cancel()
		{
			isResumeCounting_ = false;
			this.gameObject.SetActive(false);
		}

		public void PlayObtainItem()
		{
			effectCam_.PlayObtainItem();
		}

		void ResumeCountDown()
		{
			if ((Time.realtimeSinceStartup - beforeCountTime_) >= 1f)
			{
				beforeCountTime_ = Time.realtimeSinceStartup;

				if (beforeResumeCount_ > 0)
				{
					SetCountMsg(beforeResumeCount_--);
				}
				else if (beforeResumeCount_ == 0)
				{
					SetCountMsg(beforeResumeCount_--);
					Time.timeScale = 1f;
				}
				else
				{
					isResumeCounting_ = false;
					this.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// 카운트 숫자에 맞게 출발 신호와 메세지를 표시하고 사운드를 재생한다.
		/// </summary>
		void SetCountMsg(int _count)
		{
			startSignal_.SetSignal(_count);
			startSignal_.SetSignalMsg(_count);

			if (_count > 3)
			{
				label_Desc.text = Constants.STR.READY;
			}
			else if (_count > 0)
			{
				label_Desc.text = _count.ToString();
				SoundMgr.Instance.PlayOnce( countdownSound1, 1.0f, 1.0f, SoundMgr.Type.UI, AudioRolloffMode.Logarithmic );
			}
			else
			{
				label_Desc.text = Constants.STR.RaceStart;
				SoundMgr.Instance.PlayOnce( countdownSound2, 1.0f, 1.0f, SoundMgr.Type.UI, AudioRolloffMode.Logarithmic );
			}
		}

		public bool IsCountdownCompleted()
		{
			if (Time.timeScale == 0f)
			{
				return false;
			}

			if (isCounting == true)
			{
				remainTime -= Time.deltaTime;
				if (remainTime <= 0)
				{
					isCounting = false;
					label_Desc.text = string.Empty;
					if (gameObject.activeInHierarchy) StartCoroutine(StartBoosterResultOn());
				}
				else if (remainTime <= 1)
				{
					if (beforeReadycount != (int)remainTime)
					{
						beforeReadycount = (int)remainTime;
						SetCountMsg((int)beforeReadycount);
						SoundMgr.Instance.Stop(asGetReady);
						return true;
					}
				}
				// 출발신호와 같은 타이밍에 시작 부스터 광선, 체크줌 발생
				else if (remainTime <= 1.15f)	// 테스트 이팩트 적용 타이밍 체크
				{
					// 탑이나 출발신호에 안걸리면서 1.15(1143ms)에서 no effect
					// 탑이나 출발신호에 걸리면서 1.15(1143ms)에서 no effect, 1.12(1123ms) no check zoom on
					// 1.119(1117ms) check zoom
					if (effectCam_.StartBoosterEFActive_ == false && startSignal_.IsEnable == true)
					{
						effectCam_.SetStartBooster(true);
					}
				}
				else if (beforeReadycount != (int)remainTime)
				{
					beforeReadycount = (int)remainTime;
					SetCountMsg((int)beforeReadycount);
				}
			}
			return false;
		}

		IEnumerator StartBoosterResultOn()
		{
			if( ReplayMgr.Ins.State == ReplayMgr.STATE.Replay )
			{
				yield break;
			}
			// 출발 신호를 OFF 시킨다.
			startSignal_.SetOff();
			// 시간을 약간 지연시키고
			yield return new WaitForSeconds(0.5f);
			// 부스터 결과를 출력한다.
			effectCam_.StartBoosterResult(startBoosterResultIndex_);
			this.gameObject.SetActive(false);
		}

		public void OnClick_StartBooster()
		{
			if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY && Revolt3.Library.Singleton<Mode.MultiMgr>.Instance.IsMyObserver)
				return;

			CrossPlatformInputManager.SetButtonDown(Constants.Input.StartBooster);
			CrossPlatformInputManager.SetButtonUp(Constants.Input.StartBooster);
		}

		public bool EnableStartBooster()
		{
			return startSignal_.IsEnable;
		}

		public void SetStartBoosterEF()
		{
			// 판정 타이밍을 받아서 부스터 판정 순서를 정한다.
			startBoosterResultIndex_ = Constants.GetStartBoosterResult(UISystem.uStage.UI.StartBoosterTiming);

            effectCam_.SetStartBooster(false);
			startSignal_.SetOff();
		}

		public override void Reset()
		{
			isCounting = false;
			this.gameObject.SetActive(false);
		}

		void Update()
		{
			if (isResumeCounting_ == true && UISystem.uPopupPause.pause_ == false)
				ResumeCountDown();
		}

	}
}
