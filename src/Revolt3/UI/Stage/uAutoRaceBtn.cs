/*
 * Shows or hides the auto-race button and decides whether a request to turn auto race on is
 * allowed. SetActive and SetAutoRace both ask AutoRaceCheck, which reads the tutorial flag, the
 * VIP table and the campaign clear state from GameManager and MyData. When a request is refused, a
 * description label fades in through the tween. The result is written to
 * GameManager.Instance.IsAutoRace.
 */
using UnityEngine;

namespace Revolt3.UI.Stage
{
public class uAutoRaceBtn : MonoBehaviour
{
    [SerializeField] GameObject     objAuto_;
    [SerializeField] GameObject     objAutoLock_;
    [SerializeField] UISystem.uBarToggle     toggleAutoRace_;

    [SerializeField] TweenAlpha twnAutoRaceDesc_;
    [SerializeField] UILabel     labAutoRaceDesc;


    /// <summary>
    /// AutoRaceCheck tests these in a fixed order (Tutorial, then VipLevel, then Clear), so only
    /// the first failing reason is reported, and OK means all three checks passed.
    /// </summary>
    enum eAutoRaceType { OK, VipLevel, Clear, Tutorial }


    // For Outside
    public void SetActive( bool _active )
    {
        objAuto_.SetActive(_active);
        
        // The lock overlay is refreshed only when showing the button; hiding it leaves
        // objAutoLock_ as it was.
        if ( _active )
        {
            bool isAutoOn = ( eAutoRaceType.OK == AutoRaceCheck() );
            objAutoLock_.SetActive(!isAutoOn);
        }
    }

    public void SetAutoRace( bool _IsAutoRace )
    {
        // While the button is hidden, every call turns auto race off, whatever _IsAutoRace asks.
        if ( false == objAuto_.activeSelf )
        {
            GameManager.Instance.IsAutoRace	= false;
            return;
        }

        if( _IsAutoRace )
        {
            eAutoRaceType eChkCanAuto = AutoRaceCheck();

            // VIP Level
            if( eAutoRaceType.VipLevel == eChkCanAuto )
            {
                labAutoRaceDesc.text = string.Format( Constants.STR.AutoRace_VIP, 2 );
                labAutoRaceDesc.cachedGameObject.SetActive(true);

                twnAutoRaceDesc_.ResetToBeginning();
                twnAutoRaceDesc_.PlayForward();
                
                GameManager.Instance.IsAutoRace	= false;
                return;
            }

            // Clear
            if( eAutoRaceType.Clear == eChkCanAuto )
            {
                labAutoRaceDesc.text = Constants.STR.AutoRace_Clear;
                labAutoRaceDesc.cachedGameObject.SetActive(true);

                twnAutoRaceDesc_.ResetToBeginning();
                twnAutoRaceDesc_.PlayForward();

                GameManager.Instance.IsAutoRace	= false;
                return;
            }

            // Tutorial
            if( eAutoRaceType.Tutorial == eChkCanAuto )
            {
                // A tutorial race returns without touching the toggle or
                // GameManager.Instance.IsAutoRace, so the earlier value stays.
                return;
            }

            toggleAutoRace_.Set(true, false);
        }
        else
        {
            toggleAutoRace_.Set(false, false);
        }

        GameManager.Instance.IsAutoRace	= _IsAutoRace;
    }


    eAutoRaceType AutoRaceCheck()
    {
        if ( GameManager.Instance.TutorialRace )
            return eAutoRaceType.Tutorial;

        // Vip Level
		int ivipAuto	= MyData.Data.DataManager.GetRV3_VIPTable( GameManager.Instance.UserData.Vip_level ).VIPAutoUse;
        // Either source unlocks the feature: with VIPAutoUse 0 and AutoplayVIP false the result is
        // VipLevel, but VIPAutoUse 1 or AutoplayVIP true moves on to the clear check.
        if ( ivipAuto < 1 && false == GameManager.Instance.UserData.AutoplayVIP )
            return eAutoRaceType.VipLevel;

        // Clear
        int bChkClear = GameManager.Instance.UserData.GetCampaignClearState( GameManager.Instance.CurrentStageID );
        if( bChkClear < 1 )
            return eAutoRaceType.Clear;
        
        return eAutoRaceType.OK;
    }

    public void FinishedAutoRaceDesc()
    {
        // Hides the description label that SetAutoRace turns on.
        labAutoRaceDesc.cachedGameObject.SetActive(false);
    }

}
}
