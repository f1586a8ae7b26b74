using System.Collections.Generic;
using CoreSystem;
using CoreSystem.RootManager;
using DataSet;
using ExtraScene;
using Xunit;

// The game's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// A new game with a scenario graph of the given nodes, as the example starts it.
    /// </summary>
    static class Play
    {
        public static RootManager NewGame(params RMDataNode[] nodes)
        {
            GameDatas.debugLevel = 0;
            GameDatas.debugSwitch = new bool[64];
            GameDatas.isLoaded = false;
            GameDataSaveSet.Instance = new GameDataSaveSet();
            ExtraControl.Extramode = ExtraMode.ALL;
            UserDataSet.NewGame();
            return new RootManager(new List<RMDataNode>(nodes));
        }

        public static RMDataNode Node(string name, SCENETYPE sceneType = SCENETYPE.none, string function = "", object[] args = null, string tag = "", string next = null)
        {
            var node = new RMDataNode { Name = name, Group = "Main", sceneType = sceneType, function = function, tag = tag, args = args ?? new object[0] };
            if (next != null)
            {
                node.next["next"] = next;
            }
            return node;
        }

        // Runs from the first node; returns the names of the nodes that ran.
        public static List<string> Run(RootManager rootManager)
        {
            var ran = new List<string>();
            rootManager.Run(rootManager.nodes[0].Name, node => { ran.Add(node.Name); return true; });
            return ran;
        }

        public static void Read(params string[] scenes)
        {
            foreach (var scene in scenes)
            {
                GameDataSaveSet.Instance.advDataControlUser.SetSceneLog("S_" + scene + ";saveTagControl");
            }
        }

        public static UserDataSet Save
        {
            get { return UserDataSet.Save; }
        }
    }
}
