/*
 * Exercises the scenario-graph runner and the node functions through the Play helpers, starting
 * one new game per test. The tests compare the names that Play.Run returns with the order they
 * expect nodes to run. They compare what Play.Branch returns for one named function with the
 * output that function should choose. Many tests first set shared static state, such as debug
 * switches, RecollectionMode, Extramode or isLoaded, and then check fields of Play.Save and
 * Play.SaveNode.
 */
using CoreSystem;
using CoreSystem.RootManager;
using DataSet;
using ExtraScene;
using Xunit;

namespace Game.Tests
{
    public class GraphTests
    {
        [Fact]
        public void PickedMissionRunsNextAndClearingItMovesItsSituationIntoTheStoryLog()
        {
            Play.NewGame();
            Play.Save.gameData.missionData = MissionDataSet.Load().Find(x => x.ident == "s107_0");
            // The map node carries startJump; and a mission is already picked. The expected run
            // goes from map straight to that mission's scene, s107_0, instead of the map's own
            // next output, elsewhere.
            var ran = Play.Run(Play.Node("map", tag: "startJump;", next: "elsewhere"), Play.Node("elsewhere"),
                Play.Scene("s107_0", "MissionClear"), Play.Node("MissionClear"));

            Assert.Equal(new[] { "map", "s107_0", "MissionClear" }, ran);
            // MissionClear is expected to leave the story log as ui_story_s107_0, clear the picked
            // mission and set progress to 10.
            Assert.Equal("ui_story_s107_0", Play.Save.gameData.storyLog);
            Assert.Null(Play.Save.gameData.missionData);
            Assert.Equal(10, Play.Save.gameData.progress);
        }

        [Fact]
        public void ClearingAMissionWithoutSituationKeepsIt()
        {
            Play.NewGame();
            // The situation is left at its empty default. Clearing this mission is expected to
            // raise progress only to 1 and to keep missionData.
            Play.Save.gameData.missionData = new MissionDataSet { ident = "m1", display = "s107_0" };
            Play.Run(Play.Node("MissionClear"));

            Assert.Equal(1, Play.Save.gameData.progress);
            Assert.NotNull(Play.Save.gameData.missionData);
        }

        [Theory]
        [InlineData(false, 5)]
        [InlineData(true, 0)]
        public void SkipRModeSkipsTheNodeOnlyInReplay(bool replay, int progress)
        {
            Play.NewGame();
            Play.Adv.RecollectionMode = replay;
            var ran = Play.Run(Play.Node("scene", function: "PlusProgress", args: new object[] { 5 }, tag: "skipRMode;", next: "after"), Play.Node("after"));

            Assert.Equal(progress, Play.Save.gameData.progress);
            Assert.Equal(new[] { "scene", "after" }, ran);
        }

        [Theory]
        [InlineData(false, SCENETYPE.SLG, "next")]
        [InlineData(true, SCENETYPE.SLG, "win")]
        [InlineData(true, SCENETYPE.AdvName, "next")]
        public void DebugSwitch22WinsBattles(bool on, SCENETYPE sceneType, string output)
        {
            Play.NewGame();
            GameDatas.debugSwitch[22] = on;
            var battle = Play.Node("battle", sceneType, next: "next");
            // Adds a win output beside next. Only an SLG node with switch 22 on is expected to
            // take win; an AdvName node, or the switch off, keeps next.
            battle.next["win"] = "win";

            // Index 1 of the returned run is the node reached after battle.
            Assert.Equal(output, Play.Run(battle, Play.Node("next"), Play.Node("win"))[1]);
        }

        [Fact]
        public void MissionResetResetsTheMap()
        {
            Play.NewGame();
            // Casts 1 to UIMapState, which names only first (0), so that missionReset has a state
            // to put back to first.
            Play.Save.mapData.mapstate = (UIMapState)1;
            Play.Run(Play.Node("map", tag: "EoS;missionReset;"));
            Assert.Equal(UIMapState.first, Play.Save.mapData.mapstate);
        }

        [Theory]
        [InlineData(true, ExtraMode.ALL, "EoS;", "rootnode")]
        [InlineData(true, ExtraMode.H, "EoS;", "rootnode")]
        [InlineData(true, ExtraMode.ETC, "EoE;", "rootnode")]
        [InlineData(true, ExtraMode.ETC, "EoS;", "after")]
        [InlineData(true, ExtraMode.ALL, "EoE;", "after")]
        [InlineData(false, ExtraMode.ALL, "EoS;", "after")]
        public void EndTagsReturnToTheGalleryRootByExtraMode(bool replay, ExtraMode mode, string tag, string next)
        {
            Play.NewGame();
            Play.Adv.RecollectionMode = replay;
            ExtraControl.Extramode = mode;
            var root = Play.Node("rootnode");
            // The root is found by group and name, so it has to sit in Special.
            root.Group = "Special";

            Assert.Equal(next, Play.Run(Play.Node("scene", tag: tag, next: "after"), Play.Node("after"), root)[1]);
        }

        [Fact]
        public void ReturnEndGoesToSubEnd()
        {
            Play.NewGame();
            // returnEnd; overrides the scene's next output and sends the run to SubEnd.
            Assert.Equal("SubEnd", Play.Run(Play.Node("scene", tag: "returnEnd;", next: "after"), Play.Node("after"), Play.Node("SubEnd"))[1]);
        }

        [Theory]
        [InlineData(1, "law")]
        [InlineData(2, "chaos")]
        [InlineData(3, "true")]
        [InlineData(4, "gameover")]
        [InlineData(5, "next")]
        public void ChkRouteFollowsTheRoute(int route, string output)
        {
            Play.NewGame();
            Play.Save.gameData.route = route;
            Assert.Equal(output, Play.Branch("ChkRoute"));
        }

        [Fact]
        public void ModeChecksSetTheOutputTheyName()
        {
            Play.NewGame();
            Assert.Equal("next", Play.Branch("ChkRMode"));
            Assert.Equal("next", Play.Branch("ChkSLG"));
            Assert.Equal("next", Play.Branch("chkModeDeus"));

            // Each check answers next until its own condition holds: tutorial for ChkSLG, gameMode
            // 1 for chkModeDeus, and RecollectionMode for ChkRMode.
            Play.Save.gameData.tutorial = true;
            Assert.Equal("SLGMode", Play.Branch("ChkSLG"));
            Play.Save.gameData.gameMode = 1;
            Assert.Equal("mode_deus", Play.Branch("chkModeDeus"));
            // In mode 1, chkModeDeus is also expected to record x00 as the last main scenario and
            // to write ui_story_x00 into the story log.
            Assert.Equal("x00", Play.Save.flags["lastMainScenario"]);
            Assert.Equal("ui_story_x00", Play.Save.gameData.storyLog);
            Play.Adv.RecollectionMode = true;
            Assert.Equal("isRMode", Play.Branch("ChkRMode"));
            // In ChkRouteFollowsTheRoute, route 1 alone gives law, but with this accumulated state
            // ChkRoute is expected to give next.
            Play.Save.gameData.route = 1;
            Assert.Equal("next", Play.Branch("ChkRoute"));
        }

        [Theory]
        [InlineData("next")]
        [InlineData("next2", "s300")]
        [InlineData("next2", "s400")]
        [InlineData("next3", "s300", "s400")]
        public void MissionChk2CountsTheOtherMapsSeen(string output, params string[] read)
        {
            Play.NewGame();
            Play.Read(read);
            Assert.Equal(output, Play.Branch("MissionChk2"));
        }

        [Fact]
        public void MissionChk3And4CountTheirOtherMaps()
        {
            // MissionChk3 and MissionChk4 both count s200. MissionChk3 also counts s400, so it
            // reaches next3 once both are read.
            Play.NewGame();
            Play.Read("s200");
            Assert.Equal("next2", Play.Branch("MissionChk3"));
            Assert.Equal("next2", Play.Branch("MissionChk4"));
            Play.Read("s400");
            Assert.Equal("next3", Play.Branch("MissionChk3"));
        }

        [Fact]
        public void MissionChk0SetsTheChapterOfTheLastMap()
        {
            Play.NewGame();
            Play.Save.flags["lastMainScenario"] = "s300";
            // With s300 as the last main scenario, MissionChk0 answers next until ui01_3 is read.
            // It then answers next2 and sets overflag[0] to chapter3.
            Assert.Equal("next", Play.Branch("MissionChk0"));
            Play.Read("ui01_3");
            Assert.Equal("next2", Play.Branch("MissionChk0"));
            Assert.Equal("chapter3", Play.SaveNode.overflag[0]);
        }

        [Fact]
        public void Routechk3TakesChaosOnlyWithTheSceneAndTheJoinedForm()
        {
            Play.NewGame();
            // Reading ua52_0h alone still gives the law route (1) with chapter6_law. Heroine a2
            // having joined turns the result to chaos (2) with chapter6_chaos.
            Play.Read("ua52_0h");
            Assert.Equal("law", Play.Branch("routechk3"));
            Assert.Equal(1, Play.Save.gameData.route);
            Assert.Equal("chapter6_law", Play.SaveNode.overflag[0]);

            Play.Heroine("a2").joinedAdv = true;
            Assert.Equal("chaos", Play.Branch("routechk3"));
            Assert.Equal(2, Play.Save.gameData.route);
            Assert.Equal("chapter6_chaos", Play.SaveNode.overflag[0]);
        }

        [Fact]
        public void OtherRouteChecksFollowTheirScenes()
        {
            Play.NewGame();
            // routechk gives next2 after ui06_0, but next once uh01_1h is read as well. routechk2
            // needs s503_9 and then sets route 5. routechk4 needs heroine e2 joined besides
            // s752_1, s753_2 and s754_1.
            Play.Read("ui06_0");
            Assert.Equal("next2", Play.Branch("routechk"));
            Play.Read("uh01_1h");
            Assert.Equal("next", Play.Branch("routechk"));

            Assert.Equal("next", Play.Branch("routechk2"));
            Play.Read("s503_9");
            Assert.Equal("next2", Play.Branch("routechk2"));
            Assert.Equal(5, Play.Save.gameData.route);

            Play.Read("s752_1", "s753_2", "s754_1");
            Assert.Equal("next", Play.Branch("routechk4"));
            Play.Heroine("e2").joinedAdv = true;
            Assert.Equal("next2", Play.Branch("routechk4"));
        }

        [Fact]
        public void GameOverSetsTheRouteThatChkRouteFollows()
        {
            Play.NewGame();
            var check = Play.Node("check", function: "ChkRoute");
            check.next["gameover"] = "gameover";
            // SetGameOver sets route 4 and overflag gameover, so the following ChkRoute node takes
            // its gameover output. SetNormal then sets route 5.
            var ran = Play.Run(Play.Node("lost", function: "SetGameOver", next: "check"), check, Play.Node("gameover"));

            Assert.Equal(new[] { "lost", "check", "gameover" }, ran);
            Assert.Equal(4, Play.Save.gameData.route);
            Assert.Equal("gameover", Play.SaveNode.overflag[0]);
            Play.Branch("SetNormal");
            Assert.Equal(5, Play.Save.gameData.route);
        }

        [Fact]
        public void ChapterTwoOrThreeAndNoBumpAfterALoad()
        {
            Play.NewGame();
            // Two calls give chapter 2 and then 3. With isLoaded set, the third call leaves
            // chapter 1 unchanged.
            Play.Branch("SetChapter2or3");
            Assert.Equal(2, Play.Save.gameData.chapter);
            Play.Branch("SetChapter2or3");
            Assert.Equal(3, Play.Save.gameData.chapter);
            Play.Save.gameData.chapter = 1;
            GameDatas.isLoaded = true;
            Play.Branch("SetChapter2or3");
            Assert.Equal(1, Play.Save.gameData.chapter);
        }

        [Fact]
        public void ProgressIsSetRaisedAndLowered()
        {
            Play.NewGame();
            // Progress is set to 30, raised by 5 to 35, then lowered by Exit 10: 30 + 5 - 10 = 25.
            Play.Branch("SetProgress", 30);
            Play.Branch("PlusProgress", 5);
            Assert.Equal(35, Play.Save.gameData.progress);
            Play.Branch("Exit", 10);
            Assert.Equal(25, Play.Save.gameData.progress);

            // rootclose is expected to turn the openIndeviScenario flag from true to false.
            Play.Save.flags["openIndeviScenario"] = true;
            Play.Branch("rootclose");
            Assert.False((bool)Play.Save.flags["openIndeviScenario"]);
        }
    }
}
