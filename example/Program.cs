// Plays the Unity engine's part, which cannot run here. It reads a scenario file: the scenario
// graph, plus what the inspector, the title menu, the gallery and the player's click on the map
// would give. It starts a new game or loads a slot, runs the graph and prints each node, the
// cut-in notices, and at the end the missions that the map offers.
//   dotnet run --project Game.csproj -- <scenario.json>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using CoreSystem;
using CoreSystem.Conditions;
using CoreSystem.RootManager;
using DataSet;
using ExtraScene;

namespace Example
{
    class Scenario
    {
        public int? load;
        public string extramode;
        public int debugLevel;
        public int[] debugSwitch = new int[0];
        public string mission;
        public string start;
        public List<RMDataNode> nodes;
    }

    static class Program
    {
        static int Main(string[] args)
        {
            var scenario = JsonSerializer.Deserialize<Scenario>(File.ReadAllText(args[0]), UserDataSet.JsonOptions);
            GameDatas.debugLevel = scenario.debugLevel;
            foreach (var index in scenario.debugSwitch)
            {
                GameDatas.debugSwitch[index] = true;
            }

            var rootManager = new RootManager(scenario.nodes);
            var start = scenario.start ?? scenario.nodes[0].Name;
            if (scenario.load != null)
            {
                GameDatas.Instance.LoadUserDatasCall(scenario.load.Value);
                start = rootManager.GetCurrentNode().Name;
                Console.WriteLine("[load] slot " + scenario.load + ", resuming at " + start);
            }
            else
            {
                UserDataSet.NewGame();
            }
            if (scenario.extramode != null)
            {
                // The gallery replays the scenes.
                GameDataSaveSet.Instance.advDataControlUser.RecollectionMode = true;
                ExtraControl.Extramode = Enum.Parse<ExtraMode>(scenario.extramode);
            }

            var missions = MissionDataSet.Load();
            var conditions = new MissionConditions();
            rootManager.Run(start, node =>
            {
                Console.WriteLine("[node] " + node.Name);
                ShowNotices();
                if (!rootManager.nodeEvent.IsTags(node.tag, "startJump;"))
                {
                    return true;
                }
                // The map: the player clicks the mission, if the map offers it.
                var picked = missions.Find(x => x.ident == scenario.mission);
                if (picked == null || !conditions.GetConditions(picked))
                {
                    Console.WriteLine("[map] mission not offered: " + scenario.mission);
                    return false;
                }
                UserDataSet.Save.gameData.missionData = picked;
                Console.WriteLine("[map] mission picked: " + picked.ident);
                return true;
            });
            ShowNotices();

            var game = UserDataSet.Save.gameData;
            Console.WriteLine("[save] chapter " + game.chapter + ", route " + game.route + ", progress " + game.progress
                + ", story log " + game.storyLog + ", mission " + (game.missionData?.ident ?? "none"));
            Console.WriteLine("[map] missions offered: " + string.Join(" ", missions.Where(conditions.GetConditions).Select(x => x.ident)));
            return 0;
        }

        // Shows the cut-in notices queued so far, and empties the queue.
        static void ShowNotices()
        {
            var queue = GameDataSaveSet.Instance.userControlDataSet.DialogQueue;
            foreach (var notice in queue)
            {
                Console.WriteLine("[notice " + notice.type + "] " + notice.info);
            }
            queue.Clear();
        }
    }
}
