using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace DataSet
{
    /// <summary>
    /// A unit of the player's army, one per master record. release: -1 never released, 0 or 1 on
    /// the roster, 2 removed. division: the index of its division, NONINDEX when in none.
    /// </summary>
    public class UnitData
    {
        public string id = "";
        public UnitMasterData unitDatas = new UnitMasterData();
        public string unique = "";
        public int index;
        public int release = -1;
        public int standby = -1;
        public int division = DataSetDef.NONINDEX;
        public int dominion;
        public LevelData levelData = new LevelData();
        public List<string> equip = new List<string>();

        [JsonIgnore]
        public DivisionData DIVISION
        {
            get { return UserDataSet.Save.divisions[division]; }
        }

        // This unit takes src's place.
        public void SetSwitch(UnitData src)
        {
            release = src.release;
            standby = src.standby;
            division = src.division;
        }

        public void RemoveEquipAll()
        {
            equip.Clear();
        }

        public void GetStatusRefresh(int dominion)
        {
            // Stand-in: battle status belongs to the SLG part of the game, which is not in this
            // code. Nothing here depends on it.
        }
    }

    public class UnitMasterData
    {
        public string id = "";
    }

    public class LevelData
    {
        public int exp;
    }

    public class UnitDataSet
    {
        public List<UnitData> player = new List<UnitData>();
    }

    /// <summary>
    /// A division of the army: the indices of its units.
    /// </summary>
    public class DivisionData
    {
        public List<int> member = new List<int>();

        // Unit duidx takes the place of unit suidx, which leaves the division.
        public void SwitchUnit(int suidx, int duidx)
        {
            var player = UserDataSet.Save.unitData.player;
            var src = player.Find(x => x.index == suidx);
            player.Find(x => x.index == duidx).SetSwitch(src);
            member[member.IndexOf(suidx)] = duidx;
            src.division = DataSetDef.NONINDEX;
        }
    }
}
