using System.Collections.Generic;
using DataSet;

namespace CoreSystem.RootManager
{
    /// <summary>
    /// The node events of the scenario graph's runner, and where the runner goes after a node.
    /// </summary>
    public abstract class RootManagerEvent
    {
        // The current node's tags, each ";"-ended.
        protected internal string _tag = "";
        protected internal int _return;

        internal bool jump;
        internal string jumpGuid;
        internal string selectOutput;

        protected UserDataSet _userData
        {
            get { return UserDataSet.Save; }
        }

        // The save's flags, the same dictionary that MissionConditions reads.
        protected Dictionary<string, object> _Flg
        {
            get { return UserDataSet.Save.flags; }
        }

        protected RMSaveNode _savenode
        {
            get { return RootManager.Instance.saveNode; }
        }

        // Parameters saved with the game, and handed back one by one on a load.
        public virtual void ParameterSetter(Dictionary<string, object> pam)
        {
        }

        public virtual void ParameterGetter(string name, object value)
        {
        }

        public abstract int OnNodeInitEvent();

        public abstract int OnNodePreEvent();

        public abstract int OnNodePostEvent();

        // Returns 1 to skip the node.
        public abstract int OnTagEventPre();

        public abstract int OnTagEventPost();

        public bool IsTags(string tags, string tag)
        {
            return (";" + tags).Contains(";" + tag);
        }

        // After this node, jump to that node.
        public void SetGoNode(string group, string name)
        {
            SetGoNodeGuid(RootManager.Instance.nodes.Find(x => x.Group == group && x.Name == name)?.Guid);
        }

        public void SetGoNodeGuid(string guid)
        {
            jump = true;
            jumpGuid = guid;
        }

        // After this node, follow its output named select.
        public void SetSelectGoNode(string select, string port)
        {
            selectOutput = select;
        }
    }
}
