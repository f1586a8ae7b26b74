using System.Collections.Generic;

namespace CoreSystem.RootManager
{
    /// <summary>
    /// A node of the scenario graph. next maps each output label to the name of the node it leads
    /// to; "next" is the default output. function names a method of the node event class, called
    /// with args when the node runs.
    /// </summary>
    public class RMDataNode
    {
        public string Name = "";
        public string Guid = "";
        public string Group = "";
        public NODEMODETYPE nodeModeType;
        public SCENETYPE sceneType;
        public string tag = "";
        public string function = "";
        public object[] args = new object[0];
        public Dictionary<string, string> next = new Dictionary<string, string>();
    }

    public enum NODEMODETYPE
    {
        ADV,
    }

    public enum SCENETYPE
    {
        none,
        AdvName,
        SLG,
    }

    /// <summary>
    /// The runner's state that goes into a save: the output picked by a node's function (over),
    /// the story flags (overflag) and the save's names.
    /// </summary>
    public class RMSaveNode
    {
        public string over = "";
        public string[] overflag = new string[1];
        public string SaveName = "";
        public string SaveSubName = "";
    }
}
