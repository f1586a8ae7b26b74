using DataSet;

namespace CoreSystem
{
    public class FunctionSet
    {
        public static FunctionSet Instance = new FunctionSet();
        public DivisionFunction division = new DivisionFunction();
    }

    /// <summary>
    /// Keeps the save's divisions and their units' division indices in step.
    /// </summary>
    public class DivisionFunction
    {
        public void RemoveUnit(UnitData ud)
        {
            if (ud.division > DataSetDef.NONINDEX)
            {
                ud.DIVISION.member.Remove(ud.index);
                ud.division = DataSetDef.NONINDEX;
            }
        }

        // Drops from every division the units no longer on the roster (release other than 0 or 1),
        // sets each member's division, and gives every unit that no division lists NONINDEX.
        public void RepairDivs()
        {
            var save = UserDataSet.Save;
            save.unitData.player.ForEach(x => x.division = DataSetDef.NONINDEX);
            for (int i = 0; i < save.divisions.Count; i++)
            {
                var member = save.divisions[i].member;
                member.RemoveAll(index =>
                {
                    var ud = save.unitData.player.Find(x => x.index == index);
                    return ud == null || (ud.release != 0 && ud.release != 1);
                });
                foreach (var index in member)
                {
                    save.unitData.player.Find(x => x.index == index).division = i;
                }
            }
        }
    }
}
