/*
 * Plays the pre-race camera fly-through and fills in the mission panel shown over it. OnOpen
 * writes the mission text according to the game mode and flags. It then readies and restarts the
 * race, switches to the spline camera, and starts BeginCameraScene. BeginCameraScene plays each
 * camera path in turn, with blind fades between paths. When the paths run out, EndCameraScene
 * opens the stage UI and passes on the tutorial flag. Escape calls SkipScene, which cuts the
 * coroutines short and takes the same exit.
 */
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uCameraScene : MainUIBase
    {
        [SerializeField]
        GameObject objMissionInfo_;
        [SerializeField]
        UILabel labTitle_;
        [SerializeField]
        UILabel labMainMission_;
        [SerializeField]
        UILabel labSubMission_;

        /// <summary>
        /// This value survives between opens: a null _value leaves whatever the last open set.
        /// </summary>
        private bool m_IsTutorial = false;

        public override eMainUI GetUIType()
        {
            return eMainUI.MU_CAMERA_SCENE;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            if (_value != null)
            {
                // A non-null _value must be a UICameraSceneValue, or the cast throws.
                m_IsTutorial = ((UICameraSceneValue)_value).isTutorial_;
            }

            // During a tutorial the campaign and limit text is skipped. Control falls to the else
            // branch, where only multiplayer shows the panel.
            if (m_IsTutorial == false && (Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN || Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.LIMIT))
            {
                {
                    objMissionInfo_.SetActive(true);
                    MyData.Data.RV3_CampaignModeTable table = Revolt3.GameManager.Instance.CurrentStageTable;
                    if (Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN)
                    {
                        // Campaign titles format the chapter and stage numbers, while limit mode
                        // uses the group number in place of the chapter.
                        labTitle_.text = string.Format(Revolt3.Constants.STR.Result_CampaignMode, Revolt3.GameManager.Instance.CurrentChapterNum, Revolt3.GameManager.Instance.CurrentStageNum);
                    }
                    else if (Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.LIMIT)
                    {
                        labTitle_.text = string.Format(Revolt3.Constants.STR.Result_LimitMode, Revolt3.GameManager.Instance.CurrentGroupNum, Revolt3.GameManager.Instance.CurrentStageNum);
                    }
                    // A Rank stage passes StageClearBaseValue into the format. Boss shows fixed
                    // text. Any other type leaves the label as it was.
                    if (Revolt3.GameManager.Instance.CurrentStageTable.StageClearBaseType == MyData.Data.eStageClearType.Rank)
                    {
                        labMainMission_.text = "- " + string.Format(Revolt3.Constants.STR.Mission_RankClear, Revolt3.GameManager.Instance.CurrentStageTable.StageClearBaseValue);
                    }
                    else if (table.StageClearBaseType == MyData.Data.eStageClearType.Boss)
                    {
                        labMainMission_.text = "- " + Revolt3.Constants.STR.Mission_BossWin;
                    }
                    // GetMissionType returns null for unlisted sub types, which empties the label.
                    // A second sub mission is appended on a new line, giving "- A\n- B".
                    string subMissionStr = GetMissionType(table.StageClearSubType1);
                    if (subMissionStr != null)
                    {
                        labSubMission_.text = "- " + string.Format(subMissionStr, table.StageClearSubValue1);
                    }
                    else
                    {
                        labSubMission_.text = string.Empty;
                    }
                    subMissionStr = GetMissionType(table.StageClearSubType2);
                    if (subMissionStr != null)
                    {
                        labSubMission_.text += "\n- " + string.Format(subMissionStr, table.StageClearSubValue2);
                    }
                    else
                    {
                        labSubMission_.text += string.Empty;
                    }
                }
            }
            else
            {
                if (Revolt3.GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
                {
                    objMissionInfo_.SetActive(true);
                    labTitle_.text = Revolt3.Constants.STR.Multiplay;
                    labMainMission_.text = "- " + Revolt3.Constants.STR.MultiCameraScene_ClearCondition;
                    labSubMission_.text = "- " + Revolt3.Constants.STR.MultiCameraScene_1st + "\n- " + Revolt3.Constants.STR.MultiCameraScene_2nd + "\n- " + Revolt3.Constants.STR.MultiCameraScene_3rd +
                        "\n- " + Revolt3.Constants.STR.MultiCameraScene_4th;
                }
                else
                {
                    objMissionInfo_.SetActive(false);
                }
            }

            // The race is readied and restarted before the fly-through starts, so the fly-through
            // shows the fresh race setup.
            Revolt3.GameManager.Instance.ReadyRace();

            Revolt3.GameManager.Instance.Restart();

            CameraManager.Instance.ChangeCamera(eCameraType.CT_RACE_SPLINE);
            StartCoroutine(BeginCameraScene());

            // The base result is returned at once, and BeginCameraScene keeps running on its own.
            return base.OnOpen(_value);
        }

        public override void OnKeyEscape()
        {
            SkipScene();
        }

        private IEnumerator BeginCameraScene()
        {
            int iCount = MapManager.Instance.GetCamPathCount();

            // With no camera paths, it waits only until the main UI lock clears and then goes
            // straight to the stage UI.
            if (iCount.Equals(0))
            {
                while (UIManager.Instance.IsMainUILock)
                {
                    yield return null;
                }
                EndCameraScene();
                yield break;
            }

            bool isFade = false;

            int iID = 0;

            // Ids run from 0 to iCount-1, and null shapes are skipped with no fade. After each
            // path the blind is shown, and it is hidden only when the next valid path starts.
            // Example with three ids where id 1 is null: path 0 plays and the blind shows, id 1 is
            // passed over, then path 2 hides the blind and plays. After the last path the screen
            // stays blinded into EndCameraScene.
            while (iCount > iID)
            {
                MegaShapeArc ms = MapManager.Instance.GetCamPathMegaShape(iID);

                if (ms != null)
                {
                    if (isFade == true)
                    {
                        // This fade is not awaited, so the blind lifts while the next path is
                        // already playing.
                        StartCoroutine(uBlind.Instance.Hide_Coroutine(1));

                        isFade = false;
                    }
                    ms.gameObject.SetActive(true);

                    yield return StartCoroutine(CameraManager.Instance.CameraSceneBegin(ms));

                    ms.gameObject.SetActive(false);

                    yield return StartCoroutine(uBlind.Instance.Show_Coroutine(0));
                    
                    isFade = true;
                }

                iID++;

                // Each id, valid or not, costs one frame.
                yield return null;
            }

            EndCameraScene();
        }

        private void EndCameraScene()
        {
            // Turns off the camera path children whether the scene ran to the end or was skipped.
            MapManager.Instance.SetActiveCamPathChild(false);

            UIStageValue stageValue = new UIStageValue();
            stageValue.isTutorial_ = m_IsTutorial;

            UIManager.Instance.OpenMainUI(eMainUI.MU_STAGE, stageValue, true);
        }

        public void SkipScene()
        {
            // This stops every coroutine this component started, including a running
            // CameraSceneBegin and any blind fade. CameraSceneEnd then closes the camera scene.
            StopAllCoroutines();
            CameraManager.Instance.CameraSceneEnd();
            EndCameraScene();
        }

        /// <summary>
        /// Maps a bonus sub type to its format string. Any other type gives null, which callers
        /// treat as no sub mission.
        /// </summary>
        string GetMissionType(MyData.Data.eStageClearSubType _type)
        {
            if (_type == MyData.Data.eStageClearSubType.PerfectRace)
            {
                return Revolt3.Constants.STR.BonusMission_PerfectRace;
            }
            else if (_type == MyData.Data.eStageClearSubType.NearMiss)
            {
                return Revolt3.Constants.STR.BonusMission_NearMiss;
            }
            else if (_type == MyData.Data.eStageClearSubType.NitroMaxUse)
            {
                return Revolt3.Constants.STR.BonusMission_Nitro;
            }
            else if (_type == MyData.Data.eStageClearSubType.Jump)
            {
                return Revolt3.Constants.STR.BonusMission_Jump;
            }
            else
            {
                return null;
            }
        }
    }
}

/// <summary>
/// Passes the tutorial flag into uCameraScene.OnOpen.
/// </summary>
public class UICameraSceneValue : UISystem.UIValueBase
{
    public bool isTutorial_ = false;
}
