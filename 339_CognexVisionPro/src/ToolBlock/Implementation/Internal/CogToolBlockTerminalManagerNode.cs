/*
 * Provides the tree-view nodes that let a user edit a tool block's terminal collection. The
 * abstract base builds the "add terminal" context menu and creates new uniquely named terminals
 * from a chosen type. The inputs manager node lists the collection's entries as output-style
 * terminal nodes, and the outputs manager node lists them as input-style nodes. The outputs
 * manager also accepts dragged output terminals, creating a matching terminal plus a data binding.
 * Menu items carry an input/output flag and a selected type, so the shared click handlers know
 * which prefix to use and what type to create; each successful add records that type as recently
 * used.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Xml.Serialization;
using System.Data;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup.Properties;
using Cognex.VisionPro.ToolGroup.Implementation.Resources;

#endregion

namespace Cognex.VisionPro.ToolBlock.Implementation.Internal
{
    #region public class CogToolBlockTerminalManagerNode : CogToolTerminalManagerNode
    /// <summary>
    /// Shared base for the two manager nodes: it treats the node's tool as the terminal collection
    /// and supplies the add-terminal menu and handlers that both subclasses use.
    /// </summary>
    public abstract class CogToolBlockTerminalManagerNode : CogToolTerminalManagerNode
    {
        #region Constructors

        /// <summary>
        /// Passes the link-candidate flags and anchor unchanged to the base; subclasses choose
        /// their values.
        /// </summary>
        public CogToolBlockTerminalManagerNode(CogTreeView treeView, ICogTool tool, bool isLinkSourceCandidate,
                                               bool isLinkDestinationCandidate, CogTreeView.CogNodeAnchorConstants anchor) :
                base(treeView, tool, isLinkSourceCandidate, isLinkDestinationCandidate, anchor)
        {
        }

        #endregion Constructors

        /// <summary>
        /// Yields null when the tool passed in is not a CogToolBlockTerminalCollection; the add and
        /// drag-drop paths call Contains and Add on it, so these nodes expect such a collection as
        /// their tool.
        /// </summary>
        public CogToolBlockTerminalCollection Terminals
        {
            get { return Tool as CogToolBlockTerminalCollection; }
        }

        protected override CogFloatingPropertyBrowser OnCreateTerminalBrowser()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Builds the top-level items in a fixed order: a "System types" submenu, a "VisionPro
        /// types" submenu, the browse item, a separator, and then one item per recently used type.
        /// The input flag is stored in every item, so the click handlers later pick the "Input" or
        /// "Output" name prefix from the item itself.
        /// </summary>
        protected MenuItem[] GetAddTerminalsMenu(bool input)
        {
            // Start the menu
            List<MenuItem> menus = new List<MenuItem>();
            // These two group headers have no Type and no click handler; they only hold the
            // submenus filled below.
            MenuItem systemthings = new CogAddTerminalMenuItem("System types", input, null); ;
            MenuItem visionproThings = new CogAddTerminalMenuItem("VisionPro types", input, null);
            menus.Add(systemthings);
            menus.Add(visionproThings);

            // Add the popular system types
            foreach (string terminalTypeName in Settings.Default.PopularSystemTypes)
            {
                // Each type name from settings is wrapped in a CogSelectedType, and a click on its
                // item is routed to AddNewTerminal(object, EventArgs).
                CogSelectedType type = new CogSelectedType(terminalTypeName);
                MenuItem typeMenuItem = new CogAddTerminalMenuItem(input, type, AddNewTerminal);
                systemthings.MenuItems.Add(typeMenuItem);
            }

            // Add the popular vision pro types
            foreach (string terminalTypeName in Settings.Default.PopularVisionProTypes)
            {
                CogSelectedType type = new CogSelectedType(terminalTypeName);
                MenuItem typeMenuItem = new CogAddTerminalMenuItem(input, type, AddNewTerminal);
                visionproThings.MenuItems.Add(typeMenuItem);
            }

            // Add the browse menu
            MenuItem browseMenuItem = new CogBrowseMenuItem(Browse, input);
            // The browse item follows the two group submenus and opens the type selector through
            // Browse.
            menus.Add(browseMenuItem);

            // Add the separator
            menus.Add(new MenuItem("-"));

            // Add the recently used types menu
            foreach (string terminalTypeName in Settings.Default.RecentlyUsedTypes)
            {
                // Recently used types are added at the top level after the separator, and the list
                // grows through AddToRecentlyUsed calls in AddNewTerminal and OnDragDrop.
                CogSelectedType type = new CogSelectedType(terminalTypeName);
                MenuItem typeMenuItem = new CogAddTerminalMenuItem(input, type, AddNewTerminal);
                menus.Add(typeMenuItem);
            }

            // Both subclasses pass this array to AddRange on a fresh ContextMenu, so the menu is
            // rebuilt with the current settings lists each time it is requested.
            return menus.ToArray();
        }

        private void AddNewTerminal(object sender, EventArgs e)
        {
            // Reads the flag and type back from the clicked CogAddTerminalMenuItem, which was
            // built in GetAddTerminalsMenu.
            CogAddTerminalMenuItem menuItem = sender as CogAddTerminalMenuItem;
            AddNewTerminal(menuItem.IsInput, menuItem.Type);
        }

        private void Browse(object sender, EventArgs e)
        {
            // The type selector dialog runs in a separate AppDomain, which the finally block
            // unloads whether the dialog returns normally or throws.
            AppDomain isolated = AppDomain.CreateDomain("Second Domain");
            try
            {
                // Creates the dialog by assembly and type name inside the new domain and uses it
                // only through the ITypeSelectorDialog interface.
                ITypeSelectorDialog d = (ITypeSelectorDialog)isolated.CreateInstanceAndUnwrap(typeof(CogTypeSelectorDialog).Assembly.FullName,
                                                                     typeof(CogTypeSelectorDialog).FullName);

                DialogResult result = d.ShowDialog();
                // On any result other than OK, no terminal is added; the domain is still unloaded.
                if (result == DialogResult.OK)
                {
                    // The sender is the CogBrowseMenuItem, whose IsInput flag selects the name
                    // prefix; SelectedType is read here, before the domain is unloaded.
                    CogBrowseMenuItem menuItem = sender as CogBrowseMenuItem;
                    AddNewTerminal(menuItem.IsInput, d.SelectedType());
                }
            }
            finally
            {
                AppDomain.Unload(isolated);
            }
        }

        /// <summary>
        /// Picks a free name by trying the bare prefix first and then appending 1, 2, 3 and so on.
        /// For example, if "Input" and "Input1" already exist, the loop tries "Input", then
        /// "Input1", and settles on "Input2".
        /// </summary>
        private void AddNewTerminal(bool input, CogSelectedType type)
        {
            string prefix = input ? "Input" : "Output";
            int i = 1;
            string name = prefix;
            while (Terminals.Contains(name))
            {
                name = prefix + i.ToString();
                i++;
            }

            CogToolBlockTerminal newTerminal = null;
            // If constructing the terminal throws, the exception message is shown and the method
            // returns, so nothing is added and the recently used list is left unchanged.
            try
            {
                newTerminal = new CogToolBlockTerminal(name, type.GetProperType());
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Invalid CogToolBlockTerminal Construction: " + e.Message);
                return;
            }
            Terminals.Add(newTerminal);

            // A type is recorded as recently used only after its terminal has been added to the
            // collection.
            type.AddToRecentlyUsed();
        }
    }
    #endregion

    #region ToolBlockInputNode

    /// <summary>
    /// Manager node for the block's inputs, shown as "[Inputs]" and anchored right. It is neither a
    /// link source nor a link destination candidate, and it fills its children with
    /// CogToolBlockInternallOutputTerminalNode instances built from the tool's output terminal
    /// paths.
    /// </summary>
    public class CogToolBlockInputTerminalManagerNode : CogToolBlockTerminalManagerNode
    {
        /// <summary>
        /// One bitmap is loaded in the static constructor and shared by all instances of this node.
        /// </summary>
        private static readonly Bitmap image_;

        static CogToolBlockInputTerminalManagerNode()
        {
            image_ = Cognex.VisionPro.ToolGroup.Properties.Resources.blockinput.ToBitmap();
        }

        public CogToolBlockInputTerminalManagerNode(CogTreeView treeView, ICogTool tool) :
            base(treeView, tool, false, false, CogTreeView.CogNodeAnchorConstants.Right)
        {
            Text = "[Inputs]";
            Image = image_;
        }

        protected override Type[] OnGetSupportedTerminalNodeTypes()
        {
            return new Type[] { typeof(CogToolBlockInternallOutputTerminalNode) };
        }

        protected override bool AreInputTerminalsSupported()
        {
            return false;
        }

        protected override bool AreOutputTerminalsSupported()
        {
            return true;
        }

        /// <summary>
        /// This method acts only when asked for output terminals; a null path array adds no
        /// children.
        /// </summary>
        protected override void AddTerminals(bool inputTerminals)
        {
            if (!inputTerminals)
            {
                string[] outputTerminalPaths = CogToolTerminals.GetToolOutputTerminals(this.Tool);
                if (outputTerminalPaths == null) return;

                foreach (string outputTerminalPath in outputTerminalPaths)
                {
                    Nodes.Add(new CogToolBlockInternallOutputTerminalNode(this, outputTerminalPath));
                }
            }
        }

        protected override ContextMenu GetContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            // Passing true gives new terminals the names "Input", "Input1" and so on.
            menu.MenuItems.AddRange(GetAddTerminalsMenu(true));
            return menu;
        }

        #region CogToolBlockInternallOutputTerminalNode

        /// <summary>
        /// Child node for one input terminal. Remove, move and rename act on the terminal
        /// collection through Inputs, not on the tree directly.
        /// </summary>
        protected class CogToolBlockInternallOutputTerminalNode : CogOutputTerminalNode
        {
            /// <summary>
            /// Holds the tree view captured when renaming starts, so OnAfterLabelEdit can switch
            /// label editing off on that same view.
            /// </summary>
            private CogTreeView mCachedTreeView;

            public CogToolBlockInternallOutputTerminalNode(CogToolTerminalManagerNode toolNode, string terminalData) :
                base(toolNode, terminalData)
            {
                this.Image = Cognex.VisionPro.ToolGroup.Properties.Resources.blockoutput.ToBitmap();
            }

            public CogToolBlockTerminalCollection Inputs
            {
                get { return ToolNode.Tool as CogToolBlockTerminalCollection; }
            }

            /// <summary>
            /// Terminal ID taken from this node's path with an empty prefix; OnAfterLabelEdit uses
            /// it as the key when renaming.
            /// </summary>
            public string ID
            {
                get { return CogToolBlockTerminalUtil.GetToolBlockTerminalIDFromTerminalPath("", this.Path); }
            }

            protected override void Remove_Click(object sender, EventArgs e)
            {
                // Removes every selected sibling by its displayed Text; the cast expects every
                // selected sibling to be this node type.
                System.Collections.ArrayList selected = SelectedSiblingNodes;
                foreach (CogTreeNode n in selected)
                {
                    CogToolBlockInternallOutputTerminalNode terminalNode = (CogToolBlockInternallOutputTerminalNode)n;
                    Inputs.Remove(terminalNode.Text);
                }
            }

            protected override void MoveUp_Click(object sender, EventArgs e)
            {
                // Moves the terminal within the collection based on this node's tree index; for
                // example, index 2 moves to 1.
                Inputs.Move(Index, Index - 1);
            }

            protected override void MoveDown_Click(object sender, EventArgs e)
            {
                Inputs.Move(Index, Index + 1);
            }

            /// <summary>
            /// Reshapes the base menu: it removes and disposes the first CogModifyMenuItem, forces
            /// the Remove item on, and appends a Rename item. Rename is enabled only when this node
            /// is the single selected node, so it is disabled when two siblings are selected.
            /// </summary>
            protected override ContextMenu GetContextMenu()
            {
                ContextMenu menu = base.GetContextMenu();
                MenuItem toolTipMenuItem = null;
                foreach (MenuItem item in menu.MenuItems)
                {
                    if (item is CogToolTerminalManagerNode.CogTerminalNode.CogModifyMenuItem)
                    {
                        toolTipMenuItem = item;
                        break;
                    }
                }

                if (toolTipMenuItem != null)
                {
                    menu.MenuItems.Remove(toolTipMenuItem);
                    toolTipMenuItem.Dispose();
                    toolTipMenuItem = null;
                }

                MenuItem removeMenuItem = null;
                foreach (MenuItem item in menu.MenuItems)
                {
                    if (item is CogTerminalNode.CogRemoveMenuItem)
                    {
                        removeMenuItem = item;
                        break;
                    }
                }
                removeMenuItem.Enabled = true;

                ArrayList selectedNodes = SelectedSiblingNodes;
                CogTerminalNode.CogRenameMenuItem renameMenuItem = new CogTerminalNode.CogRenameMenuItem(this);
                renameMenuItem.Enabled = (selectedNodes.Count == 1) && (selectedNodes[0] == this);
                menu.MenuItems.Add(renameMenuItem);

                return menu;
            }

            protected override void Rename_Click(object sender, EventArgs e)
            {
                // Label editing is enabled for the whole tree only for the duration of this rename
                // and is turned off again in OnAfterLabelEdit.
                TreeView.LabelEdit = true;
                mCachedTreeView = TreeView;
                BeginEdit();
            }

            protected internal override void OnAfterLabelEdit(CogTreeViewBase.CogNodeLabelEditEventArgs e)
            {
                // A null label cancels silently with no message, unlike the empty, duplicate and
                // invalid-identifier cases below, which each show a message.
                if (e.Label == null)
                {
                    e.CancelEdit = true;
                }
                else if (String.IsNullOrEmpty(e.Label))
                {
                    MessageBox.Show("Terminal name cannot be empty");
                    e.CancelEdit = true;
                }
                else if (Inputs.Contains(e.Label))
                {
                    MessageBox.Show("Terminal name must be unique");
                    e.CancelEdit = true;
                }
                else if (!CogScriptSupport.IsValidVariableName(e.Label))
                {
                    MessageBox.Show("Terminal names must valid .NET variable names");
                    e.CancelEdit = true;
                }
                // The base handler runs in every case and sees whatever CancelEdit value the
                // checks above set.
                base.OnAfterLabelEdit(e);

                if (!e.CancelEdit)
                {
                    // The terminal is looked up by ID rather than by the node's text, and only its
                    // Name is changed here.
                    Inputs[ID].Name = e.Label;
                }
                // CancelEdit is forced to true even after a successful rename, so the tree never
                // applies the typed text to the node itself.
                e.CancelEdit = true;
                mCachedTreeView.LabelEdit = false;
            }
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// Manager node for the block's outputs, shown as "[Outputs]" and anchored left. It is a link
    /// destination candidate, so output terminals dragged onto it become new terminals bound to
    /// their source through OnDragDrop.
    /// </summary>
    public class CogToolBlockOutputTerminalManagerNode : CogToolBlockTerminalManagerNode
    {
        private static readonly Bitmap image_;

        static CogToolBlockOutputTerminalManagerNode()
        {
            image_ = Cognex.VisionPro.ToolGroup.Properties.Resources.blockoutput.ToBitmap();
        }

        public CogToolBlockOutputTerminalManagerNode(CogTreeView treeView, ICogTool tool) :
            base(treeView, tool, false, true, CogTreeView.CogNodeAnchorConstants.Left)
        {
            Text = "[Outputs]";
            Image = image_;
        }

        protected override Type[] OnGetSupportedTerminalNodeTypes()
        {
            return new Type[] { typeof(CogToolBlockInternalInputTerminalNode) };
        }

        protected override bool AreInputTerminalsSupported()
        {
            return true;
        }

        protected override bool AreOutputTerminalsSupported()
        {
            return false;
        }

        /// <summary>
        /// Makes no change to the base compatibility check.
        /// </summary>
        protected internal override bool IsCompatible(CogTreeNode other)
        {
            return base.IsCompatible(other);
        }

        protected override ContextMenu GetContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            // Passing false gives new terminals the names "Output", "Output1" and so on.
            menu.MenuItems.AddRange(GetAddTerminalsMenu(false));
            return menu;
        }

        #region CogToolBlockInternalInputTerminalNode

        /// <summary>
        /// Child node for one output terminal. It follows the same remove, move, menu and rename
        /// rules as the inputs' child node, but acts on Outputs and hands the data-binding callback
        /// to its base.
        /// </summary>
        protected class CogToolBlockInternalInputTerminalNode : CogInputTerminalNode
        {
            /// <summary>
            /// Holds the tree view captured in Rename_Click so OnAfterLabelEdit can switch label
            /// editing off on it.
            /// </summary>
            private CogTreeView mCachedTreeView;

            public CogToolBlockInternalInputTerminalNode(CogToolTerminalManagerNode toolNode, string terminalData, CogDataBindingNode.UpdateDataBindingDelegate updateDataBindingCallback) :
                base(toolNode, terminalData, updateDataBindingCallback)
            {
                this.Image = Cognex.VisionPro.ToolGroup.Properties.Resources.blockinput.ToBitmap();
            }

            public CogToolBlockTerminalCollection Outputs
            {
                get { return ToolNode.Tool as CogToolBlockTerminalCollection; }
            }

            public string ID
            {
                get { return CogToolBlockTerminalUtil.GetToolBlockTerminalIDFromTerminalPath("", this.Path); }
            }

            /// <summary>
            /// Removes each selected sibling by its Text; the cast expects every selected sibling
            /// to be this node type.
            /// </summary>
            protected override void Remove_Click(object sender, EventArgs e)
            {
                System.Collections.ArrayList selected = SelectedSiblingNodes;
                foreach (CogTreeNode n in selected)
                {
                    CogToolBlockInternalInputTerminalNode terminalNode = (CogToolBlockInternalInputTerminalNode)n;
                    Outputs.Remove(terminalNode.Text);
                }
            }

            protected override void MoveUp_Click(object sender, EventArgs e)
            {
                Outputs.Move(Index, Index - 1);
            }

            protected override void MoveDown_Click(object sender, EventArgs e)
            {
                Outputs.Move(Index, Index + 1);
            }

            /// <summary>
            /// Same menu reshaping as the inputs' node: Modify is dropped, Remove is forced on, and
            /// Rename is enabled only for a single selection that is this node.
            /// </summary>
            protected override ContextMenu GetContextMenu()
            {
                ContextMenu menu = base.GetContextMenu();
                MenuItem toolTipMenuItem = null;
                foreach (MenuItem item in menu.MenuItems)
                {
                    if (item is CogToolTerminalManagerNode.CogTerminalNode.CogModifyMenuItem)
                    {
                        toolTipMenuItem = item;
                        break;
                    }
                }

                if (toolTipMenuItem != null)
                {
                    menu.MenuItems.Remove(toolTipMenuItem);
                    toolTipMenuItem.Dispose();
                    toolTipMenuItem = null;
                }

                MenuItem removeMenuItem = null;
                foreach (MenuItem item in menu.MenuItems)
                {
                    if (item is CogTerminalNode.CogRemoveMenuItem)
                    {
                        removeMenuItem = item;
                        break;
                    }
                }
                removeMenuItem.Enabled = true;

                ArrayList selectedNodes = SelectedSiblingNodes;
                CogTerminalNode.CogRenameMenuItem renameMenuItem = new CogTerminalNode.CogRenameMenuItem(this);
                renameMenuItem.Enabled = (selectedNodes.Count == 1) && (selectedNodes[0] == this);
                menu.MenuItems.Add(renameMenuItem);

                return menu;
            }

            protected override void Rename_Click(object sender, EventArgs e)
            {
                TreeView.LabelEdit = true;
                mCachedTreeView = TreeView;
                BeginEdit();
            }

            /// <summary>
            /// Same validation order as the inputs' node (null, empty, duplicate, invalid
            /// identifier); a successful rename changes only Outputs[ID].Name, and the edit itself
            /// is always cancelled.
            /// </summary>
            protected internal override void OnAfterLabelEdit(CogTreeViewBase.CogNodeLabelEditEventArgs e)
            {
                if (e.Label == null)
                {
                    e.CancelEdit = true;
                }
                else if (String.IsNullOrEmpty(e.Label))
                {
                    MessageBox.Show("Terminal name cannot be empty");
                    e.CancelEdit = true;
                }
                else if (Outputs.Contains(e.Label))
                {
                    MessageBox.Show("Terminal name must be unique");
                    e.CancelEdit = true;
                }
                else if (!CogScriptSupport.IsValidVariableName(e.Label))
                {
                    MessageBox.Show("Terminal names must valid .NET variable names");
                    e.CancelEdit = true;
                }
                base.OnAfterLabelEdit(e);

                if (!e.CancelEdit)
                {
                    Outputs[ID].Name = e.Label;
                }
                e.CancelEdit = true;
                mCachedTreeView.LabelEdit = false;
            }
        }

        #endregion

        #region Drag/Drop code
        /// <summary>
        /// A drop is handled only when Link is allowed and the dragged node is a compatible
        /// CogOutputTerminalNode. The new terminal's type comes from a cast on the source path when
        /// it resolves, and otherwise from the return type of the last member in the path.
        /// </summary>
        protected internal override void OnDragDrop(DragEventArgs e)
        {
            if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link))
            {
                CogOutputTerminalNode sourceNode = GetNodeFromDataObject(e.Data) as CogOutputTerminalNode;

                if (IsCompatible(sourceNode))
                {
                    if (sourceNode != null)
                    {
                        CogToolBlockTerminal newTerminal = null;

                        // The terminal name starts from a variable name built from the source
                        // node's text and is made unique further below.
                        string varName = CogScriptSupport.MakeVariableName(sourceNode.Text);
                        string[] pathSegments = CogToolTerminals.SplitPath(sourceNode.Path);
                        string lastPathSegment = pathSegments[pathSegments.Length - 1];
                        // When the last segment is a cast expression, its destination type is
                        // used; if that type name does not resolve, newTerminal stays null and the
                        // fallback below runs.
                        if (CogToolTerminals.IsFormattedAsCast(lastPathSegment))
                        {
                            string destTypeName = CogToolTerminals.GetCastExpressionDestinationTypeName(lastPathSegment);
                            Type destType = CogTypeResolveUtils.ResolveType(destTypeName);
                            if (destType != null)
                            {
                                newTerminal = new CogToolBlockTerminal(varName, destType);
                            }
                        }

                        if (newTerminal == null)
                        {
                            // Fallback: the source path is resolved to a member chain, and the
                            // last member's return type is used, unwrapped when it is a
                            // CogTypeInfo.
                            MemberInfo[] pathChainForCogType = 
                                CogToolTerminals.ConvertPathToMemberInfos(sourceNode.Subject, sourceNode.Path);
                            Type cogType = CogToolTerminals.GetReturnType(pathChainForCogType[pathChainForCogType.Length - 1]);
                            CogToolTerminals.CogTypeInfo typeInfo = cogType as CogToolTerminals.CogTypeInfo;
                            if (typeInfo != null)
                            {
                                cogType = typeInfo.WrappedType;
                            }
                            newTerminal = new CogToolBlockTerminal(varName, cogType);
                        }

                        if (newTerminal != null)
                        {
                            //Build a unique name for the terminal
                            int i = 1;
                            string oldName = newTerminal.Name;
                            // Appends 1, 2 and so on to the base name until it is free; for
                            // example, if "Score" is taken, the terminal becomes "Score1", or
                            // "Score2" if that is taken too.
                            while (Terminals.Contains(newTerminal.Name))
                            {
                                newTerminal.Name = oldName + i.ToString();
                                i++;
                            }

                            Terminals.Add(newTerminal);

                            // Binds the new terminal's value, cast to its type name with
                            // strong-name details removed, to the source subject and path. For a
                            // System.Double terminal, the destination path reads
                            // Item["<ID>"].Value.(System.Double).
                            CogDataBinding binding = Terminals.DataBindings.Add(
                                "Item[\"" + newTerminal.ID + "\"].Value.(" +
                                CogTypeResolveUtils.RemoveStrongNameDetails(newTerminal.ValueType.FullName) +
								")", sourceNode.Subject, sourceNode.Path);
							// The value type is recorded by its assembly-qualified name, so it
							// appears in the recently used part of later add menus.
							CogSelectedType type = new CogSelectedType(newTerminal.ValueType.AssemblyQualifiedName);
							type.AddToRecentlyUsed();

							// Locates the tree node created for the new binding and scrolls it
							// into view when it is found.
							CogTerminalNode terminalNode = FindTerminalNode(binding, true);
                            if (terminalNode != null)
                            {
                                terminalNode.EnsureVisible();
                            }
                        }
                    }
                }
            }
            // The Link flag is added to the effect whether or not a terminal was created.
            e.Effect |= DragDropEffects.Link;
        }

        #endregion

        /// <summary>
        /// This method acts only when asked for input terminals; the paths come from
        /// GetToolInputTerminals, and each child gets InputTerminal_UpdateDataBinding as its
        /// binding callback.
        /// </summary>
        protected override void AddTerminals(bool inputTerminals)
        {
            if (inputTerminals)
            {
                string[] outputTerminalPaths = CogToolTerminals.GetToolInputTerminals(this.Tool);
                if (outputTerminalPaths == null) return;

                foreach (string outputTerminalPath in outputTerminalPaths)
                {
                    Nodes.Add(new CogToolBlockInternalInputTerminalNode(this, outputTerminalPath, InputTerminal_UpdateDataBinding));
                }
            }
        }
    }

    /// <summary>
    /// Menu item that carries the input/output flag and the chosen type to the shared click
    /// handler; its text is always prefixed with "Add new ".
    /// </summary>
    internal class CogAddTerminalMenuItem : MenuItem
    {
        public readonly bool IsInput;
        public readonly CogSelectedType Type;

        /// <summary>
        /// Used for type entries; the label comes from the type's display name.
        /// </summary>
        public CogAddTerminalMenuItem(bool input, CogSelectedType type, EventHandler onClick) : base("Add new " + type.GetTypeDisplayName(), onClick)
        {
            this.IsInput = input;
            this.Type = type;
        }

        /// <summary>
        /// Used for group headers; Type is null, so such an item must not be routed to the
        /// type-based AddNewTerminal.
        /// </summary>
        public CogAddTerminalMenuItem(string text, bool input, EventHandler onClick) : base("Add new " + text, onClick)
        {
            this.IsInput = input;
            this.Type = null;
        }
    }

    /// <summary>
    /// Browse item whose localized text comes from a resource key; it stores only the input/output
    /// flag that Browse reads.
    /// </summary>
    internal class CogBrowseMenuItem : MenuItem
    {
        public readonly bool IsInput;
        public CogBrowseMenuItem(EventHandler onClick, bool input) : base(CogLocalizer.GetString(typeof(CogResourceKeys), "RkmnuBrowse"), onClick)
        {
            this.IsInput = input;
        }
    }
}
