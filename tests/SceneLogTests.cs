using CoreSystem;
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
            var log = GameDataSaveSet.Instance.advDataControlUser;
            log.SetSceneLog("S_s101_0;saveTagControl");
            log.SetSceneLog("H_ua03_0h;saveTagControl");

            Assert.True(DefaultNodeEventClass.checkSceneLog("s101_0"));
            Assert.True(DefaultNodeEventClass.checkSceneLog("ua03_0h"));
            Assert.False(DefaultNodeEventClass.checkSceneLog("s102_0"));
            Assert.False(DefaultNodeEventClass.checkSceneLog("s101"));
        }
    }
}
