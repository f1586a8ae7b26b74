// Stand-in for the Unity engine, which does not run here: only the names these scripts use.
// Debug.Log writes its message as a line on the console. UnityEngine.UI and TMPro (TextMesh Pro)
// are imported by MissionConditions, and nothing of them is used.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine("[log] " + message);
        }
    }
}

namespace UnityEngine.UI
{
}

namespace TMPro
{
}
