/*
 * Shows a track sign texture in one of two slots and, early in campaign progress, a drift hint on
 * the stage UI. The instance registers itself in the static Instance field. ShowTrackSign starts
 * LoadSign, which fetches the texture through BundleMgr only when the sign type changes, enables
 * the chosen slot and assigns the texture to it. For turn signs it schedules DriftHelpEffect one
 * second later, which plays a hint for curType_ and starts a timed coroutine that stops it.
 */
using UnityEngine;
using AssetBundles;
using System;
using System.Collections;
using Revolt3;
using UISystem;

public class TrackSign : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; if several instances exist, the one that woke last is
    /// held.
    /// </summary>
    private static TrackSign instance_ = null;
    public static TrackSign Instance { get { return instance_; } }

    private eSignType curType_;
    private Texture curTexture_ = null;

    [SerializeField] private GameObject[] signObj_ = null;
    [SerializeField] private UITexture[]  sign_    = null;

    private void OnDestroy()
    {
        instance_ = null;
    }

    private void Awake()
    {
        instance_ = this;
        HideTrackSign();
    }

    public void ShowTrackSign(eSignType _type, eSignOnOffType _type2)
    {
        // Unity cannot start a coroutine on an inactive GameObject, so the request is dropped
        // instead.
        if (this.gameObject.activeInHierarchy.Equals(false))
            return;

        StartCoroutine(LoadSign(_type, _type2));
    }
    
    IEnumerator LoadSign(eSignType _type, eSignOnOffType _type2)
    {
        // curType_ and curTexture_ form a one-entry cache: repeating the same sign type reuses the
        // stored texture without touching the bundle.
        if (curType_ != _type)
        {
            string _path = "UI/Sign/" + _type.ToString();
            yield return StartCoroutine(Revolt3.BundleMgr.Ins.LoadAssetAsync(_path, (req) =>
                                        {
                                            Texture asset = req.GetAsset<Texture>();
                                            curTexture_ = asset;
                                            Revolt3.BundleMgr.UnloadAssetBundle(_path);
                        
                                        }, typeof(Texture)));

            curType_ = _type;
        }

        // The on/off type doubles as a slot index: only the slot equal to its integer value is
        // enabled, so signObj_ and sign_ need at least two entries.
        for (int i = 0; i < 2; ++i)
        {
            if (signObj_[i] != null)
                signObj_[i].SetActive((int)_type2 == i);
        }

        sign_[(int)_type2].mainTexture = curTexture_;

        if (CheckDriftHelpEffect())
        {
            if (_type == eSignType.Left || _type == eSignType.Right || _type == eSignType.Left_Right || _type == eSignType.U_Turn || _type == eSignType.U_Turn_Right)
            {
                Invoke("DriftHelpEffect", 1f);
            }
        }
        
        
    }

    bool CheckDriftHelpEffect()
    {
        if (GameManager.Instance.IsAutoRace || GameManager.Instance.CurrentGameMode != eGameMode.CAMPAIGN)
            return false;

        // Example with a threshold chapter of 3: chapter 2 gives true, chapter 3 below stage 10
        // gives true, and chapter 3 stage 10 or chapter 4 gives false.
        if (GameManager.Instance.UserData.ProgressChapterNum < Revolt3.Constants.GlobalWeight_INT.DriftAlarmChapter)
            return true;

        if (GameManager.Instance.UserData.ProgressChapterNum == Revolt3.Constants.GlobalWeight_INT.DriftAlarmChapter)
            if (GameManager.Instance.UserData.ProgressStageNum < 10) return true;

        return false;
    }

    void DriftHelpEffect()
    {
        // Stopping by name works because the hide coroutine is started by name below, so
        // back-to-back hints restart its timer.
        StopCoroutine("Hide_DriftHelpEffect");
        Revolt3.UI.Stage.GamePadHandler.DriftType type;
        if(curType_ == eSignType.Left || curType_ == eSignType.U_Turn)
        {
            type = Revolt3.UI.Stage.GamePadHandler.DriftType.Left;
        }
        else if(curType_ == eSignType.Left_Right)
        {
            type = Revolt3.UI.Stage.GamePadHandler.DriftType.Left_Right;
        }
        else
        {
            type = Revolt3.UI.Stage.GamePadHandler.DriftType.Right;
        }
        uStage.UI.PlayDriftHelpEffect(type);
        StartCoroutine("Hide_DriftHelpEffect");
    }

    IEnumerator Hide_DriftHelpEffect()
    {
        yield return new WaitForSeconds(Revolt3.Constants.GlobalWeight_INT.DriftAlarmDuration);
        uStage.UI.StopDriftHelpEffect();
        yield break;
    }

    public void HideTrackSign()
    {
        for (int ii = 0; ii < 2; ++ii)
            signObj_[ii].SetActive(false);

    }

    public static void SetActive(bool _IsActive)
    {
        if (null == instance_)
            return;
        instance_.gameObject.SetActive(_IsActive);
    }
}
