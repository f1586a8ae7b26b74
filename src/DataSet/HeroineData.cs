using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace DataSet
{
    /// <summary>
    /// A heroine in the save. heroineData[i] belongs to master record i.
    /// </summary>
    public class HeroineData
    {
        public string advId = "";
        public int origin;
        public int mother;
        public string unitId = "";
        // The position of her current form in her exchange list.
        public int status;
        public int love;
        public bool lockMode;
        public int lockModeInt;
        public bool joinedAdv;
        public bool scenarioSelectable;
        public string lastScenario = "";
        public string lastSpawnScenario = "";
        public SpawnData spawns = new SpawnData();

        /// <summary>
        /// The master record of her form at that position of her exchange list (0 = base form).
        /// </summary>
        public LDHeroineData SetStatusData(int status)
        {
            var master = LDHeroineDataSet.Instance.Find(x => x.advId == advId);
            return LDHeroineDataSet.Instance[master.exchange[status]];
        }
    }

    public class SpawnData
    {
        public bool chaos;
        public bool open;
    }

    public class HeroineDataList : List<HeroineData>
    {
        public List<HeroineData> GetHeroine(bool locked)
        {
            return FindAll(x => x.lockMode == locked);
        }
    }

    /// <summary>
    /// A master record of data/heroines.json: one form of a character. The forms of one character
    /// share origin (the base form's index); mother is -1 for the base form, else the base's index.
    /// exchange lists the indices of all forms of that origin, base first. Type 4 marks the bonus
    /// characters, who join even while the roster is frozen.
    /// </summary>
    public class LDHeroineData
    {
        public int index;
        public string advId = "";
        public string unitId = "";
        public int origin;
        public int mother;
        public int type;
        public List<int> exchange = new List<int>();
    }

    public class LDHeroineDataSet : List<LDHeroineData>
    {
        public static LDHeroineDataSet Instance = JsonSerializer.Deserialize<LDHeroineDataSet>(File.ReadAllText(UserDataSet.DataPath("heroines.json")), UserDataSet.JsonOptions);
    }
}
