using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace DataSet
{
    public class GameData
    {
        public int chapter;
        public int route;
        public int chaos;
        public int law;
        public int progress;
        public string storyLog = "";
        // The mission picked on the map, until it is cleared.
        public MissionDataSet missionData;
        public bool tutorial;
        public int gameMode;
        public int difficulty2;
    }

    /// <summary>
    /// One entry of the mission map: display names the scene or battle it leads to.
    /// </summary>
    public class MissionDataSet
    {
        public string ident = "";
        public string display = "";
        public string preScenario = "";
        public string openScenario = "";
        public int category;
        public string situation = "";

        // The mission list of data/missions.json.
        public static List<MissionDataSet> Load()
        {
            return JsonSerializer.Deserialize<List<MissionDataSet>>(File.ReadAllText(UserDataSet.DataPath("missions.json")), UserDataSet.JsonOptions);
        }
    }

    public class ItemData
    {
        public string id = "";
        public string name = "";
        public int flags;
        public bool open;
        public int max;
    }

    public class MapData
    {
        public UIMapState mapstate;
    }

    public enum UIMapState
    {
        first,
    }
}
