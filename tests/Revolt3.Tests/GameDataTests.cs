using System;
using System.IO;
using MyData;
using MyData.Data;
using Revolt3.Server;
using UnityEngine;
using Xunit;

namespace Revolt3.Tests
{
    // The game's tables built from the repo's Resources/ the game's way (PatchFiles.Prepare: DataManager's editor path) and read through DataManager.
    [Collection("Player")]
    public class GameDataTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "rv3gamedata-" + Guid.NewGuid().ToString("N"));
        readonly string oldDbPath = Common.DbFilePath;

        public GameDataTests()
        {
            UnityEngine.Player.Reset();
            PatchFiles.Prepare(Path.Combine(RepoRoot(), "Resources"), dir);
        }

        public void Dispose()
        {
            DataManager.CloseDB();
            Common.DbFilePath = oldDbPath;
            UnityEngine.Player.ResourcesPath = null;
            Directory.Delete(dir, true);
        }

        static string RepoRoot()
        {
            string path = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(path, "Revolt3.slnx")))
            {
                path = Path.GetDirectoryName(path);
            }
            return path;
        }

        [Fact]
        public void BuiltTablesAnswerEveryGetterKind()
        {
            // Single key: the tutorial stage uDownload opens, on a track of the track table.
            RV3_CampaignModeTable stage = DataManager.GetRV3_CampaignModeTable(1);
            Assert.NotNull(DataManager.GetRV3_TrackTable(stage.TrackIDSpeed));

            // The first car a new account gets, with its body and the steps of its parts.
            RV3_CarJointTable joint = DataManager.GetRV3_CarJointTables()[0];
            Assert.NotNull(DataManager.GetRV3_CarBodyTable(joint.BodyID));

            // Double key and its _1_of_2 list.
            RV3_CarOperationStepTable step = DataManager.GetRV3_CarOperationStepTable(joint.OperationStepID, (ePartsPostion)1);
            Assert.NotNull(DataManager.GetRV3_ItemTable(step.MaterialType));
            Assert.Equal(4, DataManager.GetRV3_CarControlStepTable_ID(joint.ControlStepID).Length);   // the parts popup's four slots

            // Triple key: the chapter scenario shown in the lobby, and its talk.
            RV3_ScenarioChapterTable scenario = DataManager.GetRV3_ScenarioChapterTable(1, 1, eScenarioPosition.Lobby);
            Assert.NotNull(scenario);
            Assert.Equal(scenario.ScenarioID, DataManager.GetRV3_ScenarioChapterTable_ChapterID_StageID(1, 1)[0].ScenarioID);
        }

        [Fact]
        public void SetMyLanguageSwitchesTheStrings()
        {
            DataManager.SetMyLanguage(SystemLanguage.English);
            Assert.Equal("Dash", GameManager.GetString(30001));
            Assert.Equal("Please connect to the internet.", Constants.STR.PleaseConnectInternet);

            DataManager.SetMyLanguage(SystemLanguage.Korean);
            Assert.Equal("대시", GameManager.GetString(30001));
            Assert.Equal("인터넷에 연결해 주세요.", Constants.STR.PleaseConnectInternet);
            Assert.Equal((int)SystemLanguage.Korean, PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage));
        }
    }
}
