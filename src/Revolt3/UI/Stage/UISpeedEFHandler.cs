/*
 * Plays booster audio for the local player while a race runs, following a three-step state in
 * boosterStep. Step 0 means no booster is active. Step 1 means the start clip has played and the
 * code is waiting 0.3 s. Step 2 means the looping source is playing. StartRace and RaceOver gate
 * Update, and Reset leaves the step untouched.
 */
using UnityEngine;
using Revolt3.Race;
using Revolt3.Library;
using MyData.Data;

namespace Revolt3.UI.Stage
{
public class UISpeedEFHandler : UIHandler {

	#region VARIABLES
	[SerializeField]
	AudioClip acBooster_Start;

	[SerializeField]
    AudioSource asBooster_Playing;

	[SerializeField]
	AudioClip acBooster_End;

	bool isStartedRace = false;

    int boosterStep = 0;
    float boosterSoundPlayingStartTime = 0f;

	#endregion //VARIABLES

	#region INHERITANCE FUNCTIONS

    public override void Reset()
    {
    }

	public void StartRace()
	{
		isStartedRace = true;
	}

	public void RaceOver()
	{
		isStartedRace = false;
	}

	void Update()
	{
		if (isStartedRace == false)
			return;

		if (PlayerManager.Instance.LocalPlayer == null)
			return;

        if (PlayerManager.Instance.LocalPlayer.IsBooster)
        {
            if (boosterStep == 0) //START
            {
                boosterStep = 1;
                SoundMgr.Instance.PlayOnce(acBooster_Start, 1.0f, 1.0f, SoundMgr.Type.UI, AudioRolloffMode.Logarithmic);
                boosterSoundPlayingStartTime = Time.time + 0.3f;
            }
            else if (boosterStep == 1) // 일정시간 지난 후 UPDATE로 변경
            {
                if (boosterSoundPlayingStartTime < Time.time)
                {
                    boosterStep = 2;
                    SoundMgr.Instance.Play(asBooster_Playing, 0.3f, true);
                }
            }
        }
        else
        {
            // The booster may end in step 1, before the loop starts. For example, it starts at
            // t=10 and ends at 10.2. The loop stop is still issued and the end clip still plays,
            // then the step returns to 0.
            if (boosterStep != 0)
            {
                SoundMgr.Instance.Stop(asBooster_Playing);
                SoundMgr.Instance.PlayOnce(acBooster_End, 1.0f, 1.0f, SoundMgr.Type.UI, AudioRolloffMode.Logarithmic);
                boosterStep = 0;

            }
        }
	}

	#endregion //INHERITANCE FUNCTIONS
}
}
