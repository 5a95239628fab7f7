/*
 * Drives the in-race HUD for the local player: the race clock, speed readout, rank, lap counter
 * and, in the Type2 layout, two gauge transforms that are placed by body type and swung by speed.
 * Reset sets the baseline and StartRace starts the clock. LateUpdate then refreshes the time and
 * speed about every 0.2 s, while the rank is polled every frame from the RaceInfo set through
 * ChangeLocalPlayer or SetPlayerRaceInfo. Laps and the lap total come in from outside through
 * ChangeLap and ChangeMaxLap.
 */
using UnityEngine;
using MyData.Data;

namespace Revolt3.UI.Stage
{
	public class RaceUIHandler : UIHandler
	{
		public enum UITYPE
		{
			Type1 = 0,
			Type2 = 1
		}

		/// <summary>
		/// With Type1, SetUI returns early and LateUpdate only writes the speed text. With Type2,
		/// transR and transL are positioned and rotated.
		/// </summary>
		public UITYPE UIType = UITYPE.Type1;

		//등수 이미지 설정
		[SerializeField]
		MyUISpriteNum NGUI_rankingText;

        [SerializeField]
        UILabel NGUI_rankingLabel;

        [SerializeField]
        UILabel NGUI_rankDescLabel;

        [SerializeField]
        UILabel NGUI_timeLabel;

        [SerializeField]
        UILabel NGUI_timeMSecLabel;

		[SerializeField]
		UILabel NGUI_speedLabel;


        [SerializeField]
        UILabel NGUI_LapLabel;

        [SerializeField]
        UILabel NGUI_MaxLapLabel;

        /// <summary>
        /// minSpeed, maxSpeed and maxAngle are overwritten in Start from the global weight table,
        /// so the serialized values only hold until Start runs.
        /// </summary>
        [SerializeField]
        float minSpeed = 10;

		[SerializeField]
		float maxSpeed = 300;

		[SerializeField]
		float maxAngle = 45.0f;

		[SerializeField]
		Transform transR;

		[SerializeField]
		Transform transL;

		[SerializeField]
		Transform transC;

		bool isStartedRace = false;

		/// <summary>
		/// Static, so every instance shares one clock. Reset and StartRace on any instance zero it
		/// for all of them.
		/// </summary>
		static float passedTime = 0;
		static float prevTime;

		int min;
		int sec;
		int ms;

        int Lap;

        int MaxLap;

        /// <summary>
        /// Time.time before which LateUpdate skips the clock and speed refresh, which throttles it
        /// to one refresh per 0.2 s.
        /// </summary>
        float UpdateTime = 0.0f;

		const string strTime = "{0:00}:{1:00}";
		const string strTimeMSec = ":{0:00}";

		int curRanking_;

		Revolt3.Race.RaceInfo raceInfo_;

        void Start()
		{
			minSpeed = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceUIMinAngleSpeed).Value;
			maxSpeed = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceUIMaxAngleSpeed).Value;
			maxAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceUIMaxAngle).Value;

			if (NGUI_rankDescLabel == null)
			{
				// Fallback for when the label is not wired: it is looked up by its child path, and
				// stays null if that path is absent.
				Transform NGUi_Num = transform.FindChild("RaceUI/C/R/Label_NumDesc");
				if (NGUi_Num != null) NGUI_rankDescLabel = NGUi_Num.GetComponent<UILabel>();
			}
		}

		/// <summary>
		/// Replay 대비하여 해야하는.. 이럴경우 right,left를 바라보는 것을 수정해야한다.. 이것을 수정하기 위하여 RaceUIHandler.ChangeLocalPlayer()를 추가한다 
		/// 추가로 DoStart()를 없애면서 경주시작시에 딜레이가 발생할 수 있으니 주의를 바람..
		/// </summary>
        public void ChangeLocalPlayer()
        {
            SetUI(PlayerManager.Instance.LocalPlayer.BodyType);
            raceInfo_ = PlayerManager.Instance.LocalPlayer.RaceInfo;
        }

		/// <summary>
		/// Puts the HUD into its pre-race state. The rank shows Constants.MaxPlayer and the lap
		/// shows 1. It reads the local player and the RaceManager, so both must exist when Reset is
		/// called.
		/// </summary>
		public override void Reset()
		{
			isStartedRace = false;
			passedTime = 0.0f;

			if (NGUI_speedLabel != null) NGUI_speedLabel.text = "0";
			if (NGUI_timeLabel != null) NGUI_timeLabel.text = string.Format(strTime, 0, 0);
			if (NGUI_timeMSecLabel != null) NGUI_timeMSecLabel.text = string.Format(strTimeMSec, 0);

			curRanking_ = Constants.MaxPlayer;
			NGUI_rankingLabel.text = curRanking_.ToString("0");
			SetRankingDesc(curRanking_);

			SetUI(PlayerManager.Instance.LocalPlayer.BodyType);
			ChangeMaxLap(GameManager.Instance.RaceManager.MaxLap);

			Lap = 1;
			if (NGUI_LapLabel != null) NGUI_LapLabel.text = Lap.ToString("0");
		}

        /// <summary>
        /// Any body type other than Onroad or Buggy falls to the Monster position. The right gauge
        /// takes the position and the left gauge gets its mirror.
        /// </summary>
        private void SetUI(eBodyType _type)
        {
            if (UIType == UITYPE.Type1) return;

            Vector3 localPos;
            if (_type == eBodyType.Onroad)
            {
                localPos = new Vector3(Constants.GlobalWeight_REAL.RaceUI_OnRoad_X, Constants.GlobalWeight_REAL.RaceUI_OnRoad_Y, 0);
                transR.localPosition = localPos;
            }
            else if (_type == eBodyType.Buggy)
            {
                localPos = new Vector3(Constants.GlobalWeight_REAL.RaceUI_Buggy_X, Constants.GlobalWeight_REAL.RaceUI_Buggy_Y, 0);
                transR.localPosition = localPos;
            }
            else
            {
                localPos = new Vector3(Constants.GlobalWeight_REAL.RaceUI_Monster_X, Constants.GlobalWeight_REAL.RaceUI_Monster_Y, 0);
                transR.localPosition = localPos;
            }
            // Mirrors across the vertical axis. For example, a right gauge at (120, -40) puts the
            // left gauge at (-120, -40).
            localPos.x *= -1;
            transL.localPosition = localPos;

            Debug.Log("SetUI : " + _type + ", " + localPos);
        }


        public void ChangeMaxLap(int maxlap)
        {
            MaxLap = maxlap;

            if (NGUI_MaxLapLabel != null)
            {
                NGUI_MaxLapLabel.text = string.Format("/{0}", MaxLap);
            }

        }

		/// <summary>
		/// The label is rewritten only when the rank changes, which keeps the per-frame poll in
		/// LateUpdate cheap.
		/// </summary>
		void ChangeRanking(int ranking)
		{
			if (NGUI_rankingLabel != null && curRanking_ != ranking)
			{
				NGUI_rankingLabel.text = ranking.ToString("0");
				SetRankingDesc(ranking);
				curRanking_ = ranking;
			}
		}

        /// <summary>
        /// The incoming lap is zero-based and is capped at MaxLap. With MaxLap 3, lap 2 shows 3,
        /// and lap 3 would be 4 but also shows 3.
        /// </summary>
        public void ChangeLap(int lap)
        {
            Lap = lap + 1;

            if (Lap > MaxLap)
                Lap = MaxLap;

            if (NGUI_LapLabel != null)
            {
                NGUI_LapLabel.text = Lap.ToString("0");
            }
        }

		/// <summary>
		/// prevTime and UpdateTime are seeded to now, so the first LateUpdate refresh happens at
		/// once and adds almost no time.
		/// </summary>
		public void StartRace()
		{
			isStartedRace = true;
			passedTime = 0;
			prevTime = Time.time;
            UpdateTime = Time.time;
		}

		public void RaceOver()
		{
			isStartedRace = false;
		}

		/// <summary>
		/// Clock and speed refresh only while the race runs. The rank check below runs every frame
		/// whether or not the race has started.
		/// </summary>
		void LateUpdate()
		{
			if (isStartedRace == true)
			{
				// 0.2초 마다
				if (UpdateTime > Time.time) return;

				UpdateTime = Time.time + 0.2f;

				// Adds the real time elapsed since the last refresh, so frames skipped by the 0.2
				// s throttle are still counted.
				passedTime += Time.time - prevTime;
				prevTime = Time.time;

				// For example, passedTime 75.456 gives min 1 and sec 15. It also gives ms 45,
				// because 7545 % 100 is 45, so "ms" holds hundredths of a second.
				min = (int)(passedTime / 60);
				sec = (int)(passedTime % 60);
				ms = (int)(passedTime * 100) % 100;

                if (NGUI_timeLabel)
				    NGUI_timeLabel.text = string.Format(strTime, min, sec);

                if (NGUI_timeMSecLabel != null)
                    NGUI_timeMSecLabel.text = string.Format(strTimeMSec, ms);

                if (PlayerManager.Instance.LocalPlayer != null)
                {
                    float currentSpeed = 0.0f;

                    if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
                        currentSpeed = PlayerManager.Instance.LocalPlayer.CurrentSpeedInMulti;
                    else
                        currentSpeed = PlayerManager.Instance.LocalPlayer.CurrentSpeed;

                    if (UIType == UITYPE.Type2)
                    {
                        if (NGUI_speedLabel != null) NGUI_speedLabel.text = string.Format("{0:F0}", currentSpeed);
                        // t is clamped to 0..1. With min 10, max 300 and a speed of 155, t is 0.5,
                        // so the angle is 22.5 when maxAngle is 45. The two gauges turn by equal
                        // and opposite angles about the up axis.
                        float t = Mathf.InverseLerp(minSpeed, maxSpeed, currentSpeed);

                        float angle = t * maxAngle;
                        transR.localRotation = Quaternion.AngleAxis(angle, Vector3.up);
                        transL.localRotation = Quaternion.AngleAxis(-angle, Vector3.up);
                    }
                    else
                    {
                        if (NGUI_speedLabel != null) NGUI_speedLabel.text = string.Format("{0:F0}", currentSpeed);
                    }
                }
            }

			if (raceInfo_ != null)
			{
				ChangeRanking(raceInfo_.Ranking);
			}
        }

		public void SetPlayerRaceInfo(Revolt3.Race.RaceInfo _info)
		{
			raceInfo_ = _info;
		}

		/// <summary>
		///  등수의 표현에 따른 텍스트(1st,2nd,3rd,4th...)설정 
		/// </summary>
		private void SetRankingDesc(int iRanking)
		{
			string strRanking = string.Empty;
			// Any rank other than 1, 2 or 3 gets the TH suffix, including 11, 12, 13 and 0.
			switch (iRanking)
			{
				case 1: strRanking = Constants.STR.ST; break;
				case 2: strRanking = Constants.STR.ND; break;
				case 3: strRanking = Constants.STR.RD; break;
				default: strRanking = Constants.STR.TH; break;
			}
			if (NGUI_rankDescLabel != null) NGUI_rankDescLabel.text = strRanking;
		}
	}
}
