// The tree view of a tool collection edit: one CogToolNode a tool (of the node class the tool's CogToolNode attribute
// names), between the optional [Inputs]/[Outputs] terminal nodes. No part held it: written from its callers (the tool
// collection edits, the user tool nodes, the tool palette, the job's context menu customizer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogToolTreeView : CogTreeView, ICogMultithreadedComponent
    {
        private bool mSubjectInUse;

        #region ICogMultithreadedComponent
        public System.Collections.Queue DelegateQueue { get; set; }

        public System.Collections.Queue LoopSafeDelegateQueue { get; set; }

        public CogInUseFlag SafeFlag { get; set; }

        public bool EnableDelegateQueuing { get; set; }

        /// <summary>While the tools run, nodes can be neither dragged nor renamed.</summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool SubjectInUse
        {
            get { return mSubjectInUse; }
            set
            {
                mSubjectInUse = value;
                AllowDrop = !value;
                if (value) LabelEdit = false;
            }
        }
        #endregion

        private ICogContextMenuCustomizer mCustomizer;
        private readonly List<CogTreeNode> mMenuNodes = new List<CogTreeNode>();

        /// <summary>Adds its items to the context menu of every node of the tree.</summary>
        [System.ComponentModel.DefaultValue(null)]
        public ICogContextMenuCustomizer Customizer
        {
            get { return mCustomizer; }
            set
            {
                if (mCustomizer == value) return;
                foreach (CogTreeNode node in mMenuNodes)
                {
                    if (mCustomizer != null) node.ShowContextMenu -= new CogTreeNode.ShowContextMenuEventHandler(mCustomizer.node_ShowContextMenu);
                    if (value != null) node.ShowContextMenu += new CogTreeNode.ShowContextMenuEventHandler(value.node_ShowContextMenu);
                }
                mCustomizer = value;
            }
        }

        public new bool ShowNodeToolTips
        {
            get { return base.ShowNodeToolTips; }
            set { base.ShowNodeToolTips = value; }
        }

        protected internal override void StartTracking(CogTreeNode node)
        {
            base.StartTracking(node);
            mMenuNodes.Add(node);
            if (mCustomizer != null)
                node.ShowContextMenu += new CogTreeNode.ShowContextMenuEventHandler(mCustomizer.node_ShowContextMenu);
        }

        protected internal override void StopTracking(CogTreeNode node)
        {
            if (mMenuNodes.Remove(node) && mCustomizer != null)
                node.ShowContextMenu -= new CogTreeNode.ShowContextMenuEventHandler(mCustomizer.node_ShowContextMenu);
            base.StopTracking(node);
        }

        #region Tool nodes
        /// <summary>
        /// A node for the tool, of the class its CogToolNode attribute names (looked up by its full name in the
        /// loaded assemblies); a plain CogToolNode when there is none.
        /// </summary>
        public static CogToolNode CreateToolNode(CogTreeView treeView, ICogTool tool)
        {
            if (tool == null) throw new ArgumentNullException("tool");
            object[] attributes = tool.GetType().GetCustomAttributes(typeof(CogToolNodeAttribute), true);
            if (attributes.Length > 0)
            {
                Type nodeType = ResolveNodeType(((CogToolNodeAttribute)attributes[0]).TypeName);
                if (nodeType != null && typeof(CogToolNode).IsAssignableFrom(nodeType))
                {
                    try
                    {
                        return (CogToolNode)Activator.CreateInstance(nodeType, new object[] { treeView, tool });
                    }
                    catch (System.Reflection.TargetInvocationException ex)
                    {
                        throw ex.InnerException;
                    }
                }
            }
            return new CogToolNode(treeView, tool);
        }

        private static Type ResolveNodeType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName)) return null;
            Type type = Type.GetType(typeName, false);
            if (type != null) return type;
            string fullName = typeName.Split(',')[0].Trim();
            type = typeof(CogToolTreeView).Assembly.GetType(fullName, false);
            if (type != null) return type;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null) return type;
            }
            return null;
        }

        /// <summary>Appends a node for the tool after the tool nodes (ahead of a trailing [Outputs] node).</summary>
        public CogToolNode AddToolNode(ICogTool tool)
        {
            return AddToolNode(tool, MapToolIndexToNodeIndex(CountToolNodes()));
        }

        public CogToolNode AddToolNode(ICogTool tool, int nodeIndex)
        {
            CogToolNode node = CreateToolNode(this, tool);
            Nodes.Insert(nodeIndex, node);
            node.ExpandAll();
            return node;
        }

        /// <summary>Removes the top-level node of the tool; false when there is none.</summary>
        public bool RemoveToolNode(ICogTool tool)
        {
            CogToolNode node = FindToolNode(tool, false);
            if (node == null) return false;
            Nodes.Remove(node);
            node.Dispose();
            return true;
        }

        /// <summary>The node of the tool among the top-level nodes (and, when recursive, their descendants).</summary>
        public CogToolNode FindToolNode(ICogTool tool, bool recursive)
        {
            return FindToolNode(Nodes, tool, recursive);
        }

        private static CogToolNode FindToolNode(CogTreeNodeCollection nodes, ICogTool tool, bool recursive)
        {
            foreach (CogTreeNode node in nodes)
            {
                CogToolNode toolNode = node as CogToolNode;
                if (toolNode != null && toolNode.Tool == tool) return toolNode;
                if (recursive)
                {
                    toolNode = FindToolNode(node.Nodes, tool, true);
                    if (toolNode != null) return toolNode;
                }
            }
            return null;
        }

        private int CountToolNodes()
        {
            int count = 0;
            foreach (CogTreeNode node in Nodes)
                if (node is CogToolNode) count++;
            return count;
        }

        /// <summary>
        /// The node position of a tool position, skipping non-tool nodes ([Inputs] ahead); a position past the last
        /// tool gives the place just after the last tool node (ahead of [Outputs]), or after [Inputs] when none.
        /// </summary>
        public int MapToolIndexToNodeIndex(int toolIndex)
        {
            int toolNodes = 0;
            int afterLast = -1;
            for (int i = 0; i < Nodes.Count; i++)
            {
                if (Nodes[i] is CogToolNode)
                {
                    if (toolNodes == toolIndex) return i;
                    toolNodes++;
                    afterLast = i + 1;
                }
            }
            if (afterLast >= 0) return afterLast;
            return Nodes.Count > 0 && Nodes[0] is CogToolTerminalManagerNode ? 1 : 0;
        }

        /// <summary>The tool position of the tool node at a node position (the count of tool nodes ahead of it).</summary>
        public int MapNodeIndexToToolIndex(int nodeIndex)
        {
            if (nodeIndex < 0 || nodeIndex > Nodes.Count)
                throw new ArgumentOutOfRangeException("nodeIndex");
            int toolIndex = 0;
            for (int i = 0; i < nodeIndex && i < Nodes.Count; i++)
                if (Nodes[i] is CogToolNode) toolIndex++;
            return toolIndex;
        }
        #endregion

        /// <summary>Links the input terminals whose source was not yet in the tree (a later node) to it now.</summary>
        public static void RefreshAnonymousDataBindingTerminals(CogTreeNodeCollection nodes)
        {
            if (nodes == null) return;
            foreach (CogTreeNode node in nodes)
            {
                CogToolTerminalManagerNode manager = node as CogToolTerminalManagerNode;
                if (manager != null)
                    manager.ResolveDataBindings();
                RefreshAnonymousDataBindingTerminals(node.Nodes);
            }
        }

        #region Default names
        /// <summary>The first of type name + "1", "2", … that no tool of the collection has.</summary>
        public static string DefaultToolName(Type toolType, CogToolCollection tools)
        {
            return DefaultToolName(toolType.Name, tools);
        }

        /// <summary>The name with its trailing number (if any) replaced by the first one that no tool of the collection has.</summary>
        public static string DefaultToolName(string name, CogToolCollection tools)
        {
            string stem = Regex.Replace(name ?? "", @"\d+$", "");
            for (int i = 1; ; i++)
            {
                string candidate = stem + i.ToString();
                if (tools == null || !tools.Contains(candidate))
                    return candidate;
            }
        }
        #endregion
    }
}
