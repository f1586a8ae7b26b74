/*
 * Checks the roster functions that add and remove units, join bonus characters, set heroine form
 * flags and love, and change scenario and spawn state. Call runs each function as one Branch node
 * and ignores the output it takes. Assertions read each unit's release, standby, division, exp and
 * equipment, heroine fields, and the notice queue. Several tests set the unitUnchanging flag to
 * check which changes a frozen roster still allows.
 */
using CoreSystem;
using Xunit;

namespace Game.Tests
{
    public class RosterTests
    {
        /// <summary>
        /// The output chosen by Branch is discarded; these tests only look at the state afterwards.
        /// </summary>
        static void Call(string function, params object[] args)
        {
            Play.Branch(function, args);
        }

        [Fact]
        public void BonusCharacterJoinsWithANotice()
        {
            Play.NewGame();
            // Argument 59 joins u01 with a notice. Argument 70 adds no second notice.
            Call("ExtraBonusCharacters", 59);
            Call("ExtraBonusCharacters", 70);

            Assert.Equal(1, Play.Unit("u01").release);
            Assert.True(Play.Heroine("u01").joinedAdv);
            Assert.Single(Play.Notices);
            Assert.StartsWith("キルトが加入しました。", Play.Notices[0].info);
        }

        [Fact]
        public void JoiningUnitCatchesUpWithTheHighestExpOfAsForms()
        {
            Play.NewGame();
            // b joins with 1500, the higher of the exp values of "a" and "a1". It does not take
            // c's 2000, and c keeps its own exp.
            Play.Unit("a").levelData.exp = 1200;
            Play.Unit("a1").levelData.exp = 1500;
            Play.Unit("c").levelData.exp = 2000;
            Call("AddSlgUnit", "c");
            Call("AddSlgUnit", "b");

            Assert.Equal(2000, Play.Unit("c").levelData.exp);
            Assert.Equal(1500, Play.Unit("b").levelData.exp);
            Assert.Equal(1, Play.Unit("b").release);
            Assert.Equal(0, Play.Unit("b").standby);
        }

        [Fact]
        public void NewFormTakesTheOldOnesPlaceInItsDivision()
        {
            Play.NewGame();
            Call("AddSlgUnit", "a");
            // Division 1 is given both b and a, with b's division set to 1. RepairDivs keeps only
            // a, which has joined, and sets b's division to -1.
            Play.Save.divisions[1].member.AddRange(new[] { Play.Unit("b").index, Play.Unit("a").index });
            Play.Unit("b").division = 1;
            FunctionSet.Instance.division.RepairDivs();
            Assert.Equal(new[] { Play.Unit("a").index }, Play.Save.divisions[1].member);
            Assert.Equal(1, Play.Unit("a").division);
            Assert.Equal(-1, Play.Unit("b").division);

            // Adding form a1 puts it in a's place in division 1. a is set to release 2 and
            // division -1, and heroine a gets status 1.
            Call("AddSlgUnit", "a1");
            Assert.Equal(new[] { Play.Unit("a1").index }, Play.Save.divisions[1].member);
            Assert.Equal(1, Play.Unit("a1").division);
            Assert.Equal(1, Play.Unit("a1").release);
            Assert.Equal(2, Play.Unit("a").release);
            Assert.Equal(-1, Play.Unit("a").division);
            Assert.Equal(1, Play.Heroine("a").status);
        }

        [Fact]
        public void FrozenRosterKeepsItsUnitsButForBonusCharactersAndForcedJoins()
        {
            Play.NewGame();
            Call("AddSlgUnit", "a");
            // Under the frozen roster, b's unit does not join but the heroine is still marked
            // joinedAdv. a1 is not added and a is not removed. The bonus unit u02 and a join
            // through AddSlgUnit2 still go through.
            Play.Save.flags["unitUnchanging"] = true;
            Call("AddSlgUnit", "b");
            Call("AddSlgUnit", "a1");
            Call("RemoveSlgUnit", "a");
            Call("AddSlgUnit", "u02");
            Call("AddSlgUnit2", "c");

            Assert.Equal(-1, Play.Unit("b").release);
            Assert.True(Play.Heroine("b").joinedAdv);
            Assert.Equal(1, Play.Unit("a").release);
            Assert.Equal(-1, Play.Unit("a1").release);
            Assert.Equal(1, Play.Unit("u02").release);
            Assert.Equal(1, Play.Unit("c").release);
        }

        [Fact]
        public void RemovedUnitLeavesItsDivisionWithoutEquipmentOnce()
        {
            Play.NewGame();
            Call("AddSlgUnit", "a");
            var a = Play.Unit("a");
            Play.Save.divisions[0].member.Add(a.index);
            FunctionSet.Instance.division.RepairDivs();
            a.equip.Add("sword");
            // Removal sets release 2, standby 0 and division -1, takes the unit out of division 0
            // and clears its equipment.
            Call("RemoveSlgUnit", "a");

            Assert.Equal(2, a.release);
            Assert.Equal(0, a.standby);
            Assert.Equal(-1, a.division);
            Assert.Empty(Play.Save.divisions[0].member);
            Assert.Empty(a.equip);

            // A second removal of the already removed unit leaves the new equipment in place.
            a.equip.Add("shield");
            Call("RemoveSlgUnit", "a");
            Assert.Single(a.equip);
        }

        [Fact]
        public void FlagUnitSumsFormsToThreeAtMost()
        {
            Play.NewGame();
            // Repeating form 2 keeps the value at 2, and adding form 1 makes it 3. After the calls
            // with 12 and 10, heroine "m" holds 1 and "k" holds 0.
            Call("flagUnit", 0, 2);
            Call("flagUnit", 0, 2);
            Assert.Equal(2, Play.Heroine("a").lockModeInt);
            Call("flagUnit", 0, 1);
            Call("flagUnit", 0, 1);
            Assert.Equal(3, Play.Heroine("a").lockModeInt);

            Call("flagUnit", 12, 2);
            Call("flagUnit", 10, 1);
            Assert.Equal(1, Play.Heroine("m").lockModeInt);
            Assert.Equal(0, Play.Heroine("k").lockModeInt);
        }

        [Fact]
        public void KoukanGivesTheFormsTheBaseFormsLove()
        {
            Play.NewGame();
            // koukan copies b's love 7 to b1 and b2, and r's love 4 to r1.
            Play.Heroine("b").love = 7;
            Play.Heroine("r").love = 4;
            Call("koukan");

            Assert.Equal(7, Play.Heroine("b1").love);
            Assert.Equal(7, Play.Heroine("b2").love);
            Assert.Equal(4, Play.Heroine("r1").love);
        }

        [Fact]
        public void ScenarioSelectableFindsTheHeroineByHerBaseForm()
        {
            Play.NewGame();
            // "a1" matches no heroine, so nothing changes; only the base form "a" works.
            Call("SetScenarioSelectable", "a1", true);
            Assert.DoesNotContain(Play.Save.heroineData, x => x.scenarioSelectable);
            Call("SetScenarioSelectable", "a", true);
            Assert.True(Play.Heroine("a").scenarioSelectable);
        }

        [Fact]
        public void SpawnChaosTakesTheFlagGivenForUnlockedHeroines()
        {
            Play.NewGame();
            Play.Heroine("a").spawns.chaos = true;
            // While the heroine is unlocked the flag takes the value given. Once lockMode is true,
            // a request for false leaves it true.
            Call("SetSpawnChaos", "a", false);
            Assert.False(Play.Heroine("a").spawns.chaos);
            Call("SetSpawnChaos", "a", true);
            Assert.True(Play.Heroine("a").spawns.chaos);

            Play.Heroine("a").lockMode = true;
            Call("SetSpawnChaos", "a", false);
            Assert.True(Play.Heroine("a").spawns.chaos);
        }

        [Fact]
        public void RemoveSpawnUnitClosesTheSpawnUnlessTheRosterIsFrozen()
        {
            Play.NewGame();
            Play.Heroine("b").spawns.open = true;
            Play.Heroine("b").scenarioSelectable = true;
            // With the roster frozen the spawn stays open. Without it, the spawn closes and
            // scenarioSelectable is cleared as well.
            Play.Save.flags["unitUnchanging"] = true;
            Call("RemoveSpawnUnit", "b");
            Assert.True(Play.Heroine("b").spawns.open);

            Play.Save.flags["unitUnchanging"] = false;
            Call("RemoveSpawnUnit", "b");
            Assert.False(Play.Heroine("b").spawns.open);
            Assert.False(Play.Heroine("b").scenarioSelectable);
        }
    }
}
