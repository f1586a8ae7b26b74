/*
 * Checks which mission entries MissionConditions.GetConditions offers on the map, for game states
 * set up through Play. Each test starts a new game and changes save flags, heroine data or the
 * scene log. It then checks that an entry switches between offered and refused as that state
 * changes. The first test runs the opening scenes through a RootManager and compares the whole
 * filtered MissionDataSet list. The others test one rule at a time: the guards, the debug entry,
 * route hubs, chain steps, and character scenes that depend on heroine state and on scenes already
 * read.
 */
using CoreSystem;
using CoreSystem.Conditions;
using DataSet;
using Xunit;

namespace Game.Tests
{
    public class MissionConditionsTests
    {
        /// <summary>
        /// Builds a one-entry MissionDataSet and asks a new MissionConditions whether it is
        /// offered. ident falls back to display, so a test passes ident only when it wants the two
        /// to differ, as in Offered("s107_0", ident: "s").
        /// </summary>
        static bool Offered(string display, string preScenario = "", string openScenario = "", string ident = null)
        {
            var mission = new MissionDataSet { ident = ident ?? display, display = display, preScenario = preScenario, openScenario = openScenario };
            return new MissionConditions().GetConditions(mission);
        }

        // Character scenes open, every heroine selectable, the story well begun.
        static void OpenCharacterScenes()
        {
            // NewGame comes first because it replaces the static save data that the following
            // lines change.
            Play.NewGame();
            Play.Save.flags["openIndeviScenario"] = true;
            Play.Save.flags["lastMainScenario"] = "s701_0";
            // Every heroine is made selectable, so a test can turn one back off, as the test for
            // open character scenes does with heroine "a".
            Play.Save.heroineData.ForEach(x => x.scenarioSelectable = true);
        }

        [Fact]
        public void MapOffersWhatTheRulesAllowAfterTheOpeningScenes()
        {
            Play.NewGame();
            // Debug level 1 lets "oDebug" appear in the expected list; NewGame sets the level back
            // to 0.
            GameDatas.debugLevel = 1;
            // The prologue node calls SetPrologueLog before the two scenes run. s106_0 runs last,
            // so it is the last main scenario, which is what s107_0 needs in the guard test.
            Play.Run(Play.Node("prologue", function: "SetPrologueLog", next: "s101_0"), Play.Scene("s101_0", "s106_0"), Play.Scene("s106_0"));

            var conditions = new MissionConditions();
            // FindAll keeps the loaded entries in data order, so the expected idents must be
            // listed in that order.
            var offered = MissionDataSet.Load().FindAll(conditions.GetConditions).ConvertAll(x => x.ident);

            Assert.Equal(new[] { "oDebug", "osystem", "s107_0", "ua01_0h" }, offered);
        }

        [Fact]
        public void GuardsRejectEntriesBeforeAnyRule()
        {
            Play.NewGame();
            // With no lastMainScenario set, s107_0 is refused. Once the flag equals the entry's
            // preScenario, the entry is offered.
            Assert.False(Offered("s107_0"));
            Play.Save.flags["lastMainScenario"] = "s106_0";
            Assert.True(Offered("s107_0", preScenario: "s106_0"));

            // Each of these is refused even though lastMainScenario is s106_0: the preScenario
            // does not match, ident differs from display, display is empty, and display has an "x"
            // prefix.
            Assert.False(Offered("s107_0", preScenario: "s105_0"));
            Assert.False(Offered("s107_0", ident: "s"));
            Assert.False(Offered(""));
            Assert.False(Offered("x107_0"));
            // Reading the entry's own scene closes it.
            Play.Read("s107_0");
            Assert.False(Offered("s107_0"));
        }

        [Fact]
        public void DebugEntryNeedsOnlyTheDebugLevel()
        {
            Play.NewGame();
            Assert.False(Offered("oDebug"));
            GameDatas.debugLevel = 1;
            Assert.True(Offered("oDebug"));
        }

        [Fact]
        public void RouteHubsOpenAfterAnotherRoutesEnd()
        {
            Play.NewGame();
            // The s300 hub opens only after ui01_3 is read. Reading ui01_3 does not open s200, and
            // reading s301_0 closes s300 again.
            Play.Save.flags["lastMainScenario"] = "s205_2";
            Assert.False(Offered("s300"));
            Play.Read("ui01_3");
            Assert.False(Offered("s200"));
            Assert.True(Offered("s300"));
            Play.Read("s301_0");
            Assert.False(Offered("s300"));
        }

        [Fact]
        public void ChainStepNeedsThePreviousStepAndClosesOnceRead()
        {
            Play.NewGame();
            Play.Save.flags["lastMainScenario"] = "s901_0";
            Assert.False(Offered("sSLG52"));
            Play.Read("sSLG51");
            Assert.True(Offered("sSLG52"));
            Play.Read("sSLG52");
            Assert.False(Offered("sSLG52"));
        }

        [Fact]
        public void OpenCharacterScenesNeedTheHeroineSelectableAndTheirScenes()
        {
            OpenCharacterScenes();
            // With no preScenario or openScenario, an entry for heroine "a" is offered as soon as
            // character scenes are open.
            Assert.True(Offered("ua01_0h"));
            // An unread openScenario refuses the entry. So does a preScenario that differs from
            // the heroine's lastScenario. Both pass once s106_0 is read and lastScenario is
            // ua00_0.
            Assert.False(Offered("ua01_0h", openScenario: "s106_0"));
            Assert.False(Offered("ua01_0h", preScenario: "ua00_0"));
            Play.Read("s106_0");
            Play.Heroine("a").lastScenario = "ua00_0";
            Assert.True(Offered("ua01_0h", preScenario: "ua00_0", openScenario: "s106_0"));

            // Either an unselectable heroine or a false openIndeviScenario flag is enough to
            // refuse the entry.
            Play.Heroine("a").scenarioSelectable = false;
            Assert.False(Offered("ua01_0h"));
            Play.Save.flags["openIndeviScenario"] = false;
            Play.Heroine("a").scenarioSelectable = true;
            Assert.False(Offered("ua01_0h"));
        }

        [Fact]
        public void ClosedCharacterScenesOfferOnlyTheEndingOnTheEndRoot()
        {
            OpenCharacterScenes();
            Play.Save.flags["openIndeviScenario"] = false;
            // Even with s806_0ed and ua14_0h read, the ending ua15_0hed waits until
            // lastMainScenario is "sendroot". At that point it is offered only without a
            // preScenario, ordinary scenes such as ua01_0h stay closed, and reading "sendf" closes
            // the ending.
            Play.Read("s806_0ed", "ua14_0h");
            Assert.False(Offered("ua15_0hed"));
            Play.Save.flags["lastMainScenario"] = "sendroot";
            Assert.True(Offered("ua15_0hed"));
            Assert.False(Offered("ua15_0hed", preScenario: "ua14_0h"));
            Assert.False(Offered("ua01_0h"));
            Play.Read("sendf");
            Assert.False(Offered("ua15_0hed"));
        }

        [Fact]
        public void SystemEntryIsOfferedUntilTheEndRoot()
        {
            Play.NewGame();
            // osystem stays offered until "sendroot" has been read.
            Play.Save.flags["lastMainScenario"] = "s101_0";
            Assert.True(Offered("osystem"));
            Play.Read("sendroot");
            Assert.False(Offered("osystem"));
        }

        [Theory]
        [InlineData("uc01_0h", 0, "s305_0")]
        [InlineData("ud54_0h", 0, "ud53_0")]
        [InlineData("ug12_0", 0, "ug11_0")]
        [InlineData("uh54_0h", 0, "uh53_0", "s701_0")]
        [InlineData("uh55_0h", 0, "uh53_0", "uh54_0h", "s701_0")]
        [InlineData("uh56_0", 0, "uh53_0", "uh54_0h", "uh55_0h", "s801_2")]
        [InlineData("uh57_0", 0, "uh53_0", "uh54_0h", "uh55_0h", "uh56_0", "s803_3")]
        [InlineData("ui14_0hed", 4, "ui13_0", "s859_0ed")]
        [InlineData("ua52_0h", 5, "s508_0")]
        public void CharacterScenesOpenOnTheirOwnPreviousScenes(string display, int love, params string[] read)
        {
            OpenCharacterScenes();
            // The heroine is the second character of display, so "uh54_0h" uses heroine "h". The
            // row's love value is set before the scenes in read are read, and the entry must
            // switch from refused to offered across that read.
            Play.Heroine(display.Substring(1, 1)).love = love;
            Assert.False(Offered(display));
            Play.Read(read);
            Assert.True(Offered(display));
        }

        [Fact]
        public void ReadingOneBranchClosesTheOther()
        {
            OpenCharacterScenes();
            Play.Read("ud07_0");
            Assert.True(Offered("ud11_0"));
            // Reading ud51_0 closes ud11_0, which ud07_0 had opened.
            Play.Read("ud51_0");
            Assert.False(Offered("ud11_0"));
        }

        [Fact]
        public void SceneOfTheSecondHalfClosesWithItsChapterScene()
        {
            OpenCharacterScenes();
            Play.Heroine("a").love = 5;
            // s508_0 alone opens ua52_0h at love 5, as the theory's last row shows. Also reading
            // s603_0 closes it.
            Play.Read("s508_0", "s603_0");
            Assert.False(Offered("ua52_0h"));
        }
    }
}
