using System;
using System.IO;
using Boomlagoon.JSON;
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
        public void TableRowIsReadThroughSQLiteQuery()
        {
            var db = MakeDb(Path.Combine(dir, "a.db"),
                "CREATE TABLE RV3_NationTable (ID INT, NationName TEXT)",
                "INSERT INTO RV3_NationTable VALUES (1, 'United Kingdom')");
            var q = new SQLiteQuery(db, "SELECT * FROM RV3_NationTable");
            Assert.True(q.Step());
            var row = (RV3_NationTable)RV3_NationTable.GetInstance();
            row.SetData(q);
            Assert.Equal(eNationType.GBR, row.ID);
            Assert.Equal("United Kingdom", row.NationName);
            Assert.Equal(typeof(eNationType), row.GetKey1Type());
            Assert.False(q.Step());
            q.Release();

            // SQLiteKit's rules: a column of another storage class or an unknown name is an error.
            q = new SQLiteQuery(db, "SELECT NationName AS ID, ID AS NationName FROM RV3_NationTable");
            Assert.True(q.Step());
            Assert.ThrowsAny<Exception>(() => RV3_NationTable.GetInstance().SetData(q));
            Assert.ThrowsAny<Exception>(() => q.GetInteger("Missing"));
            q.Release();
            db.Close();
        }

        [Fact]
        public void ServerReplyIsParsedAsNetworkManagerReadsIt()
        {
            string reply = "{\"result\":0, \"account\":{\"pid\":\"facebook\",\"nickname\":\"Tom \\\"T\\\"\",\"country\":\"GBR\"},"
                + "\"container\":[{\"containerLevel\":2,\"quantity\":3,\"openReqtime\":3600.5},{\"containerLevel\":4,\"quantity\":0,\"openReqtime\":0}],"
                + "\"vip\":true, \"none\":null}";
            JSONObject json = JSONObject.Parse(reply);
            Assert.NotNull(json);
            Assert.Equal(0, (int)json.GetNumber("result"));
            JSONObject account = json.GetObject("account");
            Assert.Equal("facebook", account.GetString("pid"));
            Assert.Equal("Tom \\\"T\\\"", account.GetString("nickname"));
            JSONArray array = json.GetArray("container");
            Assert.Equal(2, array.Length);
            Assert.Equal(3, (int)array[0].Obj.GetNumber("quantity"));
            Assert.Equal(3600.5, array[0].Obj.GetNumber("openReqtime"));
            Assert.Equal(4, (int)array[1].Obj.GetNumber("containerLevel"));
            Assert.True(json.GetBoolean("vip"));
            Assert.True(json.ContainsKey("none"));

            // Missing keys answer as the original does.
            Assert.True(double.IsNaN(json.GetNumber("missing")));
            Assert.Equal("", json.GetString("missing"));
            Assert.Null(json.GetObject("missing"));
            Assert.Null(json.GetArray("missing"));

            // Requests are written back in insertion order.
            var body = new JSONObject();
            body.Add("uid", 7);
            body.Add("name", "a");
            var list = new JSONArray();
            list.Add(new JSONValue(1.5));
            list.Add(account);
            body.Add("list", list);
            Assert.Equal("{\"uid\":7,\"name\":\"a\",\"list\":[1.5,{\"pid\":\"facebook\",\"nickname\":\"Tom \\\"T\\\"\",\"country\":\"GBR\"}]}", body.ToString());
            Assert.Equal(body.ToString(), JSONObject.Parse(body.ToString()).ToString());

            Assert.Null(JSONObject.Parse("{\"a\":1"));
            Assert.Null(JSONObject.Parse("[1,2]"));
            Assert.Equal(2, JSONArray.Parse("[1,{\"b\":[]}]").Length);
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
