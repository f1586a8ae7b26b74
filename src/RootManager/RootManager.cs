using System;
using System.Collections.Generic;
using System.Reflection;

namespace CoreSystem.RootManager
{
    /// <summary>
    /// Runs the scenario graph: each node's events, tags, scene and function, then the node it
    /// leads to.
    /// </summary>
    public class RootManager
    {
        public static RootManager Instance;
        public DefaultNodeEventClass nodeEvent;
        public RMSaveNode saveNode = new RMSaveNode();
        internal List<RMDataNode> nodes;
        internal RMDataNode currentNode;

        public RootManager(List<RMDataNode> nodes)
        {
            Instance = this;
            this.nodes = nodes;
            foreach (var node in nodes)
            {
                if (string.IsNullOrEmpty(node.Guid))
                {
                    node.Guid = System.Guid.NewGuid().ToString();
                }
            }
            nodeEvent = new DefaultNodeEventClass();
        }

        public RMDataNode GetCurrentNode()
        {
            return currentNode;
        }

        public static string GetNameToGuid(string name)
        {
            return Instance.nodes.Find(x => x.Name == name)?.Guid;
        }

        /// <summary>
        /// Runs from the node named startName until a node has no output to follow. onNode is the
        /// host's look before each node: false stops the run there.
        /// </summary>
        public void Run(string startName, Func<RMDataNode, bool> onNode)
        {
            var node = nodes.Find(x => x.Name == startName);
            while (node != null && onNode(node))
            {
                currentNode = node;
                nodeEvent._tag = node.tag ?? "";
                nodeEvent._return = 0;
                nodeEvent.jump = false;
                nodeEvent.jumpGuid = null;
                nodeEvent.selectOutput = null;
                saveNode.over = "";

                nodeEvent.OnNodeInitEvent();
                nodeEvent.OnNodePreEvent();
                if (nodeEvent.OnTagEventPre() != 1)
                {
                    if (node.nodeModeType == NODEMODETYPE.ADV && node.sceneType == SCENETYPE.AdvName)
                    {
                        // The scene plays, and counts as read.
                        GameDataSaveSet.Instance.advDataControlUser.SetSceneLog("S_" + node.Name + ";saveTagControl");
                    }
                    if (!string.IsNullOrEmpty(node.function))
                    {
                        CallFunction(node);
                    }
                    nodeEvent.OnTagEventPost();
                    nodeEvent.OnNodePostEvent();
                }
                node = NextNode(node);
                GameDatas.isLoaded = false;
            }
        }

        // Calls the node's function by name, each JSON argument converted to its parameter's type.
        void CallFunction(RMDataNode node)
        {
            var method = typeof(DefaultNodeEventClass).GetMethod(node.function, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                ?? throw new MissingMethodException(nameof(DefaultNodeEventClass), node.function);
            var parameters = method.GetParameters();
            var args = new object[parameters.Length];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = Convert.ChangeType(node.args[i], parameters[i].ParameterType);
            }
            method.Invoke(nodeEvent, args);
        }

        // The jump if one was set, else the output selected, else the one named by over, else "next".
        RMDataNode NextNode(RMDataNode node)
        {
            if (nodeEvent.jump)
            {
                return nodes.Find(x => x.Guid == nodeEvent.jumpGuid);
            }
            var output = nodeEvent.selectOutput ?? (string.IsNullOrEmpty(saveNode.over) ? "next" : saveNode.over);
            return node.next.TryGetValue(output, out var name) ? nodes.Find(x => x.Name == name) : null;
        }
    }
}
