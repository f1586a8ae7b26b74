using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
    public class AdvDataControlUser
    {
        // Replaying scenes from the gallery.
        public bool RecollectionMode;
        // The scene log, saved with the game: each entry as logged, ";"-ended.
        public HashSet<string> sceneLog = new HashSet<string>();

        public void SetSceneLog(string entry)
        {
            sceneLog.Add(entry + ";");
        }

        public bool CheckSceneLog(string key)
        {
            return sceneLog.Contains(key);
        }
    }
}
