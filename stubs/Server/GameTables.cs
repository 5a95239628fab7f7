// Stand-in for the game's servers: the rows of the game tables the ProudNet game server reads (multiplay maps, fill-in AI, LP rewards, the token), read once at start.
using System;
using System.Collections.Generic;
using System.Linq;
using MyData.Data;

namespace Revolt3.Server
{
    public sealed class GameTables
    {
        public sealed class Map { public int TrackID, Lap; }
        public sealed class Ai { public int Id, CarJointID, CarSetting, RC; }
        public sealed class LpReward { public int Rank, LP; public int[] Containers = new int[0], Rates = new int[0]; }

        public readonly List<Map> Maps = new List<Map>();
        public readonly List<Ai> Ais = new List<Ai>();
        public readonly List<string> AiNames = new List<string>();
        public readonly List<string> AiNations = new List<string>();
        public readonly List<LpReward> LpRewards = new List<LpReward>();
        /// <summary>Fill-in profile pictures: ai_profilehud_0 .. MultiImage-1 (global weight 13).</summary>
        public int MultiImage;
        /// <summary>Ranked race tokens (RV3_EnterResourceTable, Token): the most one holds, and one more every TokenRechargeMinutes.</summary>
        public int TokenMax = 5, TokenRechargeMinutes;

        /// <summary>The tables through DataManager (built by PatchFiles.Prepare); a table that can't be read leaves its list empty.</summary>
        public static GameTables Load()
        {
            var t = new GameTables();
            Try(() => t.Maps.AddRange(DataManager.GetRV3_MultiPlayMapTables().OrderBy(r => r.TrackNum).Select(r => new Map { TrackID = r.TrackID, Lap = r.Lab })));
            Try(() => t.Ais.AddRange(DataManager.GetRV3_MultiPlayAITables().Select(r => new Ai { Id = r.ID, CarJointID = r.CarJointTable, CarSetting = r.AICarSetting, RC = r.RC })));
            Try(() => t.AiNames.AddRange(DataManager.GetRV3_MultiPlayAINames().Select(r => r.StringID)));
            Try(() => t.AiNations.AddRange(DataManager.GetRV3_MultiPlayAINations().Select(r => r.NationCode.ToString())));
            Try(() => t.LpRewards.AddRange(DataManager.GetRV3_MultiPlayLPTables().Select(r => new LpReward
            {
                Rank = r.Rank,
                LP = r.RewardLP,
                Containers = new[] { r.ContainerID1, r.ContainerID2, r.ContainerID3, r.ContainerID4, r.ContainerID5 },
                Rates = new[] { r.ContainerID1Rate, r.ContainerID2Rate, r.ContainerID3Rate, r.ContainerID4Rate, r.ContainerID5Rate },
            })));
            Try(() =>
            {
                RV3_GlobalWeightTable_INT row = DataManager.GetRV3_GlobalWeightTable_INT(13);
                if (row != null)
                    t.MultiImage = row.Value;
            });
            Try(() =>
            {
                RV3_EnterResourceTable token = DataManager.GetRV3_EnterResourceTable(eTicketType.Token);
                if (token != null)
                {
                    t.TokenMax = token.ERMaxCount;
                    t.TokenRechargeMinutes = token.ERRechargeTime;
                }
            });
            return t;
        }

        static void Try(Action read)
        {
            try
            {
                read();
            }
            catch (Exception e)
            {
                Console.WriteLine("[game server] a table could not be read: " + e.Message);
            }
        }
    }
}
