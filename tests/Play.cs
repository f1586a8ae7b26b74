/*
 * Sets up the engine's static state for the tests. NewGame resets the static game state and
 * deletes the save folder. Node and Scene build RMDataNode graphs, Run and Branch drive those
 * graphs through a RootManager, and Read adds scenes to the scene log. The remaining members are
 * shortcuts to the save data, notice queue, save node, heroines and units. Because all of this is
 * static, each test calls NewGame before anything else.
 */
using System.Collections.Generic;
using System.IO;
using CoreSystem;
using CoreSystem.AdvSystem;
using CoreSystem.RootManager;
using DataSet;
using ExtraScene;
using Xunit;

// The game's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Plays the engine's part as the example does: a new game, and graphs of nodes run by the
    /// RootManager.
    /// </summary>
    static class Play
    {
        public static void NewGame()
        {
            GameDatas.debugLevel = 0;
            // There are 64 debug switches, all false after a reset.
            GameDatas.debugSwitch = new bool[64];
            GameDatas.isLoaded = false;
            GameDataSaveSet.Instance = new GameDataSaveSet();
            ExtraControl.Extramode = ExtraMode.ALL;
            // Deleting the folder clears slot files from earlier tests; SaveTests rely on the
            // folder being absent after a new game.
            if (Directory.Exists("save"))
            {
                Directory.Delete("save", true);
            }
            UserDataSet.NewGame();
            new RootManager(new List<RMDataNode>());
        }

        public static RMDataNode Node(string name, SCENETYPE sceneType = SCENETYPE.none, string function = "", object[] args = null, string tag = "", string next = null)
        {
            // Group is always "Main". A null args becomes an empty array.
            var node = new RMDataNode { Name = name, Group = "Main", sceneType = sceneType, function = function, tag = tag, args = args ?? new object[0] };
            if (next != null)
            {
                // A node gets a "next" output only when next is given.
                node.next["next"] = next;
            }
            return node;
        }

        public static RMDataNode Scene(string name, string next = null)
        {
            return Node(name, SCENETYPE.AdvName, next: next);
        }

        // Runs a graph of these nodes from the first; returns the names of the nodes reached.
        public static List<string> Run(params RMDataNode[] nodes)
        {
            var ran = new List<string>();
            // The callback returns true for every node and records its name, so the list shows the
            // nodes in the order they were reached.
            new RootManager(new List<RMDataNode>(nodes)).Run(nodes[0].Name, node => { ran.Add(node.Name); return true; });
            return ran;
        }

        // Runs one node that calls function(args); returns the output the runner followed, or null.
        public static string Branch(string function, params object[] args)
        {
            var check = Node("check", function: function, args: args);
            var nodes = new List<RMDataNode> { check };
            // The check node is wired to each of these ten outputs, and each output leads to an
            // empty node with the same name. The name of the node reached after check therefore
            // shows which output the function took.
            foreach (var output in new[] { "next", "next2", "next3", "law", "chaos", "true", "gameover", "isRMode", "SLGMode", "mode_deus" })
            {
                check.next[output] = output;
                nodes.Add(Node(output));
            }
            var ran = new List<string>();
            // The callback returns true only for check. ran[1] is the first node after it, and the
            // result is null when check was the only node run.
            new RootManager(nodes).Run("check", node => { ran.Add(node.Name); return node == check; });
            return ran.Count > 1 ? ran[1] : null;
        }

        public static void Read(params string[] scenes)
        {
            foreach (var scene in scenes)
            {
                // Read("s101_0") logs "S_s101_0;saveTagControl".
                Adv.SetSceneLog("S_" + scene + ";saveTagControl");
            }
        }

        public static UserDataSet Save
        {
            get { return UserDataSet.Save; }
        }

        public static AdvDataControlUser Adv
        {
            get { return GameDataSaveSet.Instance.advDataControlUser; }
        }

        public static InformationCutinQueueDataQueue Notices
        {
            get { return GameDataSaveSet.Instance.userControlDataSet.DialogQueue; }
        }

        public static RMSaveNode SaveNode
        {
            get { return RootManager.Instance.saveNode; }
        }

        public static HeroineData Heroine(string advId)
        {
            return Save.heroineData.Find(x => x.advId == advId);
        }

        public static UnitData Unit(string advId)
        {
            // Maps the advId to a unitId through LDHeroineDataSet, then finds the player unit with
            // that id.
            return Save.unitData.player.Find(x => x.id == LDHeroineDataSet.Instance.Find(m => m.advId == advId).unitId);
        }
    }
}
