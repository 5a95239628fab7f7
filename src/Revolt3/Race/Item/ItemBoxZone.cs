/*
 * Trackside zone that shows an item box, an event box or a booster object, and picks a rank-based
 * item probability table. For race item zones, Start loads up to six probability rows beginning at
 * tableType and reads booster values from booster table 201; booster-only zones start in the
 * booster state. Leaving the item box state on a race item zone starts a timer that restores the
 * box. While the zone is enabled, a coroutine maps its position to a course rate once. Every 0.1
 * seconds it hides all objects when the local player is outside a window around that rate.
 * SetState serves both paths and keeps CurrentState through hiding.
 */
using Revolt3.Race.Item;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.Race.Item
{
public class ItemBoxZone : MonoBehaviour
{
    public enum eTYPE
    {
        RaceItem,
        RewardBox,
        BoosterOnly,
        /// <summary>
        /// ItemBox is an alias with the same value as RaceItem, so switches on RaceItem also match
        /// it.
        /// </summary>
        ItemBox = RaceItem,
    }

    public enum State
    {
        ItemBox,
        BoosterZone,
    }

    /// <summary>
    /// Seconds a race item zone waits before showing its box again.
    /// </summary>
    [SerializeField] private float createItemBoxTime = 5f;
    /// <summary>
    /// First probability table id; rows tableType through tableType plus five are tried.
    /// </summary>
    [SerializeField] private int tableType = 2000;
    [NonSerialized]
    public State CurrentState;

    /// <summary>
    /// Set once the visibility loop starts, cleared on disable so the loop exits at its next check.
    /// </summary>
    private bool m_isRunCoroutine = false;
    public eTYPE Type_;

    private Transform m_Tr;
    public int ItemPos = 0;
    [SerializeField] GameObject itemBox;
    [SerializeField] GameObject eventBox;
    [SerializeField] GameObject itemBooster;
    /// <summary>
    /// Caches whether the zone's course rate has been found and what it is.
    /// </summary>
    ITEMINFO m_Info = new ITEMINFO();
    /// <summary>
    /// Defaults that race item zones overwrite from booster table 201 when that row exists.
    /// </summary>
    public float BoosterDurationTime_ = 1.0f;
    public float BoosterDecelationTime_ = 0.5f;
    public float BoosterTorqueRate_ = 1.25f;

    /// <summary>
    /// Probability rows in load order; GetTable returns the first whose rank rate covers the
    /// player's rank.
    /// </summary>
    List<MyData.Data.RV3_ItemProbTable> List = new List<MyData.Data.RV3_ItemProbTable>();

    void Awake()
    {
        m_Tr = transform;
    }

    void Start()
    {
        m_Info.Init();
        State nextState = State.ItemBox;

        switch (Type_)
        {
            case eTYPE.RaceItem:
                // 一時的に
                if (tableType.Equals(1))
                {
                    // A table type of 1 is remapped to 2000 before any rows are loaded.
                    tableType = 2000;
                }
                List.Clear();
                // Loading stops at the first missing id, for example with 2000 and 2001 present
                // and 2002 missing only two rows load, even if 2003 exists.
                for (int i = 0; i < 6; i++)
                {
                    MyData.Data.RV3_ItemProbTable typ = MyData.Data.DataManager.GetRV3_ItemProbTable(tableType + i);

                    if (typ != null)
                    {
                        List.Add(typ);
                    }
                    else
                    {
                        break;
                    }
                }
                MyData.Data.RV3_BoosterTable boostTable = MyData.Data.DataManager.GetRV3_BoosterTable(201);
                if (boostTable != null)
                {
                    BoosterDurationTime_ = boostTable.Duration;
                    BoosterDecelationTime_ = boostTable.DecelationTime;
                    BoosterTorqueRate_ = boostTable.SpeedRate;
                }
                break;

            case eTYPE.BoosterOnly:
                nextState = State.BoosterZone;
                break;

            default:
                break;
        }
        // Goes through ChangeState so a race item zone that does not start in the item box state
        // would schedule its restore.
        ChangeState(nextState);
    }

    private void OnEnable()
    {
        // Clearing the cached rate makes each enable map the zone's position again.
        m_Info.Init();
        StartCoroutine(CorItemVisible());
    }

    private void OnDisable()
    {
        // Clearing the flag ends the visibility loop on its next pass.
        m_isRunCoroutine = false;
        StopCoroutine(CorItemVisible());
    }

    public void Reset()
    {
        // Restores the starting state through SetState directly, so no restore timer is scheduled.
        State ChangeState = State.ItemBox;

        switch (Type_)
        {
            case eTYPE.RaceItem:
                StopCoroutine(CorResetItemBox());
                break;

            case eTYPE.BoosterOnly:
                ChangeState = State.BoosterZone;
                break;

            default:
                break;
        }
        SetState(ChangeState);
    }


    public void ChangeState(State newState)
    {
        // The state is applied first, then race item zones that are not showing the box get the
        // restore timer; other zone types only change state.
        SetState(newState);
        
        switch (Type_)
        {
            case eTYPE.RaceItem:
                // アイテム発生状態でなかったらアイテムを復活するルーチンを呼び出す
                if (newState.Equals(State.ItemBox) == false)
                {
                    StartCoroutine(CorResetItemBox());
                }
                break;
        }
    }

    // 状態設定
    private void SetState(State newState, bool isForceHide = false)
    {
        // The state is stored even when force-hidden, so the next visibility pass can show the
        // right object again.
        CurrentState = newState;

        // 状態強制隠蔽設定
        if (isForceHide)
        {
            if (itemBox != null) itemBox.SetActive(false);
            if (eventBox != null) eventBox.SetActive(false);
            if (itemBooster != null) itemBooster.SetActive(false);
            return;
        }

        // The box shows only in the ItemBox state; the booster is shown in the opposite case.
        bool isShow = newState.Equals(State.ItemBox);

        // イベントボックス再生フラグがたっている場合はイベントボックスを再生する
        if (GameManager.Instance.IsEventFlag)
        {
            // With the event flag set the event box takes the item box's place, and if no event
            // box is assigned the item box shows instead.
            if (itemBox != null) itemBox.SetActive(false);
            if (eventBox != null) eventBox.SetActive(isShow);
            else itemBox.SetActive(isShow);
        }
        else
        {
            if (itemBox != null) itemBox.SetActive(isShow);
            if (eventBox != null) eventBox.SetActive(false);
            else itemBox.SetActive(isShow);
        }
        // In BoosterZone, for example, the boxes are hidden and the booster is shown.
        if (itemBooster != null) itemBooster.SetActive(!isShow);

    }

    // アイテムボックスリセットのコルーチン
    IEnumerator CorResetItemBox()
    {
        // アイテム復活待ち
        yield return new WaitForSeconds(createItemBoxTime);
        // Goes through ChangeState, which schedules nothing because the new state is ItemBox.
        ChangeState(State.ItemBox);
    }

    IEnumerator CorItemVisible()
    {
        // Without a MapManager the loop never starts, so the zone is never force-hidden.
        if (MapManager.Instance == null) yield break;
        // Window width used until the course rate is found, then replaced by the map's culling
        // rate.
        float fLimitRate = 0.1f;
        // コルーチン起動成功
        m_isRunCoroutine = true;
        while (true)
        {
            // アイテム初期化が未取得なら確認
            if (m_Info.isInit == false)
            {
                float fRate = 0f;
                Vector3 vPos = m_Tr.position;
                // Mapping is retried every pass until it succeeds, and the zone stays visible
                // meanwhile.
                if (MapManager.Instance.PosToCursorRate(ref vPos, ref fRate))
                {
                    m_Info.isInit = true;
                    m_Info.fRate = fRate;
                    fLimitRate = MapManager.Instance.CullingRateOfItemModel;
                }
            }

            // コルーチン中止
            if (m_isRunCoroutine == false) break;

            bool isForceHide = false;
            // ビュー中心と距離計算
            if (m_Info.isInit)
            {
                // Offsets are minus half and plus the full limit around the zone's rate, for
                // example a limit of 0.1 gives -0.05 and +0.1.
                if (CarManager.Instance.IsValidDistAtLocalPlayer(m_Info.fRate, -fLimitRate / 2f, +fLimitRate) == false)
                {
                    isForceHide = true;
                }
            }
            // Reapplying the stored state every pass both hides and unhides, with no separate show
            // step.
            SetState(CurrentState, isForceHide);
            // 次チェックまでスリープ
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Empty list gives null and rank 1 always gets the first row. Other ranks become a fraction of
    /// MaxPlayer: rank 3 of 8 is 0.375, and the first row whose CurrentRankRate is at least 0.375
    /// wins. If none qualifies, the last row is used.
    /// </summary>
    public MyData.Data.RV3_ItemProbTable GetTable(int v_Rank)
    {
        if (List.Count == 0)
        {
            return null;
        }
        if (v_Rank == 1)
        {
            return List[0];
        }

        // Held as float so the division below is not integer division, which would make most ranks
        // zero.
        float AllCars = GameManager.Instance.RaceManager.MaxPlayer;
        float Rank = v_Rank / AllCars;

        for (int i = 0; i < List.Count; i++)
        {
            if (Rank <= List[i].CurrentRankRate)
            {
                return List[i];
            }
        }

        return List[List.Count - 1];
    }

    /// <summary>
    /// Per-zone cache of the zone's course rate and whether it has been found; Init clears both.
    /// </summary>
    public struct ITEMINFO
    {
        public bool isInit;
        public float fRate;
        public void Init()
        {
            isInit = false;
            fRate = 0f;
        }
    }
}
}
