// The tree node that shows a tool's published terminals ("|name|path" strings kept by CogToolTerminals) as child
// nodes, with its input and output terminal node classes; the tool nodes (CogToolNode), the user tool's
// [Inputs]/[Outputs] nodes and the tool block's terminal nodes derive from it. No part held it: written from
// those callers. Input terminals linked to an output terminal hold a data binding on the tool.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogToolTerminalManagerNode : CogDataBindingNode
    {
        private readonly ICogTool mTool;
        private CogFloatingPropertyBrowser mBrowser;
        private string mTerminalsShown;
        private bool mResolving;

        public CogToolTerminalManagerNode(CogTreeView treeView, ICogTool tool, bool isLinkSourceCandidate,
            bool isLinkDestinationCandidate, CogTreeView.CogNodeAnchorConstants anchor)
            : base(treeView, tool, isLinkSourceCandidate, isLinkDestinationCandidate, anchor)
        {
            mTool = tool;
            Nodes.QueryInsertItem += new CogTreeNodeCollectionInsertCancelEventHandler(Nodes_QueryInsertItem);
        }

        /// <summary>The tool (or terminal collection) whose terminals this node shows.</summary>
        public ICogTool Tool
        {
            get { return mTool; }
        }

        #region Overridables
        protected virtual bool AreInputTerminalsSupported()
        {
            return true;
        }

        protected virtual bool AreOutputTerminalsSupported()
        {
            return true;
        }

        /// <summary>The terminal node classes this node accepts as children.</summary>
        protected virtual Type[] OnGetSupportedTerminalNodeTypes()
        {
            List<Type> types = new List<Type>();
            if (AreInputTerminalsSupported()) types.Add(typeof(CogInputTerminalNode));
            if (AreOutputTerminalsSupported()) types.Add(typeof(CogOutputTerminalNode));
            return types.ToArray();
        }

        /// <summary>The node classes this node accepts as children; others are refused on insertion.</summary>
        protected virtual Type[] SupportedSubNodeTypes()
        {
            return OnGetSupportedTerminalNodeTypes();
        }

        /// <summary>Adds a child node for each of the tool's input (or output) terminals.</summary>
        protected virtual void AddTerminals(bool inputTerminals)
        {
            string[] terminals = inputTerminals ? CogToolTerminals.GetToolInputTerminals(Tool) : CogToolTerminals.GetToolOutputTerminals(Tool);
            if (terminals == null) return;
            foreach (string terminal in terminals)
            {
                if (inputTerminals)
                    Nodes.Add(new CogInputTerminalNode(this, terminal, new UpdateDataBindingDelegate(InputTerminal_UpdateDataBinding)));
                else
                    Nodes.Add(new CogOutputTerminalNode(this, terminal));
            }
        }

        /// <summary>The browser from which terminals are picked, with the add handlers this node supports.</summary>
        protected virtual CogFloatingPropertyBrowser OnCreateTerminalBrowser()
        {
            return new CogFloatingPropertyBrowser(
                AreInputTerminalsSupported() ? new EventHandler(AddInputTerminal_Click) : null,
                AreOutputTerminalsSupported() ? new EventHandler(AddOutputTerminal_Click) : null);
        }

        protected override ContextMenu GetContextMenu()
        {
            return new ContextMenu(new MenuItem[] { new MenuItem("Add Terminals...", new EventHandler(AddTerminals_Click)) });
        }

        /// <summary>Links are accepted from output terminals of other nodes.</summary>
        protected internal override bool IsCompatible(CogTreeNode other)
        {
            CogOutputTerminalNode output = other as CogOutputTerminalNode;
            if (output != null && output.ToolNode == this) return false;
            return base.IsCompatible(other);
        }
        #endregion

        #region Loading
        protected internal override void OnLoaded()
        {
            base.OnLoaded();
            RefreshTerminals();
            ((ICogChangedEvent)mTool).Changed += new CogChangedEventHandler(Tool_Changed);
        }

        protected internal override void OnUnloaded()
        {
            ((ICogChangedEvent)mTool).Changed -= new CogChangedEventHandler(Tool_Changed);
            if (mBrowser != null)
            {
                mBrowser.Close();
                mBrowser = null;
            }
            base.OnUnloaded();
        }

        private void Tool_Changed(object sender, CogChangedEventArgs e)
        {
            if (TerminalsSignature() != mTerminalsShown)
                RefreshTerminals();
            else if (this is CogToolNode && Text != mTool.Name)
                Text = mTool.Name;
        }

        private string TerminalsSignature()
        {
            string[] inputs = AreInputTerminalsSupported() ? CogToolTerminals.GetToolInputTerminals(Tool) : null;
            string[] outputs = AreOutputTerminalsSupported() ? CogToolTerminals.GetToolOutputTerminals(Tool) : null;
            return (inputs == null ? "" : string.Join("\n", inputs)) + "\n\n" + (outputs == null ? "" : string.Join("\n", outputs));
        }

        /// <summary>Rebuilds the terminal child nodes from the tool's terminals and links them to their sources.</summary>
        public void RefreshTerminals()
        {
            foreach (CogTreeNode node in new ArrayList(Nodes))
            {
                if (node is CogTerminalNode)
                    Nodes.Remove(node);
            }
            mTerminalsShown = TerminalsSignature();
            if (AreInputTerminalsSupported()) AddTerminals(true);
            if (AreOutputTerminalsSupported()) AddTerminals(false);
            ResolveDataBindings();
        }

        private void Nodes_QueryInsertItem(object sender, CogTreeNodeCollectionInsertCancelEventArgs e)
        {
            Type[] supported = SupportedSubNodeTypes();
            if (supported == null || e.Node == null) return;
            foreach (Type t in supported)
            {
                if (t.IsInstanceOfType(e.Node)) return;
            }
            e.Cancel = true;
        }
        #endregion

        #region Data bindings
        /// <summary>
        /// Links each input terminal to the output terminal node its binding names (source object and path); an
        /// input bound to something not in the tree is marked as having an anonymous source.
        /// </summary>
        internal void ResolveDataBindings()
        {
            CogDataBindingsCollection bindings = Tool == null ? null : Tool.DataBindings;
            mResolving = true;
            try
            {
                foreach (CogTreeNode node in Nodes)
                {
                    CogInputTerminalNode input = node as CogInputTerminalNode;
                    if (input == null) continue;
                    CogDataBinding binding = bindings != null && bindings.Contains(input.Path) ? bindings[input.Path] : null;
                    if (binding == null)
                    {
                        input.SourceNode = null;
                        continue;
                    }
                    CogTerminalNode source = TreeView_ == null ? null : FindOutputTerminal(TreeView_.Nodes, binding.Source, binding.SourcePath);
                    if (source != null)
                        input.SourceNode = source;
                    else
                        input.HasAnonymousLinkSource = true;
                }
            }
            finally
            {
                mResolving = false;
            }
        }

        private static CogTerminalNode FindOutputTerminal(CogTreeNodeCollection nodes, object source, string sourcePath)
        {
            foreach (CogTreeNode node in nodes)
            {
                CogOutputTerminalNode output = node as CogOutputTerminalNode;
                if (output != null && output.Subject == source && SamePath(output.Path, sourcePath))
                    return output;
                CogTerminalNode found = FindOutputTerminal(node.Nodes, source, sourcePath);
                if (found != null) return found;
            }
            return null;
        }

        private static bool SamePath(string a, string b)
        {
            if (a == b) return true;
            if (a == null || b == null) return false;
            return CogToolTerminals.RemoveExtraAssemblyInfoFromPath(a) == CogToolTerminals.RemoveExtraAssemblyInfoFromPath(b);
        }

        /// <summary>Writes an input terminal's link into the tool's data bindings: bound to the linked output, or unbound.</summary>
        protected void InputTerminal_UpdateDataBinding(CogDataBindingNode node)
        {
            CogTerminalNode input = node as CogTerminalNode;
            if (mResolving || input == null || Tool == null || Tool.DataBindings == null) return;
            CogDataBindingsCollection bindings = Tool.DataBindings;
            if (bindings.Contains(input.Path))
                bindings.Remove(input.Path);
            CogTerminalNode source = input.SourceNode as CogTerminalNode;
            if (source != null)
                bindings.Add(input.Path, source.Subject, source.Path);
        }

        /// <summary>The terminal node for a binding's destination, among this node's children (and their children when recursive).</summary>
        public CogTerminalNode FindTerminalNode(CogDataBinding binding, bool recursive)
        {
            if (binding == null) return null;
            return FindTerminalNode(Nodes, binding.Destination, binding.DestinationPath, recursive);
        }

        private static CogTerminalNode FindTerminalNode(CogTreeNodeCollection nodes, object destination, string path, bool recursive)
        {
            foreach (CogTreeNode node in nodes)
            {
                CogTerminalNode terminal = node as CogTerminalNode;
                if (terminal != null && (destination == null || terminal.Subject == destination) && SamePath(terminal.Path, path))
                    return terminal;
                if (recursive)
                {
                    CogTerminalNode found = FindTerminalNode(node.Nodes, destination, path, true);
                    if (found != null) return found;
                }
            }
            return null;
        }
        #endregion

        #region Adding terminals
        protected void AddTerminals_Click(object sender, EventArgs e)
        {
            if (mBrowser == null || mBrowser.IsDisposed)
            {
                mBrowser = OnCreateTerminalBrowser();
                if (mBrowser == null) return;
                mBrowser.Subject = Tool;
                mBrowser.Text = Text;
            }
            mBrowser.Show();
            mBrowser.Activate();
        }

        protected void AddInputTerminal_Click(object sender, EventArgs e)
        {
            AddTerminalFromBrowser(sender as CogFloatingPropertyBrowser ?? mBrowser, true);
        }

        protected void AddOutputTerminal_Click(object sender, EventArgs e)
        {
            AddTerminalFromBrowser(sender as CogFloatingPropertyBrowser ?? mBrowser, false);
        }

        private void AddTerminalFromBrowser(CogFloatingPropertyBrowser browser, bool input)
        {
            if (browser == null || string.IsNullOrEmpty(browser.SelectedPath)) return;
            string[] terminals = input ? CogToolTerminals.GetToolInputTerminals(Tool) : CogToolTerminals.GetToolOutputTerminals(Tool);
            List<string> list = new List<string>(terminals ?? new string[0]);
            foreach (string t in list)
            {
                if (SamePath(CogToolTerminals.GetTerminalPath(t), browser.SelectedPath)) return;
            }
            list.Add(CogToolTerminals.FormatTerminal(browser.SelectedName, browser.SelectedPath));
            CogToolTerminals.SetToolTerminals(Tool, input, list.ToArray());
            RefreshTerminals();
        }

        /// <summary>Replaces the tool's terminal list of one direction and shows the result.</summary>
        internal void SetTerminals(bool input, List<string> terminals)
        {
            CogToolTerminals.SetToolTerminals(Tool, input, terminals.ToArray());
            RefreshTerminals();
        }
        #endregion

        #region Menu helpers
        /// <summary>Inserts a menu item ahead of the first item with a greater MergeOrder (at the end when none is).</summary>
        public static void MergeMenuItem(MenuItem srcMenuItem, Menu destMenu)
        {
            for (int i = 0; i < destMenu.MenuItems.Count; i++)
            {
                if (srcMenuItem.MergeOrder < destMenu.MenuItems[i].MergeOrder)
                {
                    destMenu.MenuItems.Add(i, srcMenuItem);
                    return;
                }
            }
            destMenu.MenuItems.Add(srcMenuItem);
        }

        /// <summary>The first top-level item of the menu that is of the given type, or null.</summary>
        protected static MenuItem GetMenuItemByType(Menu menu, Type type)
        {
            if (menu == null) return null;
            foreach (MenuItem item in menu.MenuItems)
            {
                if (type.IsInstanceOfType(item)) return item;
            }
            return null;
        }
        #endregion

        #region Terminal nodes
        /// <summary>A node for one terminal ("|name|path") of the manager node's tool.</summary>
        public class CogTerminalNode : CogDataBindingNode
        {
            private readonly CogToolTerminalManagerNode mToolNode;
            private readonly string mTerminalData;
            private readonly bool mIsInput;

            public CogTerminalNode(CogToolTerminalManagerNode toolNode, string terminalData, bool isInput,
                bool isLinkSourceCandidate, bool isLinkDestinationCandidate)
                : base(toolNode.TreeView_, toolNode.Tool, isLinkSourceCandidate, isLinkDestinationCandidate,
                       isInput ? CogTreeView.CogNodeAnchorConstants.Left : CogTreeView.CogNodeAnchorConstants.Right)
            {
                mToolNode = toolNode;
                mTerminalData = terminalData;
                mIsInput = isInput;
                string name = CogToolTerminals.GetTerminalName(terminalData);
                if (string.IsNullOrEmpty(name))
                {
                    string[] segments = CogToolTerminals.SplitPath(Path);
                    name = segments.Length > 0 ? segments[segments.Length - 1] : Path;
                }
                Text = name;
            }

            public CogToolTerminalManagerNode ToolNode
            {
                get { return mToolNode; }
            }

            public string TerminalData
            {
                get { return mTerminalData; }
            }

            /// <summary>The path from the tool to the terminal's value.</summary>
            public string Path
            {
                get { return CogToolTerminals.GetTerminalPath(mTerminalData); }
            }

            public override object Value
            {
                get { return CogToolTerminals.GetValue(Subject, Path, false); }
                set { }
            }

            protected override ContextMenu GetContextMenu()
            {
                bool single = SelectedSiblingNodes.Count <= 1;
                MenuItem up = new MenuItem("Move Up", new EventHandler(MoveUp_Click));
                up.Enabled = single && Index > 0;
                MenuItem down = new MenuItem("Move Down", new EventHandler(MoveDown_Click));
                down.Enabled = single && NextNode is CogTerminalNode;
                return new ContextMenu(new MenuItem[] { new CogModifyMenuItem(this), new CogRemoveMenuItem(this), up, down });
            }

            private List<string> OwnList()
            {
                string[] terminals = mIsInput ? CogToolTerminals.GetToolInputTerminals(mToolNode.Tool) : CogToolTerminals.GetToolOutputTerminals(mToolNode.Tool);
                return new List<string>(terminals ?? new string[0]);
            }

            /// <summary>Removes the selected terminals (and the bindings of removed inputs) from their tool.</summary>
            protected virtual void Remove_Click(object sender, EventArgs e)
            {
                foreach (bool input in new bool[] { true, false })
                {
                    List<string> list = null;
                    foreach (CogTreeNode node in SelectedSiblingNodes)
                    {
                        CogTerminalNode terminal = node as CogTerminalNode;
                        if (terminal == null || terminal.mIsInput != input) continue;
                        if (list == null) list = terminal.OwnList();
                        list.Remove(terminal.mTerminalData);
                        CogDataBindingsCollection bindings = mToolNode.Tool.DataBindings;
                        if (input && bindings != null && bindings.Contains(terminal.Path))
                            bindings.Remove(terminal.Path);
                    }
                    if (list != null) mToolNode.SetTerminals(input, list);
                }
            }

            protected virtual void MoveUp_Click(object sender, EventArgs e)
            {
                Move(-1);
            }

            protected virtual void MoveDown_Click(object sender, EventArgs e)
            {
                Move(1);
            }

            private void Move(int step)
            {
                List<string> list = OwnList();
                int i = list.IndexOf(mTerminalData);
                if (i < 0 || i + step < 0 || i + step >= list.Count) return;
                list.RemoveAt(i);
                list.Insert(i + step, mTerminalData);
                mToolNode.SetTerminals(mIsInput, list);
            }

            /// <summary>Lets the user retype the terminal's displayed name.</summary>
            protected virtual void Modify_Click(object sender, EventArgs e)
            {
                Rename_Click(sender, e);
            }

            protected virtual void Rename_Click(object sender, EventArgs e)
            {
                TreeView.LabelEdit = true;
                BeginEdit();
            }

            /// <summary>A new name is written into the tool's terminal list (the path stays).</summary>
            protected internal override void OnAfterLabelEdit(CogTreeViewBase.CogNodeLabelEditEventArgs e)
            {
                base.OnAfterLabelEdit(e);
                if (e.CancelEdit || string.IsNullOrEmpty(e.Label) || GetType() != typeof(CogInputTerminalNode) && GetType() != typeof(CogOutputTerminalNode))
                    return;
                List<string> list = OwnList();
                int i = list.IndexOf(mTerminalData);
                if (i < 0) return;
                list[i] = CogToolTerminals.FormatTerminal(e.Label, Path);
                e.CancelEdit = true;
                if (TreeView != null) TreeView.LabelEdit = false;
                mToolNode.SetTerminals(mIsInput, list);
            }

            public class CogModifyMenuItem : MenuItem
            {
                public CogModifyMenuItem(CogTerminalNode node) : base("Modify...", new EventHandler(node.Modify_Click)) { }
            }

            public class CogRemoveMenuItem : MenuItem
            {
                public CogRemoveMenuItem(CogTerminalNode node) : base("Remove", new EventHandler(node.Remove_Click)) { }
            }

            public class CogRenameMenuItem : MenuItem
            {
                public CogRenameMenuItem(CogTerminalNode node) : base("Rename", new EventHandler(node.Rename_Click)) { }
            }
        }

        /// <summary>An input terminal: a link destination whose link is its data binding.</summary>
        public class CogInputTerminalNode : CogTerminalNode
        {
            private readonly UpdateDataBindingDelegate mUpdateDataBinding;

            public CogInputTerminalNode(CogToolTerminalManagerNode toolNode, string terminalData, UpdateDataBindingDelegate updateDataBindingCallback)
                : base(toolNode, terminalData, true, false, true)
            {
                mUpdateDataBinding = updateDataBindingCallback;
            }

            protected override void OnChanged(long stateFlags)
            {
                base.OnChanged(stateFlags);
                if ((stateFlags & SfSourceNode) != 0 && mUpdateDataBinding != null)
                    mUpdateDataBinding(this);
            }
        }

        /// <summary>An output terminal: a link source for input terminals.</summary>
        public class CogOutputTerminalNode : CogTerminalNode
        {
            public CogOutputTerminalNode(CogToolTerminalManagerNode toolNode, string terminalData)
                : base(toolNode, terminalData, false, true, false)
            {
            }
        }
        #endregion
    }
}
