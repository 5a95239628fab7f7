/*
 * Shows up to two bonus-mission labels for campaign and limit stages and reveals each one when its
 * goal is reached. Set must run first: it loads the stage table, fills the label texts and resets
 * the clear flags. CheckMission then compares per-type record counts against the stage targets.
 * SetMissionClear fades the panel in, and FinishAlpha plays particles for newly cleared missions
 * and schedules Off. Off fades the panel out, and aniOff_ tells FinishAlpha which end of the fade
 * it is handling.
 */
using UnityEngine;
using MyData.Data;

namespace Revolt3.UI.Stage
{
public class uStageBonusMission : MonoBehaviour
{
    [SerializeField] TweenAlpha   tweenAlpha_;
    [SerializeField] UILabel[]   labMission_;
    [SerializeField] Revolt3.Effect.Ani_Particles[]   aniMission_;

    bool        aniOff_;
    RV3_CampaignModeTable modeTable_;
    bool[]      check_ClearNow_ = new bool[2];
    bool[]      check_Cleared_  = new bool[2];

    // For Outside
    public void Set()
    {
        // Outside campaign and limit modes, modeTable_ is cleared, which makes CheckMission return
        // at once.
        if ( eGameMode.CAMPAIGN != GameManager.Instance.CurrentGameMode
            && eGameMode.LIMIT != GameManager.Instance.CurrentGameMode  )
        {
            modeTable_  = null;
            return;
        }

        modeTable_  = GameManager.Instance.CurrentStageTable;
        // GetMissionType returns a format string whose placeholder takes the stage's target value,
        // and an unsupported type leaves the label blank.
        string type = GetMissionType(modeTable_.StageClearSubType1);
        if( type != null ) { labMission_[0].text = string.Format(type, modeTable_.StageClearSubValue1); }
        else { labMission_[0].text = string.Empty; }
        type = GetMissionType(modeTable_.StageClearSubType2);
        if( type != null ) { labMission_[1].text = string.Format(type, modeTable_.StageClearSubValue2); }
        else { labMission_[1].text = string.Empty; }

        // Resetting both flag arrays lets a restarted stage clear its missions again; the loop
        // assumes labMission_ has at least two entries.
        for( int i = 0; i < check_ClearNow_.Length; ++i )
        {
            check_ClearNow_[i]  = false;
            check_Cleared_[i]   = false;
            labMission_[i].cachedGameObject.SetActive(false);
        }
    }

    public void CheckMission( int[] _subRecord )
    {
        if( modeTable_ == null )
        {
            return;
        }

        if ( GameManager.Instance.RaceManager.IsRetire() || GameManager.Instance.RaceManager.IsRaceFinished() )
        {
            return;
        }

        // _subRecord is indexed by the mission type's enum value, and check_Cleared_ makes each
        // mission fire once per Set; e.g. with a target of 5, a record of 5 clears it and later
        // checks skip it.
        if ( _subRecord[(int)modeTable_.StageClearSubType1] >=  modeTable_.StageClearSubValue1 
            && false == check_Cleared_[0]  )
        {
            SetMissionClear(0);
        }

        if( _subRecord[(int)modeTable_.StageClearSubType2] >= modeTable_.StageClearSubValue2 
            && false == check_Cleared_[1]  )
        {
            SetMissionClear(1);
        }
    }

    void SetMissionClear( int _clearNum )
    {
        // On some tablets the Korean mission bar UI scaling is sometimes invalid,
		// so the label text is refreshed here.
		labMission_[_clearNum].text	= labMission_[_clearNum].text;

        labMission_[_clearNum].cachedGameObject.SetActive(true);
        // check_ClearNow_ marks missions still waiting for their particle effect in FinishAlpha,
        // while check_Cleared_ stays set until the next Set.
        check_ClearNow_[_clearNum]  = true;
        check_Cleared_[_clearNum]   = true;
        
        // Tween Alpha
        aniOff_ = false;
        // aniOff_ was just set to false so that FinishAlpha treats this tween end as the fade-in.
        tweenAlpha_.PlayForward();

        // Sound
        SoundMgr.PlayUISound(SoundMgr.eUISound.Bonus_Mission);
    }

    public void FinishAlpha()
    {
        // After the reverse fade started by Off, every label is hidden and no particles replay.
        if( aniOff_ )
        {
            for( int i = 0; i < labMission_.Length; ++i )
            {
                labMission_[i].cachedGameObject.SetActive(false);
            }
            return;
        }
        
        // Only missions cleared since the last fade-in play particles; Off is then scheduled three
        // seconds later.
        for( int i = 0; i < check_ClearNow_.Length; ++i )
        {
            if( check_ClearNow_[i] )
            {
                aniMission_[i].gameObject.SetActive(true);
                aniMission_[i].Play();
                check_ClearNow_[i] = false;
            }
        }
        Invoke("Off", 3.0f);
    }

    void Off()
    {
        // Tween Alpha
        aniOff_ = true;
        tweenAlpha_.PlayReverse();
    }

    string GetMissionType( eStageClearSubType _type )
    {
        if( _type == eStageClearSubType.PerfectRace ) { return Constants.STR.BonusMission_PerfectRace; }
        else if( _type == eStageClearSubType.NearMiss ) { return Constants.STR.BonusMission_NearMiss; }
        else if( _type == eStageClearSubType.NitroMaxUse ) { return Constants.STR.BonusMission_Nitro; }
        else if( _type == eStageClearSubType.Jump ) { return Constants.STR.BonusMission_Jump; }
        // A null result marks an unsupported type, and Set then shows an empty label.
        return null;
    }

}
}
