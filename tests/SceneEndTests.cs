/*
 * Checks what happens when scene nodes of type AdvName finish under Play.Run. The tests cover
 * characters joining or leaving with notices, lastMainScenario, each heroine's last scenario and
 * last spawn scenario, flags and the story log, and form changes. In recollection mode none of
 * these happen.
 */
using Xunit;

namespace Game.Tests
{
    public class SceneEndTests
    {
        [Fact]
        public void SceneEndJoinsTheCharacterAndRecordsTheLastMainScenario()
        {
            Play.NewGame();
            // Finishing s201_0 joins b's unit, marks her joined and selectable, queues a join
            // notice and records s201_0 as the last main scenario.
            Play.Run(Play.Scene("s201_0"));

            Assert.Equal(1, Play.Unit("b").release);
            Assert.True(Play.Heroine("b").joinedAdv);
            Assert.True(Play.Heroine("b").scenarioSelectable);
            Assert.StartsWith("オルトリーファが加入しました。", Play.Notices[0].info);
            Assert.Equal("s201_0", Play.Save.flags["lastMainScenario"]);
        }

        [Fact]
        public void GalleryReplayChangesNothing()
        {
            Play.NewGame();
            // In recollection mode the same scene changes no unit or heroine, queues no notice and
            // sets no lastMainScenario.
            Play.Adv.RecollectionMode = true;
            Play.Run(Play.Scene("s201_0"));

            Assert.Equal(-1, Play.Unit("b").release);
            Assert.False(Play.Heroine("b").joinedAdv);
            Assert.Empty(Play.Notices);
            Assert.False(Play.Save.flags.ContainsKey("lastMainScenario"));
        }

        [Fact]
        public void CharacterScenesRecordTheHeroinesLastScenario()
        {
            Play.NewGame();
            // ua02_0 sets heroine a's lastScenario and zb07h sets b's lastSpawnScenario. Neither
            // one records a last main scenario.
            Play.Run(Play.Scene("ua02_0", "zb07h"), Play.Scene("zb07h"));

            Assert.Equal("ua02_0", Play.Heroine("a").lastScenario);
            Assert.Equal("zb07h", Play.Heroine("b").lastSpawnScenario);
            Assert.False(Play.Save.flags.ContainsKey("lastMainScenario"));
        }

        [Fact]
        public void ScenesSetTheirFlagsAndStoryLog()
        {
            Play.NewGame();
            // s101_0 and sd000 set openIndeviScenario and the story log, and s505_0 clears the
            // flag again.
            Play.Run(Play.Scene("s101_0", "sd000"), Play.Scene("sd000"));
            Assert.True((bool)Play.Save.flags["openIndeviScenario"]);
            Assert.Equal("ui_story_s9997", Play.Save.gameData.storyLog);

            Play.Run(Play.Scene("s505_0"));
            Assert.False((bool)Play.Save.flags["openIndeviScenario"]);
        }

        [Fact]
        public void LeavingCharacterLeavesTheRosterUnlessItIsFrozen()
        {
            Play.NewGame();
            // After s201_0, s201_1 makes b leave: her unit goes to release 2, her joined and
            // selectable marks are cleared, and a second notice is queued.
            Play.Run(Play.Scene("s201_0", "s201_1"), Play.Scene("s201_1"));
            Assert.Equal(2, Play.Unit("b").release);
            Assert.False(Play.Heroine("b").joinedAdv);
            Assert.False(Play.Heroine("b").scenarioSelectable);
            Assert.StartsWith("オルトリーファが離脱しました。", Play.Notices[1].info);

            Play.NewGame();
            Play.Run(Play.Scene("s201_0"));
            // With the roster frozen, b's unit stays at release 1, but joinedAdv is still cleared
            // and no leave notice is added.
            Play.Save.flags["unitUnchanging"] = true;
            Play.Run(Play.Scene("s201_1"));
            Assert.Equal(1, Play.Unit("b").release);
            Assert.False(Play.Heroine("b").joinedAdv);
            Assert.Single(Play.Notices);
        }

        [Fact]
        public void FormChangeSwapsTheUnitAndMovesTheJoinedMark()
        {
            Play.NewGame();
            // The prologue node runs before ua52_1. The scene sets a's unit to release 2 and a2's
            // to release 1, moves joinedAdv from a to a2, and gives a status 2 and lockModeInt 2.
            Play.Run(Play.Node("prologue", function: "SetPrologueLog", next: "ua52_1"), Play.Scene("ua52_1"));

            Assert.Equal(2, Play.Unit("a").release);
            Assert.Equal(1, Play.Unit("a2").release);
            Assert.False(Play.Heroine("a").joinedAdv);
            Assert.True(Play.Heroine("a2").joinedAdv);
            Assert.Equal(2, Play.Heroine("a").status);
            Assert.Equal(2, Play.Heroine("a").lockModeInt);
        }

        [Fact]
        public void SecondYJoinsOnHerOwnLock()
        {
            Play.NewGame();
            // s203_1 joins y2 when only y3 is locked. When y2 is locked, nothing joins and no
            // notice is queued.
            Play.Heroine("y3").lockMode = true;
            Play.Run(Play.Scene("s203_1"));
            Assert.Equal(1, Play.Unit("y2").release);
            Assert.True(Play.Heroine("y2").joinedAdv);

            Play.NewGame();
            Play.Heroine("y2").lockMode = true;
            Play.Run(Play.Scene("s203_1"));
            Assert.Equal(-1, Play.Unit("y2").release);
            Assert.Empty(Play.Notices);
        }

        [Fact]
        public void RouteEndMarksBJoinedEvenWhenLocked()
        {
            Play.NewGame();
            // s205_0 marks b as joined even though she is locked, while her unit stays unreleased
            // and heroine a is left unchanged.
            Play.Heroine("b").lockMode = true;
            Play.Run(Play.Scene("s205_0"));

            Assert.True(Play.Heroine("b").joinedAdv);
            Assert.False(Play.Heroine("a").joinedAdv);
            Assert.Equal(-1, Play.Unit("b").release);
        }
    }
}
