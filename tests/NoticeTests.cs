/*
 * Checks the notice queue filled by SetQueueInfo, SetHowtoQueueInfo and OpenMedal, reading each
 * entry back from Play.Notices. The tests cover the info text format, which how-to calls add
 * entries, and which medals open for a given mission category, law and chaos totals and
 * difficulty2.
 */
using DataSet;
using Xunit;

namespace Game.Tests
{
    public class NoticeTests
    {
        [Fact]
        public void QueueInfoTimesByLengthBreaksLinesAndPicksTheSound()
        {
            Play.NewGame();
            // The ";" between the two runs of 40 and 24 characters becomes a line break. This long
            // text gets duration 5, while the two-character text gets 3. The last argument picks
            // the sound: 1 gives ads01, 0 gives none, and 2 gives ads02.
            var word = new string('あ', 40) + ";" + new string('い', 24);
            Play.Run(Play.Node("notice", function: "SetQueueInfo", args: new object[] { 0, word, 1 }));
            Play.Branch("SetQueueInfo", 0, "短い", 0);
            Play.Branch("SetQueueInfo", 0, "短い", 2);

            Assert.Equal(new string('あ', 40) + "\n" + new string('い', 24) + ",5,effectaudio/ads01_comedy-sound_07", Play.Notices[0].info);
            Assert.Equal("cut2", Play.Notices[0].type);
            Assert.Equal("短い,3", Play.Notices[1].info);
            Assert.Equal("短い,3,effectaudio/ads02_human_motion_01", Play.Notices[2].info);
        }

        [Fact]
        public void HowtoPopupsNeedDispHowtoAndAreNotStackedById()
        {
            Play.NewGame();
            // Five calls leave three entries. The first is index 7 with the later text "word2",
            // and the third has type "cutwins".
            Play.Branch("SetHowtoQueueInfo", 7, "bg", "icon", "name", "word", "cutwin");
            Play.Branch("SetHowtoQueueInfo", 7, "bg", "icon", "name", "word2", "cutwin");
            Play.Branch("SetHowtoQueueInfo", 0, "bg", "icon", "name", "word", "cutwins");
            Play.Branch("SetHowtoQueueInfo", 0, "bg", "icon", "name", "word", "cutwins");
            Play.Branch("SetHowtoQueueInfo", 8, "bg", "icon", "name", "word", "cut2");
            Assert.Equal(3, Play.Notices.Count);
            Assert.Equal("bg,icon,name,word2", Play.Notices[0].info);
            Assert.Equal(7, Play.Notices[0].index);
            Assert.Equal("cutwins", Play.Notices[2].type);

            // DispHowto set to false adds nothing, and neither does removing the key, so the count
            // stays at 3.
            Play.Save.flags["DispHowto"] = false;
            Play.Branch("SetHowtoQueueInfo", 9, "bg", "icon", "name", "word", "cutwin");
            Play.Save.flags.Remove("DispHowto");
            Play.Branch("SetHowtoQueueInfo", 9, "bg", "icon", "name", "word", "cutwin");
            Assert.Equal(3, Play.Notices.Count);
        }

        [Fact]
        public void MedalOpensOnceWithANotice()
        {
            Play.NewGame();
            // Category 1 with law 10 opens E1701 only. It sets max to 1 and queues one notice that
            // carries the item resource and a sound.
            Play.Save.gameData.missionData = new MissionDataSet { category = 1 };
            Play.Save.gameData.law = 10;
            Play.Run(Play.Node("MissionClear", function: "OpenMedal"));
            Play.Branch("OpenMedal");

            var medal = Play.Save.itemData.Find(x => x.id == "E1701");
            Assert.True(medal.open);
            Assert.Equal(1, medal.max);
            Assert.Single(Play.Notices);
            Assert.Equal("秩序のメダリオンが解放されました,3,itemresource@E17:E1701,effectaudio/ads01_comedy-sound_07", Play.Notices[0].info);
            Assert.False(Play.Save.itemData.Find(x => x.id == "E1702").open);
        }

        [Fact]
        public void MedalsNeedTheirCategoryDifficultyAndSums()
        {
            Play.NewGame();
            // Category 2 with chaos 10 opens nothing. Category 3 with law 5 opens E1702 but not
            // E1703, and E1703 opens once difficulty2 is 1. E1701 stays closed throughout.
            Play.Save.gameData.missionData = new MissionDataSet { category = 2 };
            Play.Save.gameData.chaos = 10;
            Play.Branch("OpenMedal");
            Assert.DoesNotContain(Play.Save.itemData, x => x.open);

            Play.Save.gameData.missionData.category = 3;
            Play.Save.gameData.law = 5;
            Play.Branch("OpenMedal");
            Assert.True(Play.Save.itemData.Find(x => x.id == "E1702").open);
            Assert.False(Play.Save.itemData.Find(x => x.id == "E1703").open);

            Play.Save.gameData.difficulty2 = 1;
            Play.Branch("OpenMedal");
            Assert.True(Play.Save.itemData.Find(x => x.id == "E1703").open);
            Assert.False(Play.Save.itemData.Find(x => x.id == "E1701").open);
        }
    }
}
