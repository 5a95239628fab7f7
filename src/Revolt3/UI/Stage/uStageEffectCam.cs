/*
 * Drives an effect camera and the start-booster, booster-result and item-pickup effect objects.
 * Awake caches the camera's GameObject and hides the effects and the camera. SetStartBooster
 * switches the camera together with the booster effect. The result and item effects restart their
 * tweens and are hidden again three seconds later through Invoke. While the camera is active,
 * Update moves it in front of or behind other cameras depending on the current sub UI.
 */
using UnityEngine;

namespace Revolt3.UI.Stage
{
public class uStageEffectCam : MonoBehaviour
{
    public bool StartBoosterEFActive_ {
        get { return ef_StartBooster.activeSelf; }
    }

    [SerializeField] Camera effectCam_;

    [SerializeField] GameObject ef_StartBooster;
    [SerializeField] GameObject[] ef_startBoosterResult_;
    [SerializeField] TweenAlpha[] tween_startBoosterResult_;

    [SerializeField] GameObject ef_obtainItem_;
    [SerializeField] TweenAlpha tween_obtainItem_;

    /// <summary>
    /// camObj_ is set in Awake, so calling these methods before Awake would dereference null.
    /// </summary>
    GameObject camObj_;
    int startBoosterResultIndex_;

    public void SetStartBooster( bool _active )
    {
        if( ef_StartBooster.activeSelf == _active ) { return; }

        // BuffEffect Visible On/Off
        camObj_.SetActive(_active);
        ef_StartBooster.SetActive(_active);
    }

    public void InitStartBooster()
    {
        // Cancels every pending Invoke on this component, so an earlier hide call never runs;
        // those effects are hidden directly below instead.
        CancelInvoke();        
        SetStartBooster(false);
        ef_obtainItem_.SetActive(false);
        for( int i = 0; i < ef_startBoosterResult_.Length; ++i )
        {
            ef_startBoosterResult_[i].SetActive(false);
        }
        
        // Circuit Board
        camObj_.SetActive(false);
    }

    public void StartBoosterResult( int _index )
    {
        // During replay the result effect is not shown.
        if ( ReplayMgr.Ins.State == ReplayMgr.STATE.Replay )
            return;
        // StartBoosterResultOff reads this index three seconds later and hides the effect at
        // whatever index was stored last.
        startBoosterResultIndex_    = _index;

        // Circuit Board
        camObj_.SetActive(false);

        // Effect
        ef_startBoosterResult_[startBoosterResultIndex_].SetActive(true);
        // Resetting before PlayForward restarts the fade even if this tween has already played.
        tween_startBoosterResult_[startBoosterResultIndex_].ResetToBeginning();
        tween_startBoosterResult_[startBoosterResultIndex_].PlayForward();
        Invoke("StartBoosterResultOff", 3.0f);
    }

    void StartBoosterResultOff()
    {
        ef_startBoosterResult_[startBoosterResultIndex_].SetActive(false);
    }

    public void PlayObtainItem()
    {
        // The item effect is shown only on the in-game sub UI.
        if ( UISystem.UIManager.Instance.GetCurSubUIType() != UISystem.eUISubState.STAGE_INGAME )
            return;
        ef_obtainItem_.SetActive(true);
        tween_obtainItem_.ResetToBeginning();
        tween_obtainItem_.PlayForward();
        Invoke("PlayObtainItemOff", 3.0f);
    }

    void PlayObtainItemOff()
    {
        ef_obtainItem_.SetActive(false);
    }

    void Awake()
    {
        this.camObj_    = effectCam_.gameObject;

        // Init
        for( int i = 0; i < ef_startBoosterResult_.Length; ++i )
        {
            if( ef_startBoosterResult_[i].activeSelf )
            {
                ef_startBoosterResult_[i].SetActive(false);
            }
        }

        this.camObj_.SetActive(false);
    }

	void Update()
	{
        // Depth is adjusted only while the camera is on.
        if( camObj_.activeSelf == false )
            return;

        if ( UISystem.UIManager.Instance.GetCurSubUIType() == UISystem.eUISubState.STAGE_INGAME )
        {
            // In Unity, a camera with higher depth renders later, so depth 1 draws the effects
            // over the scene in game and -1 puts them behind elsewhere.
            effectCam_.depth   = 1.0f;
        }
        else
        {            
            effectCam_.depth   = -1.0f;
        }
	}
}
}
