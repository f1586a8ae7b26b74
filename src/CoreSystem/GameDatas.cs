/*
 * Writes and reads save slots as JSON and holds the debug level and switches that the host sets. A
 * save bundles UserDataSet.Save, the scene log, the runner's RMSaveNode, the current node's name,
 * and any parameters the node event class adds. A load puts each part back into those same shared
 * places and hands the parameters back one by one.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using DataSet;

namespace CoreSystem
{
    /// <summary>
    /// The debug settings, and the save slots: save/&lt;slot&gt;.json under the working directory.
    /// </summary>
    public class GameDatas
    {
        public static GameDatas Instance = new GameDatas();
        public static int debugLevel;
        /// <summary>
        /// Holds indices 0 to 63. Program turns entries on from the scenario's debugSwitch list,
        /// and a test turns on entry 22.
        /// </summary>
        public static bool[] debugSwitch = new bool[64];
        // True from a load until the first node after it has run.
        public static bool isLoaded;

        static string SlotPath(int slot)
        {
            return Path.Combine("save", slot + ".json");
        }

        public void SaveUserDatasCall(int slot, string image)
        {
            // The RootManager must be built first, because only its constructor sets Instance.
            var rootManager = RootManager.RootManager.Instance;
            var file = new SaveFile
            {
                save = UserDataSet.Save,
                sceneLog = GameDataSaveSet.Instance.advDataControlUser.sceneLog,
                saveNode = rootManager.saveNode,
                node = rootManager.GetCurrentNode().Name,
                image = image,
            };
            rootManager.nodeEvent.ParameterSetter(file.parameters);
            Directory.CreateDirectory("save");
            File.WriteAllText(SlotPath(slot), JsonSerializer.Serialize(file, UserDataSet.JsonOptions));
            CDebug.Logx("saved slot {0}: {1}", slot, SlotPath(slot));
        }

        // The run then resumes at the node that was current when the slot was saved.
        public void LoadUserDatasCall(int slot)
        {
            // Needs a RootManager built over the graph first, since the saved node is found by
            // name among its nodes. If no node has that name, currentNode becomes null.
            var file = JsonSerializer.Deserialize<SaveFile>(File.ReadAllText(SlotPath(slot)), UserDataSet.JsonOptions);
            var rootManager = RootManager.RootManager.Instance;
            UserDataSet.Save = file.save;
            GameDataSaveSet.Instance.advDataControlUser.sceneLog = file.sceneLog;
            rootManager.saveNode = file.saveNode;
            rootManager.currentNode = rootManager.nodes.Find(x => x.Name == file.node);
            foreach (var parameter in file.parameters)
            {
                rootManager.nodeEvent.ParameterGetter(parameter.Key, parameter.Value);
            }
            isLoaded = true;
        }
    }

    class SaveFile
    {
        public UserDataSet save;
        public HashSet<string> sceneLog;
        public RootManager.RMSaveNode saveNode;
        public string node;
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string image;
    }
}
