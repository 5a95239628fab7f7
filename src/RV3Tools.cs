/*
 * Static helpers shared across the game: choosing three distinct random trial-car indexes,
 * starting asset loads through BundleMgr on GameManager's coroutine runner, fetching the
 * more-games list, looking up reward, trial-race and shop tables from DataManager, testing whether
 * the current main UI is a lobby-type screen, shuffling a list, and showing the waiting indicator
 * with an optional network time-out. The cached trial-car index array is the class's only state,
 * built on first read and reused afterwards.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;
using MyData.Data;
using UnityEngine;
using AssetBundles;
using Revolt3;
using static Revolt3.Constants;
using Revolt3.UI.Ranking;
using UISystem;

//  어딘가에 해줘야하는 작업을 메소드별로 코딩한다
public class RV3Tools
{
    /// <summary>
    /// Null until RandomTrialCarIndex is first read; after that the same three indexes are returned
    /// for the rest of the session.
    /// </summary>
    static int[] mRandomTrialCarIdx = null;
    public static int[] RandomTrialCarIndex
    {
        get
        {
            if (null == mRandomTrialCarIdx)
            {
                mRandomTrialCarIdx = new int[3];
                // Reseeds Unity's global generator, which also affects every later
                // UnityEngine.Random call elsewhere.
                UnityEngine.Random.seed = DateTime.Now.Millisecond;
                // Range(int, int) excludes its upper bound, so adding 1 makes the first draw cover
                // 1 through the table count.
                int maxCnt = DataManager.GetRV3_TrialRaceTables().Length + 1;
                mRandomTrialCarIdx[0] = UnityEngine.Random.Range(1, maxCnt);

                // The second value is drawn from one fewer choices and shifted past the first so
                // they never match; with 5 tables and a first value of 3, draws 1–4 become 1, 2, 4
                // or 5.
                mRandomTrialCarIdx[1] = UnityEngine.Random.Range(1, maxCnt - 1);
                if (mRandomTrialCarIdx[1] >= mRandomTrialCarIdx[0])
                    ++mRandomTrialCarIdx[1];

                // The third value is drawn from two fewer choices and shifted past both earlier
                // values; with first 3 and second 1, draws 1, 2 and 3 become 2, 4 and 5.
                mRandomTrialCarIdx[2] = UnityEngine.Random.Range(1, maxCnt - 2);
                if (mRandomTrialCarIdx[2] >= mRandomTrialCarIdx[0])
                {
                    // 0번 1번 사이에 삽입
                    ++mRandomTrialCarIdx[2];
                    if (mRandomTrialCarIdx[2] >= mRandomTrialCarIdx[1])
                        mRandomTrialCarIdx[2] += 1;
                }
                else if (mRandomTrialCarIdx[2] >= mRandomTrialCarIdx[1])
                {
                    // 1번 다음에 ...
                    ++mRandomTrialCarIdx[2];
                    if (mRandomTrialCarIdx[2] >= mRandomTrialCarIdx[0])
                        mRandomTrialCarIdx[2] += 1;
                }
            }

            return mRandomTrialCarIdx;
        }
    }

    /// <summary>
    /// 리소스 로딩
    /// </summary>
    public static UnityEngine.Object LoadAssetAsync(string _path,
        DelegateObject onLoaded, Type _type)
    {
        // bundle & bytes are same
        GameManager.Instance.StartCoroutine(
            BundleMgr.Ins.LoadAssetAsync(_path, onLoaded, _type)
        );

        // Always returns null; the loaded asset reaches the caller only through onLoaded once the
        // coroutine finishes.
        return null;
    }

    public static UnityEngine.Object LoadAssetAsync(string assetBundleName, string assetName,
        DelegateObject onLoaded, Type _type)
    {
        GameManager.Instance.StartCoroutine(
         BundleMgr.Ins.LoadAssetAsync(assetBundleName, assetName, onLoaded, _type)
     );

        return null;
    }

    // 다른 게임 리스트 
    public static void ReqMoreGamesInfo(DelegateDefault onOK, DelegateDefault onFail = null)
    {
        NetworkManager.Instance.RequestMoreGameInfo((NetworkManager.HttpResult _err, JSONObject _json) =>
        {
            if (_err == NetworkManager.HttpResult.OK)
            {
                // User data is filled before onOK runs, so the callback already sees the new
                // more-games list.
                GameManager.Instance.UserData.FromJsonObjectMoreGames(_json);
                if (onOK != null)
                    onOK();
            }
            else
            {
                Debug.LogError(_err);
                if (onFail != null)
                    onFail();
            }
        });
    }

    // 레이스 승패 포인트
    public static int WGPPointPerRace()
    {
        // Reads the points from the integer global-weight table, so the value follows the table
        // data rather than the code.
        return DataManager.GetRV3_GlobalWeightTable_INT(15).Value;
    }

    // 순위별 W.G.P 지급
    public static RV3_WGPRewardTable GetRV3_WGPReward(eTAB_TYPE _carType, int _rank)
    {
        // Tab types other than the D, C and B classes leave None, so only reward rows whose
        // RankType is None can match.
        eCarRankType carRank = eCarRankType.None;
        switch (_carType)
        {
            case eTAB_TYPE.D_CLASS: carRank = eCarRankType.D; break;
            case eTAB_TYPE.C_CLASS: carRank = eCarRankType.C; break;
            case eTAB_TYPE.B_CLASS: carRank = eCarRankType.B; break;
        }

        RV3_WGPRewardTable[] wgpTables = DataManager.GetRV3_WGPRewardTables();
        for (int i = 0; i < wgpTables.Length; ++i)
        {
            if (wgpTables[i].RankType != carRank)
                continue;

            // Both bounds are inclusive and the first matching row wins; for example, rank 3
            // matches a row spanning 1–3, and a rank in no row gives null.
            if (_rank >= wgpTables[i].RankStart && _rank <= wgpTables[i].RankEnd)
                return wgpTables[i];
        }
        return null;
    }

    public static bool IsInLobby()
    {
        eMainUI mainUI = UIManager.Instance.GetCurMainUIType();
        return
            mainUI == eMainUI.MU_LOBBY ||
            mainUI == eMainUI.MU_UPGRADE ||
            mainUI == eMainUI.MU_CUSTOMIZE ||
            mainUI == eMainUI.MU_SHOWROOM ||
            mainUI == eMainUI.MU_SHOWROOM_TRIAL;

    }

    /// <summary>
    /// 리스트 안을 무작위로 셔플한다.
    /// </summary>
    public static List<int> Shuffle(List<int> _src)
    {
        List<int> dst = new List<int>();
        // Consumes the caller's list: _src is empty on return and the shuffled items are in the
        // new list.
        while (_src.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, _src.Count);
            dst.Add(_src[randomIndex]);
            _src.RemoveAt(randomIndex);
        }
        return dst;
    }

    /// <summary>
    /// 시승 차량을 출력 순서에 따라 가져온다
    /// </summary>
    public static RV3_TrialRaceTable GetTrialCarOrderOf(int order = 1 /* 1~3 */)
    {
        RV3_TrialRaceTable[] trialrace = DataManager.GetRV3_TrialRaceTables();
        for (int i = 0; i < trialrace.Length; ++i)
        {
            // CarEnable doubles as the display order, so the first row whose value equals order is
            // returned.
            if (trialrace[i].CarEnable == order)
                return trialrace[i];
        }
        return null;
    }

    public static RV3_ShopGoodsTable GetShopGoodsTable_TrialCar(int trialCarJointID)
    {
        RV3_TrialRaceTable[] trialrace = DataManager.GetRV3_TrialRaceTables();
        for (int i = 0; i < trialrace.Length; ++i)
        {
            // A two-step lookup: find the trial row for the car's joint ID, then the shop row with
            // that row's ShopGoodsID; if none matches, scanning moves on to later trial rows.
            if (trialrace[i].CarJointID1 == trialCarJointID)
            {
                RV3_ShopGoodsTable[] goodsTbls = DataManager.GetRV3_ShopGoodsTables();
                for (int j = 0; j < goodsTbls.Length; ++j)
                {
                    if (goodsTbls[j].ID == trialrace[i].ShopGoodsID)
                        return goodsTbls[j];
                }
            }
        }

        return null;
    }

    public static void ShowLoading(bool bShow, object _obj, bool bCheckTimeOut = false,
        float fWaitTime = 5.0f, DelegateDefault onTimeOut = null)
    {
        uWaiting.Show(bShow, _obj);
        if (bShow)
        {
            // A time-out check starts only when one is asked for and the wait is positive, while
            // hiding always stops any running check.
            if (bCheckTimeOut && fWaitTime > 0f)
                NetworkManager.Instance.BeginCheckTimeOut(true, _obj, onTimeOut, fWaitTime);
        }
        else
        {
            NetworkManager.Instance.StopCheckTimeOut();
        }
    }

}
