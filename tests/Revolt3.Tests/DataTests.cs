using System;
using System.IO;
using MyData;
using MyData.Data;
using Xunit;

namespace Revolt3.Tests
{
    [Collection("Player")]
    public class DataTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "rv3data-" + Guid.NewGuid().ToString("N"));

        public DataTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        SQLiteDB MakeDb(string path, params string[] sqls)
        {
            var db = new SQLiteDB();
            db.Open(path);
            foreach (var sql in sqls)
            {
                var q = new SQLiteQuery(db, sql);
                q.Step();
                q.Release();
            }
            return db;
        }

        [Fact]
        public void DataManagerGettersReadSingleAndDoubleKeyTables()
        {
            string resources = Path.Combine(dir, "Resources");
            void Query(string folder, string table, string sql)
            {
                Directory.CreateDirectory(Path.Combine(resources, "SqliteQuery", folder));
                File.WriteAllText(Path.Combine(resources, "SqliteQuery", folder, table + ".txt"), sql);
            }
            Query("Select", "RV3_NationTable", "SELECT * FROM RV3_NationTable");
            Query("SelectSingleKey", "RV3_NationTable", "SELECT * FROM RV3_NationTable WHERE ID = ?");
            Query("SelectDoubleKey", "RV3_CarControlStepTable", "SELECT * FROM RV3_CarControlStepTable WHERE ID = ? AND PartsPosition = ?");
            Query("SelectSingleKey_1_of_2", "RV3_CarControlStepTable", "SELECT * FROM RV3_CarControlStepTable WHERE ID = ?");
            UnityEngine.Player.ResourcesPath = resources;

            string path = Path.Combine(dir, "SqliteData.db");
            MakeDb(path,
                "CREATE TABLE RV3_NationTable (ID INT, NationName TEXT)",
                "INSERT INTO RV3_NationTable VALUES (0, 'Korea'), (1, 'United Kingdom')",
                "CREATE TABLE RV3_CarControlStepTable (ID INT, PartsPosition INT, Step INT, NextID INT, StepUpCost INT, MaterialType INT, MaterialCost INT, CoinCost INT, StatValue REAL)",
                "INSERT INTO RV3_CarControlStepTable VALUES (10, 0, 1, 11, 100, 5, 20, 50, 0.5), (11, 0, 2, 0, 200, 6, 30, 80, 1.5)").Close();
            Common.DbFilePath = path;
            DataManager.CloseDB();
            try
            {
                Assert.Equal(2, DataManager.GetRV3_NationTables().Length);
                Assert.Equal("United Kingdom", DataManager.GetRV3_NationTable(eNationType.GBR).NationName);

                RV3_CarControlStepTable step = DataManager.GetRV3_CarControlStepTable(11, ePartsPostion.JumpParts);
                Assert.Equal(6, step.MaterialType);
                Assert.Equal(30, step.MaterialCost);
                Assert.Equal(1.5f, step.StatValue);
                Assert.Single(DataManager.GetRV3_CarControlStepTable_ID(10));
                Assert.Null(DataManager.GetRV3_CarControlStepTable(12, ePartsPostion.JumpParts));
            }
            finally
            {
                DataManager.CloseDB();
            }
        }
    }
}
