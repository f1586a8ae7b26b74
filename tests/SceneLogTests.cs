/*
 * Runs scene-log lookup and the prologue node on a fresh game from Play.NewGame, then checks save
 * flags, units, heroines and notices.
 */
using CoreSystem.RootManager;
using Xunit;

namespace Game.Tests
{
    public class SceneLogTests
    {
        [Fact]
        public void CheckSceneLogFindsScenesLoggedUnderSOrH()
        {
            Play.NewGame();
            // Log entries carry an S_ or H_ prefix and a ;saveTagControl suffix, but lookups pass
            // only the bare scene id.
            Play.Adv.SetSceneLog("S_s101_0;saveTagControl");
            Play.Adv.SetSceneLog("H_ua03_0h;saveTagControl");

            Assert.True(DefaultNodeEventClass.checkSceneLog("s101_0"));
            Assert.True(DefaultNodeEventClass.checkSceneLog("ua03_0h"));
            Assert.False(DefaultNodeEventClass.checkSceneLog("s102_0"));
            // "s101" is the start of a logged id yet must not match, so whole ids are compared.
            Assert.False(DefaultNodeEventClass.checkSceneLog("s101"));
        }

        [Fact]
        public void PrologueCountsBothScenesAsReadAndJoinsTheFirstThreeUnits()
        {
            Play.NewGame();
            // The prologue should log both opening scenes and store the later one, s102_0, as
            // lastMainScenario.
            Play.Run(Play.Node("prologue", function: "SetPrologueLog"));

            Assert.True(DefaultNodeEventClass.checkSceneLog("s101_0"));
            Assert.True(DefaultNodeEventClass.checkSceneLog("s102_0"));
            Assert.Equal("s102_0", Play.Save.flags["lastMainScenario"]);
            foreach (var advId in new[] { "l", "a", "m" })
            {
                Assert.Equal(1, Play.Unit(advId).release);
                Assert.True(Play.Heroine(advId).joinedAdv);
            }
            Assert.True(Play.Heroine("m").scenarioSelectable);
            // Exactly three notices are expected, and only the first one's text is checked.
            Assert.Equal(3, Play.Notices.Count);
            Assert.StartsWith("ローランが加入しました。", Play.Notices[0].info);
        }
    }
}
