using System;
using System.IO;
using System.Linq;
using Boomlagoon.JSON;
using MyData;
using MyData.Data;
using Revolt3.Car;
using Xunit;

namespace Revolt3.Tests
{
    // A car's stats as CarTableData derives them from its tables: body base, installed parts of each
    // part kind's step, the last step and upgrade for the maximum; and the car kept as JSON.
    [Collection("Player")]
    public class CarTableDataTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "rv3car-" + Guid.NewGuid().ToString("N"));

        public CarTableDataTests()
        {
            string resources = Path.Combine(dir, "Resources");
            void Query(string folder, string table, string where)
            {
                Directory.CreateDirectory(Path.Combine(resources, "SqliteQuery", folder));
                File.WriteAllText(Path.Combine(resources, "SqliteQuery", folder, table + ".txt"), "SELECT * FROM " + table + " WHERE " + where);
            }
            foreach (string t in new[] { "RV3_CarJointTable", "RV3_CarBodyTable", "RV3_CarDecalGroupTable", "RV3_CarUpgradeTable" })
                Query("SelectSingleKey", t, "ID = ?");
            foreach (string t in new[] { "RV3_CarOperationStepTable", "RV3_CarControlStepTable", "RV3_CarTireStepTable" })
                Query("SelectSingleKey_1_of_2", t, "ID = ?");
            UnityEngine.Player.ResourcesPath = resources;

            string path = Path.Combine(dir, "SqliteData.db");
            var db = new SQLiteDB();
            db.Open(path);
            void Sql(string sql) { var q = new SQLiteQuery(db, sql); q.Step(); q.Release(); }
            foreach (Type t in new[] { typeof(RV3_CarJointTable), typeof(RV3_CarBodyTable), typeof(RV3_CarDecalGroupTable), typeof(RV3_CarUpgradeTable),
                                       typeof(RV3_CarOperationStepTable), typeof(RV3_CarControlStepTable), typeof(RV3_CarTireStepTable) })
            {
                string cols = string.Join(", ", t.GetProperties().Where(p => p.DeclaringType == t).Select(p =>
                    p.Name + (p.PropertyType == typeof(string) ? " TEXT DEFAULT ''" : p.PropertyType == typeof(float) ? " REAL DEFAULT 0" : " INT DEFAULT 0")));
                Sql("CREATE TABLE " + t.Name + " (" + cols + ")");
            }
            Sql("INSERT INTO RV3_CarJointTable (ID, BodyID, OperationStepID, ControlStepID, TireStepID, UpgradeLV) VALUES (1, 5, 100, 200, 300, 1)");
            Sql("INSERT INTO RV3_CarBodyTable (ID, DecalGroup, TopSpeed, Acceleration, Handling, Nitro) VALUES (5, 7, 100, 1, 1, 10)");
            Sql("INSERT INTO RV3_CarDecalGroupTable (ID, Prefab) VALUES (7, 'Body_Buggy')");
            Sql("INSERT INTO RV3_CarUpgradeTable (ID, UpgradeLV, NextLv) VALUES (1, 0, 2), (2, 2, 0)");
            Sql("INSERT INTO RV3_CarOperationStepTable (ID, PartsPosition, Step, NextID, StatValue) VALUES (100, 1, 1, 101, 2), (100, 2, 1, 101, 2), (101, 1, 2, 0, 3), (101, 2, 2, 0, 3)");
            Sql("INSERT INTO RV3_CarControlStepTable (ID, PartsPosition, Step, NextID, StatValue) VALUES (200, 1, 1, 0, 0.5)");
            Sql("INSERT INTO RV3_CarTireStepTable (ID, PartsPosition, Step, NextID, StatValue) VALUES (300, 1, 1, 0, 0.25)");
            db.Close();
            Common.DbFilePath = path;
            DataManager.CloseDB();

            Constants.GlobalWeight_REAL.TopSpeedMin_ = 0f;
            Constants.GlobalWeight_REAL.AccelerationMin_ = 0f;
            Constants.GlobalWeight_REAL.HandlingMin_ = 0f;
            Constants.GlobalWeight_REAL.NitroMin_ = 0f;
            Constants.GlobalWeight_REAL.TopSpeedMax_ = 200f;
            Constants.GlobalWeight_REAL.AccelerationMax_ = 2f;
            Constants.GlobalWeight_REAL.HandlingMax_ = 2f;
            Constants.GlobalWeight_REAL.NitroMax_ = 20f;
        }

        public void Dispose()
        {
            DataManager.CloseDB();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StatsComeFromBodyStepsInstalledPartsAndUpgrade()
        {
            var car = new CarTableData(DataManager.GetRV3_CarJointTable(1));
            Assert.Equal(5, car.BodyTable.ID);
            Assert.Equal("Body_Buggy", car.DecalGroupTable.Prefab);
            Assert.Equal(1, car.OperationStepData.Step);
            Assert.Equal(2, car.OperationStepData.NextStep);

            UIState bare = car.MajorStatWithReinforce;
            Assert.Equal(100f, bare.UITopSpeed);
            Assert.Equal(1f, bare.UIAccelerator);
            Assert.Equal(200f, bare.TotalScore, 3);          // 50 + 50 + 50 + 50 of each stat's range

            car.operationStep[0] = 1;                          // one operation part installed
            car.tireStep[0] = 1;
            UIState now = car.MajorStatWithReinforce;
            Assert.Equal(102f, now.UITopSpeed);
            Assert.Equal(1.25f, now.UIAccelerator);
            Assert.True(now.TotalScore > bare.TotalScore);

            // The last step (level 2) with all its parts, the step before counted like it, and the last upgrade (+2 levels = +10 %).
            UIState max = car.GetMaxStat();
            Assert.Equal((100f + 6f + 6f) * 1.1f, max.UITopSpeed, 3);
        }

        [Fact]
        public void CarIsKeptAsJsonAndReadBack()
        {
            var car = new CarTableData(DataManager.GetRV3_CarJointTable(1));
            car.OperationLV = 101;
            car.controlStep[0] = 1;
            car.paintInfo[1][2] = 0x7f112233;
            car.useQty = 12;

            JSONObject json = JSONObject.Parse(car.ToJsonObject().ToString());
            var back = new CarTableData(json);

            Assert.Equal(1, back.CarJointID);
            Assert.Equal(101, back.OperationLV);
            Assert.Equal(2, back.OperationStepData.Step);
            Assert.Equal(1, back.controlStep[0]);
            Assert.Equal(0x7f112233, back.paintInfo[1][2]);
            Assert.Equal(12, back.useQty);
            Assert.Equal(car.MajorStatWithReinforce.TotalScore, back.MajorStatWithReinforce.TotalScore, 3);
        }
    }
}
