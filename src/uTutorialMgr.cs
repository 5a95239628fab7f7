/*
 * Tracks the player's place in a linear tutorial and points the player at the next button to
 * press. Each SetGuide overload reads a button's world position and BoxCollider size and passes
 * them to the touch-blocking overlay's Setup. It then attaches a click handler that advances
 * CurStep by one and hides the overlay. The Transform overload chooses an overload by which button
 * component is present. The overlay is looked up among children when the serialized field is
 * empty.
 */
using UnityEngine;
using Revolt3.Library;
using UISystem;

public class uTutorialMgr : Singleton<uTutorialMgr>
{
    /// <summary>
    /// Click handlers advance the step by adding 1 to its integer value, so the declaration order
    /// is the tutorial order, and inserting or reordering members changes which step follows which.
    /// </summary>
    public enum eTutorialStep
    {
        NONE,                   // 0 
        // stage1-1
        CLICK_RACE,            // 1
        CLICK_CAMPAIGN,        // 2 
        CLICK_STAGE1_1,        // 3 
        CLICK_CAR_SELECT,      // 4    
        START_RACE,            // 5 
        RACE_RESULT_OK,        // 6   
        CONFIRM_CHANGE_CAR,    // 7
        CLICK_OPERATION,       // 8
        CLICK_PLASTIC,         // 9
        EQUIP_PARTS,           // 10
        CLOSE_UPGRADE,         // 11
        // stage1-2
        CLICK_RACE2nd,            // 12
        CLICK_CAMPAIGN2nd,        // 13 
        CLICK_STAGE1_2,           // 14 
        CLICK_CAR_SELECT2nd,      // 15    
        START_RACE2nd,            // 16 
        RACE_RESULT_OK2nd,        // 17 
        // mission
        CLICK_MAIN_MISSION,       // 18
        GET_ALL_MISSION_REWARD,   // 19
        CLOSE_MISSION,            // 20
        // gacha
        CLICK_GACHA,              // 21
        FREE_STANDARD,            // 22 
        BACK_TO_GACHA,            // 23 
        FREE_PREMIUM,             // 24 
        CLOSE_GACHA,              // 25
        // stage1-3
        CLICK_RACE3rd,            // 26
        CLICK_CAMPAIGN3rd,        // 27
        WAIT_SCENARIO1_3,         // 28
        CLICK_STAGE1_3,           // 29
        CLICK_CAR_SELECT3rd,      // 30
        START_RACE3rd,            // 31 
        FINISHED,                 // 32
        /// <summary>
        /// SCENARIO and LOBBY are greater than FINISHED, so OnGoingTutorial returns false for them.
        /// </summary>
        SCENARIO,
        LOBBY,
    } 

    /// <summary>
    /// Overlay that blocks touches outside the guided button. When it is not assigned in the
    /// inspector, SetGuide and BlockAllTouch search the children before using it.
    /// </summary>
    [SerializeField]
    uTutorialBlockTouch blockHandler;

    eTutorialStep mCurStep;
    public eTutorialStep CurStep {
        get {
            return mCurStep;
        }
        set {
            mCurStep = value;
        }
    }

    //------------------
    public bool OnGoingTutorial() {
        // True only strictly between NONE and FINISHED: CLOSE_GACHA (25) is ongoing, while NONE,
        // FINISHED, SCENARIO and LOBBY are not.
        return CurStep != eTutorialStep.NONE && CurStep < eTutorialStep.FINISHED;
    }

    public bool Finished() {
        // This check has a side effect. A NONE step is promoted to FINISHED when the scenario
        // progress check passes or the level is above 3 (for example, level 4). Otherwise it stays
        // NONE and the method returns false.
        if (CurStep == eTutorialStep.NONE) {
            var game = Revolt3.GameManager.Instance;
            var ud = game.UserData;
            if (ud.IsProgressedScenario(1, 0, MyData.Data.eScenarioPosition.Lobby) || ud.Level > 3) {
                CurStep = eTutorialStep.FINISHED;
            }
        }
        return CurStep == eTutorialStep.FINISHED;
    }

    //------------------
    public void SetGuide(UIButton btn, uTutorialBlockTouch.eAnchor eArrowAnchor,
                        uTutorialBlockTouch.eCoordinateType eCoordType = uTutorialBlockTouch.eCoordinateType.UPPER_LEFT) {
        if (blockHandler == null) {
            blockHandler = GetComponentInChildren<uTutorialBlockTouch>();
        }

        // The world position and the collider's local size go into RectInfo unconverted. The
        // default eCoordType is UPPER_LEFT here and CENTER in the other overloads.
        var pos = btn.transform.position;
        var btnBoxCollider = btn.GetComponent<BoxCollider>().size;

        blockHandler.Setup(new uTutorialBlockTouch.RectInfo(pos.x, pos.y, btnBoxCollider.x, btnBoxCollider.y, 
                                                            eArrowAnchor, eCoordType));

        // NGUI Button에 callback 이벤트 등록
        EventDelegate.Add(btn.onClick, delegate () {
            // CurStep is read when the click happens, not at registration, so a click during
            // CLICK_RACE (1) moves to CLICK_CAMPAIGN (2). The true argument registers the delegate
            // as one-shot in NGUI.
            CurStep = (eTutorialStep)((int)CurStep + 1);
            // Hiding the overlay frees the screen until the next SetGuide call shows it again.
            blockHandler.SetActive(false);
        }, true);
    }

    /// <summary>
    /// Same flow as the UIButton overload, but it hooks OnClickEvents.
    /// </summary>
    public void SetGuide(Btn_NGUIEvent btn, uTutorialBlockTouch.eAnchor eArrowAnchor,
                        uTutorialBlockTouch.eCoordinateType eCoordType = uTutorialBlockTouch.eCoordinateType.CENTER) {
        if (blockHandler == null) {
            blockHandler = GetComponentInChildren<uTutorialBlockTouch>();
        }

        var pos = btn.transform.position;
        var btnBoxCollider = btn.GetComponent<BoxCollider>().size;

         blockHandler.Setup(new uTutorialBlockTouch.RectInfo(pos.x, pos.y, btnBoxCollider.x, btnBoxCollider.y, 
                                                            eArrowAnchor, eCoordType));

        // NGUI Button에 callback 이벤트 등록
        EventDelegate.Add(btn.OnClickEvents, delegate () {
            CurStep = (eTutorialStep)((int)CurStep + 1);
            blockHandler.SetActive(false);
        }, true);
    }


    public void SetGuide(Btn_Active_NGUIEvent btn, uTutorialBlockTouch.eAnchor eArrowAnchor,
                        uTutorialBlockTouch.eCoordinateType eCoordType = uTutorialBlockTouch.eCoordinateType.CENTER) {
        if (blockHandler == null) {
            blockHandler = GetComponentInChildren<uTutorialBlockTouch>();
        }

        var pos = btn.transform.position;
        var btnBoxCollider = btn.GetComponent<BoxCollider>().size;

        blockHandler.Setup(new uTutorialBlockTouch.RectInfo(pos.x, pos.y, btnBoxCollider.x, btnBoxCollider.y, 
                                                            eArrowAnchor, eCoordType));

        // NGUI Button에 callback 이벤트 등록
        EventDelegate.Add(btn.OnClickEvents, delegate () {
            CurStep = (eTutorialStep)((int)CurStep + 1);
            blockHandler.SetActive(false);
        }, true);
    }

    /// <summary>
    /// Components are tried in the order Btn_NGUIEvent, Btn_Active_NGUIEvent, UIButton, and only
    /// the first one found is guided.
    /// </summary>
    public void SetGuide(Transform trBtn, uTutorialBlockTouch.eAnchor eArrowAnchor,
                        uTutorialBlockTouch.eCoordinateType eCoordType = uTutorialBlockTouch.eCoordinateType.CENTER)
    {
        Btn_NGUIEvent btnNgui = trBtn.GetComponent<Btn_NGUIEvent>();
        if (btnNgui != null) {
            SetGuide(btnNgui, eArrowAnchor, eCoordType);
            
        } else {
            Btn_Active_NGUIEvent btnActiveNgui = trBtn.GetComponent<Btn_Active_NGUIEvent>();
            if (btnActiveNgui != null) {
                SetGuide(btnActiveNgui, eArrowAnchor, eCoordType);
                       
            } else {
                UIButton btnNgui3 = trBtn.GetComponent<UIButton>();
                if (btnNgui3 != null) {
                    SetGuide(btnNgui3, eArrowAnchor, eCoordType);
                   
                }
            }
        }

        // tutorial3 - gacha & back gacha시 운전 선택 바뀌었는데 반응 없음.
        if (CurStep == eTutorialStep.CONFIRM_CHANGE_CAR ||
            CurStep == eTutorialStep.BACK_TO_GACHA ||
            CurStep == eTutorialStep.CLOSE_GACHA) {
            // This runs after the overload, and CurStep only moves on click, so it still names the
            // step being guided. CONFIRM_CHANGE_CAR, BACK_TO_GACHA and CLOSE_GACHA get a
            // transparent block.
            SetBlockTransparent(true);
        } else {
            // Every other step resets to non-transparent, so an earlier transparent setting does
            // not carry into the next guide.
            SetBlockTransparent(false);
        }
    }

    /// <summary>
    /// Transparency is set to true after the call whether bBlock is true or false.
    /// </summary>
    public void BlockAllTouch(bool bBlock) {
        if (blockHandler == null) {
            blockHandler = GetComponentInChildren<uTutorialBlockTouch>();
        }
        blockHandler.BlockAllTouch(bBlock);
        SetBlockTransparent(true);
    }

    /// <summary>
    /// Does no lookup of its own and relies on blockHandler already being assigned.
    /// </summary>
    private void SetBlockTransparent(bool bTransparent) {
        blockHandler.SetBlockTransparent(bTransparent);
    }
}
