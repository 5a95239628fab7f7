/*
 * At the race countdown, the bonus mission panel is shown only in career or limit mode and outside
 * the tutorial race. It is filled from the current stage table and its fade tween replays from the
 * start. In every other case it stays hidden.
 */
using UnityEngine;

using MyData.Data;
using Revolt3;

namespace UISystem.Mode
{
    public class uBonusMissionInfo_CountDown : uBonusMissionInfo
    {
		[SerializeField] TweenAlpha tween_;

        public void Countdown()
        {
            gameObject.SetActive(false);

            eGameMode _gamemode = GameManager.Instance.CurrentGameMode;

            if (_gamemode == eGameMode.CAREER || _gamemode== eGameMode.LIMIT)
            {
				if (!GameManager.Instance.TutorialRace)
				{
					RV3_CampaignModeTable _data = GameManager.Instance.CurrentStageTable;
					Set(_data);
					gameObject.SetActive(true);

					tween_.ResetToBeginning();
					tween_.PlayForward();
				}
			}
        }
    }

}
