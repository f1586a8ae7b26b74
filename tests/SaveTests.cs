/*
 * Checks autosave and load. The save functions write save/<slot>.json, and Slot parses that file
 * back so its image path, save names, node name and game data can be checked. ActAutoSave uses
 * slot 100 plus the chapter, ActAutoSave2 picks its slot and image from lastMainScenario and the
 * maps read, and the other three autosaves use slots 108 to 110. The last two tests check that
 * GameDatas.isLoaded stops one round of saving and naming, and that loading restores the saved
 * node and state.
 */
using System.IO;
using System.Text.Json.Nodes;
using CoreSystem;
using CoreSystem.RootManager;
using Xunit;

namespace Game.Tests
{
    public class SaveTests
    {
        static JsonNode Slot(int slot)
        {
            // The path is relative to the working directory, the same "save" folder that NewGame
            // deletes.
            return JsonNode.Parse(File.ReadAllText("save/" + slot + ".json"));
        }

        [Fact]
        public void AutosaveWritesTheChaptersSlotWithItsNames()
        {
            Play.NewGame();
            // Chapter 3 writes slot 103. The slot records the name of the node that called
            // ActAutoSave.
            Play.Save.gameData.chapter = 3;
            Play.Run(Play.Node("autosave", function: "ActAutoSave"));

            var slot = Slot(103);
            Assert.Equal("thumsave/autosaveimage_103.jpg", (string)slot["image"]);
            Assert.Equal("幻想の楽土", (string)slot["saveNode"]["SaveSubName"]);
            Assert.Equal("autosave", (string)slot["node"]);
            Assert.Equal(3, (int)slot["save"]["gameData"]["chapter"]);
        }

        [Theory]
        [InlineData(7, 1, 0, "", "過去と未来と")]
        [InlineData(7, 2, 0, "", "新紀元")]
        [InlineData(2, 0, 1, "デウスモード王権のオルトリーファ", "デウスモード王権のオルトリーファ")]
        [InlineData(10, 0, 0, "", "")]
        public void SaveNamesFollowChapterRouteAndMode(int chapter, int route, int gameMode, string name, string subName)
        {
            Play.NewGame();
            Play.Save.gameData.chapter = chapter;
            Play.Save.gameData.route = route;
            Play.Save.gameData.gameMode = gameMode;
            Play.Branch("ActAutoSave");

            // Chapter 7 takes its sub name from the route. Game mode 1 sets both names to the same
            // text, and chapter 10 leaves both empty. The slot is 100 plus the chapter, for
            // example 102 for chapter 2.
            Assert.Equal(name, (string)Slot(100 + chapter)["saveNode"]["SaveName"]);
            Assert.Equal(subName, (string)Slot(100 + chapter)["saveNode"]["SaveSubName"]);
        }

        [Fact]
        public void FixedSaveNamesSetTheSubName()
        {
            Play.NewGame();
            // Each fixed-name function writes its own sub name to the save node.
            Play.Branch("SetSaveName3");
            Assert.Equal("幻想の楽土", Play.SaveNode.SaveSubName);
            Play.Branch("SetSaveName4");
            Assert.Equal("波乱の平原へ", Play.SaveNode.SaveSubName);
            Play.Branch("SetSaveName2");
            Assert.Equal("王権のオルトリーファ", Play.SaveNode.SaveSubName);
        }

        [Theory]
        [InlineData("s201_0", 102, "thumsave/autosaveimage_102.jpg")]
        [InlineData("s201_0", 103, "thumsave/autosaveimage_102_3.jpg", "s300")]
        [InlineData("s201_0", 104, "thumsave/autosaveimage_102_4.jpg", "s300", "s400")]
        [InlineData("s751_0", 107, "thumsave/autosaveimage_107-c.jpg")]
        public void RouteAutosaveCountsTheMapsSeen(string lastMainScenario, int slot, string image, params string[] read)
        {
            Play.NewGame();
            Play.Save.flags["lastMainScenario"] = lastMainScenario;
            // With s201_0 as the last main scenario the slot is 102. Reading s300 moves it to 103
            // with "_3" in the image name, and reading s400 as well moves it to 104 with "_4".
            // s751_0 writes 107 with "-c".
            Play.Read(read);
            Play.Branch("ActAutoSave2");
            Assert.Equal(image, (string)Slot(slot)["image"]);
        }

        [Theory]
        [InlineData("ActAutoSave7", 108, "thumsave/autosaveimage_108.jpg")]
        [InlineData("EventAutoSave", 109, "thumsave/autosaveimage_109.jpg")]
        [InlineData("SlgAutoSave", 110, "thumsave/autosaveimage_110.jpg")]
        public void OtherAutosavesUseTheirSlots(string function, int slot, string image)
        {
            Play.NewGame();
            Play.Branch(function);
            Assert.Equal(image, (string)Slot(slot)["image"]);
        }

        [Fact]
        public void NothingIsSavedOrNamedOnThePassAfterALoad()
        {
            Play.NewGame();
            Play.Save.flags["lastMainScenario"] = "s701_0";
            foreach (var function in new[] { "ActAutoSave", "ActAutoSave2", "ActAutoSave7", "EventAutoSave", "SlgAutoSave", "SetSaveName" })
            {
                // isLoaded is set again before each call, so every function runs as the first pass
                // after a load.
                GameDatas.isLoaded = true;
                Play.Branch(function);
            }
            Assert.False(Directory.Exists("save"));
            Assert.Equal("", Play.SaveNode.SaveSubName);
        }

        [Fact]
        public void LoadResumesAtTheSavedNodeWithTheSavedState()
        {
            Play.NewGame();
            var autosave = Play.Node("autosave", function: "ActAutoSave", next: "after");
            var after = Play.Node("after", function: "PlusProgress", args: new object[] { 5 });
            Play.Read("s101_0");
            Play.Run(autosave, after);
            var slot = Slot(101);
            // Changing nowChapter and route in the file's parameters section shows that loading
            // takes chapter and route from there.
            slot["parameters"]["nowChapter"] = 6;
            slot["parameters"]["route"] = 3;
            File.WriteAllText("save/101.json", slot.ToJsonString());
            // s102_0 is read after the save, so it must be gone from the log once the slot is
            // loaded.
            Play.Read("s102_0");

            var rootManager = new RootManager(new System.Collections.Generic.List<RMDataNode> { autosave, after });
            GameDatas.Instance.LoadUserDatasCall(101);
            Assert.Equal("autosave", rootManager.GetCurrentNode().Name);
            Assert.Equal(0, Play.Save.gameData.progress);
            Assert.Equal(6, Play.Save.gameData.chapter);
            Assert.Equal(3, Play.Save.gameData.route);
            Assert.True(DefaultNodeEventClass.checkSceneLog("s101_0"));
            Assert.False(DefaultNodeEventClass.checkSceneLog("s102_0"));

            // After the file is deleted, running from the loaded node does not write slot 106,
            // which chapter 6 would select. The next node still adds 5 to progress, and isLoaded
            // is cleared by the end of the run.
            File.Delete("save/101.json");
            rootManager.Run("autosave", node => true);
            Assert.False(File.Exists("save/106.json"));
            Assert.Equal(5, Play.Save.gameData.progress);
            Assert.False(GameDatas.isLoaded);
        }
    }
}
