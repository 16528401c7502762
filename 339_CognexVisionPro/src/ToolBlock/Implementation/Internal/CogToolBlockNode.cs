/*
 * Shows a tool block as a node in a VisionPro tree view, with child nodes for its input and output
 * terminals. The constructor subscribes to the block's Changed event and its UserData dictionary
 * events. Those handlers, together with OnLoading, call UpdateNodeIcon so the node's image follows
 * the block's protection state and script language. Dispose and OnUnloaded remove the
 * subscriptions. Dropping another tool's output terminal onto the node creates a new block input
 * bound to that output. The context menu adds typed inputs or outputs, and the nested terminal
 * node classes remove, reorder and rename the block's terminals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ToolBlock.Implementation.Internal
{
    /// <summary>
    /// Tree node bound to a CogToolBlock; the block is reached through the base Tool property and
    /// cast by ToolBlock.
    /// </summary>
    public class CogToolBlockNode : CogToolNode
    {
        /// <summary>
        /// The base constructor already receives toolBlock before the checks run. A null tool or
        /// any type other than CogToolBlock then throws ArgumentException, so later members can
        /// rely on ToolBlock being non-null.
        /// </summary>
        public CogToolBlockNode(CogTreeView treeView, ICogTool toolBlock)
            : base(treeView, toolBlock, CogTreeView.CogNodeAnchorConstants.None, false, true)
        {
            if (toolBlock == null)
            {
                throw new ArgumentException("Supplied tool cannot be null");
            }
            else if (!(toolBlock is CogToolBlock))
            {
                throw new ArgumentException("Supplied tool must be of type CogToolBlock");
            }
            ((ICogChangedEvent)toolBlock).Changed += toolBlock_Changed;
            AttachUserDataEvents();
        }

        /// <summary>
        /// Hooks all four UserData dictionary events; each handler may refresh the icon. A null
        /// Tool subscribes nothing.
        /// </summary>
        private void AttachUserDataEvents()
        {
            if (Tool != null)
            {
                Tool.UserData.Cleared += new EventHandler(UserData_Cleared);
                Tool.UserData.InsertedItem += new CogDictionaryInsertEventHandler(UserData_InsertedItem);
                Tool.UserData.RemovedItem += new CogDictionaryRemoveEventHandler(UserData_RemovedItem);
                Tool.UserData.ReplacedItem += new CogDictionaryReplaceEventHandler(UserData_ReplacedItem);
            }
        }

        /// <summary>
        /// Removes the handlers hooked in AttachUserDataEvents. New delegate instances compare
        /// equal by target and method, so they unsubscribe the originals. Unlike Attach there is no
        /// null check, so Tool must be non-null here.
        /// </summary>
        private void DetachUserDataEvents()
        {
            Tool.UserData.Cleared -= new EventHandler(UserData_Cleared);
            Tool.UserData.InsertedItem -= new CogDictionaryInsertEventHandler(UserData_InsertedItem);
            Tool.UserData.RemovedItem -= new CogDictionaryRemoveEventHandler(UserData_RemovedItem);
            Tool.UserData.ReplacedItem -= new CogDictionaryReplaceEventHandler(UserData_ReplacedItem);
        }

        void UserData_InsertedItem(object sender, CogDictionaryInsertEventArgs e)
        {
            // Non-string keys become an empty string, which never matches. Only the
            // "_guiAccessInfo" key leads to an icon refresh.
            string key = (e.Key is string) ? (string)e.Key : "";
            if (key == "_guiAccessInfo" || key == "_guiAccessInfo")
            {
                UpdateNodeIcon();
            }
        }

        void UserData_ReplacedItem(object sender, CogDictionaryReplaceEventArgs e)
        {
            // Same key filter as on insert: only a replaced "_guiAccessInfo" entry refreshes the
            // icon.
            string key = (e.Key is string) ? (string)e.Key : "";
            if (key == "_guiAccessInfo" || key == "_guiAccessInfo")
            {
                UpdateNodeIcon();
            }
        }

        void UserData_RemovedItem(object sender, CogDictionaryRemoveEventArgs e)
        {
            // Removing the "_guiAccessInfo" entry can change the icon, so it is refreshed. Other
            // keys are ignored.
            string key = (e.Key is string) ? (string)e.Key : "";
            if (key == "_guiAccessInfo" || key == "_guiAccessInfo")
            {
                UpdateNodeIcon();
            }
        }

        /// <summary>
        /// A clear can drop any key, so the icon is refreshed without checking what was removed.
        /// </summary>
        void UserData_Cleared(object sender, EventArgs e)
        {
            UpdateNodeIcon();
        }

        #region IDisposable Members

        /// <summary>
        /// Unsubscribes from the block before base.Dispose so no handler runs against a disposed
        /// node.
        /// </summary>
        public override void Dispose()
        {
            ToolBlock.Changed -= toolBlock_Changed;
            DetachUserDataEvents();

            base.Dispose();
        }

        #endregion

        #region Node Properties

        public CogToolBlock ToolBlock
        {
            // The as-cast yields null for any other tool type. The constructor rejects such tools.
            get { return Tool as CogToolBlock; }
        }

        #endregion

        #region CogToolNode Overrides

        protected internal override void OnLoaded()
        {
            base.OnLoaded();
        }

        protected internal override void OnUnloaded()
        {
            // Only the Changed handler is removed here; the UserData handlers stay attached until
            // Dispose.
            ToolBlock.Changed -= toolBlock_Changed;

            base.OnUnloaded();
        }

        protected override bool AreInputTerminalsSupported()
        {
            // Both input and output terminal kinds are reported as supported; AddTerminals builds
            // the child nodes for each kind.
            return true;
        }

        protected override bool AreOutputTerminalsSupported()
        {
            return true;
        }

        protected override Type[] SupportedSubNodeTypes()
        {
            // Terminal nodes are the only sub-node type listed.
            return new Type[] { typeof(CogToolTerminalManagerNode.CogTerminalNode) };
        }

        #endregion
        #region CogToolNode Overrides

        // NodeParent event handlers
        protected internal override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
        }

        protected internal override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
        }
        protected internal override void OnDragDrop(DragEventArgs e)
        {
            // Only a drag that allows Link is handled. The dragged node must be an output terminal
            // that IsCompatible accepts; otherwise nothing is created.
            if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link))
            {
                // drop the captured node here.
                CogToolTerminalManagerNode.CogOutputTerminalNode oNode = GetNodeFromDataObject(e.Data) as CogToolTerminalManagerNode.CogOutputTerminalNode;
                if (oNode != null && IsCompatible(oNode))
                {
                    {
                        CogToolBlockTerminal newTerm = null;

                        // Get a variable name of the given terminal
                        string varName = CogScriptSupport.MakeVariableName(oNode.Text);

                        //first of all, we don't care about literal cast terminalsm
                        //and since the thing we got is an output terminal of something
                        //we know we're probably dealing with a cast expression or a Tool
                        //we'll start by seeing if it's a cast expression, and if not, we'll go
                        //with the original formulation.
                        string[] terms = CogToolTerminals.SplitPath(oNode.Path);
                        // The last segment of the terminal path decides the value type. If it is a
                        // cast expression, its destination type is used.
                        string castEx = terms[terms.Length - 1];
                        if (CogToolTerminals.IsFormattedAsCast(castEx))
                        {
                            //this is a cast.  Let's take the name of the type.
                            string typename = CogToolTerminals.GetCastExpressionDestinationTypeName(castEx);
                            Type t = CogTypeResolveUtils.ResolveType(typename);

                            // If the cast's type name cannot be resolved, newTerm stays null and
                            // the member-info branch below decides the type.
                            if (t != null)
                            {
                                newTerm = new CogToolBlockTerminal(varName, t);
                            }
                        }


                        if (newTerm == null)
                        {
                            // Create a new terminal object
                            MemberInfo[] infos = CogToolTerminals.ConvertPathToMemberInfos(oNode.Subject, oNode.Path);
                            // The type comes from what the last member on the path returns, and a
                            // CogTypeInfo is replaced by the type it wraps.
                            Type termType = CogToolTerminals.GetReturnType(infos[infos.Length - 1]);
                            CogToolTerminals.CogTypeInfo ti = termType as CogToolTerminals.CogTypeInfo;
                            if (ti != null)
                                termType = ti.WrappedType;
                            newTerm = new CogToolBlockTerminal(varName, termType);
                        }

                        if (newTerm != null)
                        {
                            // Appends 1, 2, … to the variable name until it is unused among
                            // Inputs. Example: with "Result" and "Result1" present, the check
                            // fails at "Result", then at "Result1", and the terminal becomes
                            // "Result2".
                            int counter = 1;
                            string defaultName = newTerm.Name;
                            while (ToolBlock.Inputs.Contains(newTerm.Name))
                            {
                                newTerm.Name = defaultName + counter;
                                counter++;
                            }

                            // The terminal is added before the binding because the binding's
                            // destination path embeds newTerm.ID.
                            ToolBlock.Inputs.Add(newTerm);

                            // Binds the new input to the dragged output. The destination has the
                            // form Inputs.Item["<ID>"].Value.(<type name>), and the source is the
                            // dragged node's Subject and Path.
                            CogDataBinding newBinding = ToolBlock.DataBindings.Add("Inputs.Item[\"" + newTerm.ID + "\"].Value.(" + CogTypeResolveUtils.RemoveStrongNameDetails(newTerm.ValueType.FullName) + ")", oNode.Subject, oNode.Path);

                            // Records the type in the recently used list, which
                            // GetAddTerminalsMenu lists at the end of the Add Input and Add Output
                            // menus.
                            CogSelectedType st = new CogSelectedType(newTerm.ValueType.AssemblyQualifiedName);
                            st.AddToRecentlyUsed();
                            // Scrolls to the child node created for the new binding, if one is
                            // found.
                            CogToolTerminalManagerNode.CogTerminalNode node = FindTerminalNode(newBinding, true);
                            if (node != null)
                            {
                                node.EnsureVisible();
                            }

                        }
                    }
                }
            }
            // Link is added to the effect on every call, even when no terminal was created.
            e.Effect |= DragDropEffects.Link;
        }

        protected internal override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
        }

        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            base.OnGiveFeedback(e);
        }

        protected internal override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
        }

        // NodeOperations virtual methods
        protected internal override bool IsCompatible(CogTreeNode other)
        {
            // Dropping a node onto its own parent block is rejected.
            if (other.Parent == this)
                return false;

            // A protected block accepts no drops, so no terminal can be added by dragging.
            if (CogGuiProtectUtils.IsProtected(Tool))
            {
                return false;
            }

            CogToolTerminalManagerNode.CogOutputTerminalNode oNode = other as CogToolTerminalManagerNode.CogOutputTerminalNode;
            if (oNode != null)
            {
                // The check is an exact type match, so outputs under a subclass of
                // CogUserToolOutputTerminalManagerNode are not rejected here.
                if (oNode.Parent != null && ((object)oNode.Parent).GetType() == typeof(CogUserToolOutputTerminalManagerNode))
                {
                    return false;
                }
            }

            // Nodes passing these checks are judged by the base class.
            return base.IsCompatible(other);
        }

        protected override void AddTerminals(bool inputTerminals)
        {
            if (inputTerminals)
            {
                // A null terminal list adds no input child nodes.
                string[] terms = CogToolTerminals.GetToolInputTerminals(Tool);
                if (terms == null)
                {
                    return;
                }
                foreach (string term in terms)
                {
                    // Each input node receives InputTerminal_UpdateDataBinding as its callback for
                    // data-binding updates.
                    Nodes.Add(new CogToolBlockExternalInputTerminalNode(this, term, new CogDataBindingNode.UpdateDataBindingDelegate(InputTerminal_UpdateDataBinding)));
                }
            }
            else
            {
                // A null terminal list adds no output child nodes.
                string[] terms = CogToolTerminals.GetToolOutputTerminals(Tool);
                if (terms == null)
                {
                    return;
                }
                foreach (string term in terms)
                {
                    Nodes.Add(new CogToolBlockExternalOutputTerminalNode(this, term));
                }
            }


        }

        #endregion

        protected override ContextMenu GetContextMenu()
        {
            // The item at index 5 of the base menu is taken out. The base menu must have at least
            // six items or this indexer throws.
            ContextMenu cm = base.GetContextMenu();

            //find the items we want to remove
            MenuItem CogMenuExternalInputAdd = cm.MenuItems[5];

            //do the removal...eek
            cm.MenuItems.Remove(CogMenuExternalInputAdd);

           
            if (CogMenuExternalInputAdd != null)
            {
                cm.MenuItems.Remove(CogMenuExternalInputAdd);
                CogMenuExternalInputAdd.Dispose();
                CogMenuExternalInputAdd = null;
            }

            // Merge orders 2002 and 2003 decide where Add Input and Add Output land when merged
            // into the menu.
            MenuItem addInput = new MenuItem("Add Input");
            addInput.MergeOrder = 2002;
            addInput.MenuItems.AddRange(GetAddTerminalsMenu(true));

            MenuItem addOutput = new MenuItem("Add Output");
            addOutput.MergeOrder = 2003;
            addOutput.MenuItems.AddRange(GetAddTerminalsMenu(false));

            MergeMenuItem(addInput, cm);
            MergeMenuItem(addOutput, cm);

            // On a protected block both submenus still appear but are disabled.
            bool isProtected = CogGuiProtectUtils.IsProtected(ToolBlock);
            if (isProtected)
            {
                addInput.Enabled = false;
                addOutput.Enabled = false;
            }
            return cm;
        }

        protected internal override void OnLoading()
        {
            base.OnLoading();

            // Sets the first icon when the node loads; later changes arrive through the event
            // handlers.
            UpdateNodeIcon();
        }

        /// <summary>
        /// Builds one Add Input or Add Output submenu. It contains "System type" and "VisionPro
        /// type" groups filled from the popular-type settings, a Browse item, a separator and then
        /// the recently used types. Every type item carries the input flag and shares the
        /// AddNewTerminal handler.
        /// </summary>
        private MenuItem[] GetAddTerminalsMenu(bool input)
        {
            List<MenuItem> menus = new List<MenuItem>();

            // The group items get a null handler; only their child type items add terminals.
            MenuItem defaultSystemTermTypes = new CogAddTerminalMenuItem("System type", input, null);
            MenuItem defaultVisionProTermTypes = new CogAddTerminalMenuItem("VisionPro type", input, null);
            menus.Add(defaultSystemTermTypes);
            menus.Add(defaultVisionProTermTypes);

            foreach (string typeName in ToolGroup.Properties.Settings.Default.PopularSystemTypes)
            {
                CogSelectedType t = new CogSelectedType(typeName);

                MenuItem newMenu = new CogAddTerminalMenuItem(input, t, new EventHandler(AddNewTerminal));
                defaultSystemTermTypes.MenuItems.Add(newMenu);
            }
            foreach (string typeName in ToolGroup.Properties.Settings.Default.PopularVisionProTypes)
            {
                CogSelectedType t = new CogSelectedType(typeName);

                MenuItem newMenu = new CogAddTerminalMenuItem(input, t, new EventHandler(AddNewTerminal));
                defaultVisionProTermTypes.MenuItems.Add(newMenu);
            }


            MenuItem browseSubMenu = new CogBrowseMenuItem(new EventHandler(Browse), input);
            menus.Add(browseSubMenu);

            // A MenuItem whose text is "-" shows as a separator line in WinForms.
            menus.Add(new MenuItem("-"));

            foreach (string typeName in ToolGroup.Properties.Settings.Default.RecentlyUsedTypes)
            {
                CogSelectedType t = new CogSelectedType(typeName);

                MenuItem newMenu = new CogAddTerminalMenuItem(input, t, new EventHandler(AddNewTerminal));
                menus.Add(newMenu);
            }
            return menus.ToArray();
        }

        private void AddNewTerminal(object sender, EventArgs e)
        {
            // The sender item carries both the direction (IsInput) and the type, so one handler
            // serves every type item.
            CogAddTerminalMenuItem menuItem = sender as CogAddTerminalMenuItem;

            AddNewTerminal(menuItem.IsInput, menuItem.Type);
        }

        private void Browse(object sender, EventArgs e)
        {
            
            // The type selector runs in a separate AppDomain. Assemblies loaded while browsing are
            // unloaded with that domain in the finally block.
            AppDomain newDomain = AppDomain.CreateDomain("Second Domain");

            try
            {
                // CreateInstanceAndUnwrap returns a proxy to the dialog in the other domain. The
                // selected type is read through that proxy before the domain unloads.
                ITypeSelectorDialog newTypeSelector = (ITypeSelectorDialog)newDomain.CreateInstanceAndUnwrap(typeof(CogTypeSelectorDialog).Assembly.FullName,
                                                                                       typeof(CogTypeSelectorDialog).FullName);
                DialogResult res = newTypeSelector.ShowDialog();
                if (res == DialogResult.OK)
                {
                    CogBrowseMenuItem menuItem = sender as CogBrowseMenuItem;
                    // The chosen type is added only on OK; any other result adds nothing.
                    AddNewTerminal(menuItem.IsInput, newTypeSelector.SelectedType());
                    
                }
            }
            finally
            {
                AppDomain.Unload(newDomain);
            }
        }

        private void AddNewTerminal(bool input, CogSelectedType type)
        {
            // Picks the first free name among "Input", "Input1", "Input2", … (or the Output
            // forms). Example: with "Input" and "Input1" taken, the loop tries "Input1", then
            // settles on "Input2". Only the collection being added to is checked.
            string baseName = input ? "Input" : "Output";
            int baseCount = 1;
            string name = baseName;

            CogToolBlockTerminalCollection terms = input ? ToolBlock.Inputs : ToolBlock.Outputs;

            while (terms.Contains(name))
            {
                name = baseName + baseCount.ToString();
                baseCount++;
            }

            CogToolBlockTerminal term = null;
            try
            {
                // If the type cannot be resolved into a terminal, an error is shown and nothing is
                // added or recorded as recently used.
                term = new CogToolBlockTerminal(name, type.GetProperType());
            }
            catch (Exception exc)
            {
                MessageBox.Show("Invalid CogToolBlockTerminal Construction: " + exc.Message);
                return;
            }

            terms.Add(term);
            // The type is recorded as recently used only after the terminal is added.
            type.AddToRecentlyUsed();
        }

        private void UpdateNodeIcon()
        {
            // The protected icon takes precedence over the script-language icons.
            if (CogGuiProtectUtils.IsProtected(ToolBlock))
            {
                this.Image = ToolGroup.Properties.Resources.CogToolBlockProtected.ToBitmap();
            }
            else
            {
                if (ToolBlock.Script != null)
                {
                    // A script in C# or VB gets its matching icon. A script in any other language
                    // leaves the current image unchanged.
                    if (ToolBlock.Script.Language == CogScriptLanguageConstants.CSharp)
                    {
                        this.Image = ToolGroup.Properties.Resources.CogToolBlockCS.ToBitmap();
                    }
                    if (ToolBlock.Script.Language == CogScriptLanguageConstants.VB)
                    {
                        this.Image = ToolGroup.Properties.Resources.CogToolBlockVB.ToBitmap();
                    }
                }
                else
                {
                    this.Image = ToolGroup.Properties.Resources.CogToolBlock.ToBitmap();
                }
            }
        }

        void toolBlock_Changed(object sender, CogChangedEventArgs e)
        {
            // Only changes whose StateFlags include the bit with value 128 refresh the icon. All
            // other changes are ignored.
            if ((e.StateFlags & 128L) != 0)
            {
                UpdateNodeIcon();
            }
        }

        /// <summary>
        /// Child node for one of the block's outputs. Its menu drops Modify and adds Rename, and
        /// its move and rename actions act on ToolBlock.Outputs.
        /// </summary>
        protected class CogToolBlockExternalOutputTerminalNode : CogToolTerminalManagerNode.CogOutputTerminalNode
        {
            public CogToolBlockExternalOutputTerminalNode(CogToolTerminalManagerNode toolNode,
                                                          string terminalData)
                : base(toolNode, terminalData)
            {
                this.Image = ToolGroup.Properties.Resources.blockoutput.ToBitmap();
            }

            #region Node Properties

            public string ID
            {
                get
                {
                    // The terminal ID is taken from the node's Path relative to the "Outputs."
                    // prefix, and indexes the Outputs collection in the move and rename handlers.
                    return CogToolBlockTerminalUtil.GetToolBlockTerminalIDFromTerminalPath("Outputs.", Path);
                }
            }

            public CogToolBlockTerminalCollection Outputs
            {
                get
                {
                    // The cast assumes the owning ToolNode is a CogToolBlockNode, which holds for
                    // nodes created in AddTerminals.
                    return ((CogToolBlockNode)ToolNode).ToolBlock.Outputs;
                }
            }

            public CogToolBlockTerminalCollection Inputs
            {
                get
                {
                    return ((CogToolBlockNode)ToolNode).ToolBlock.Inputs;
                }
            }

            #endregion

            #region CogToolTerminalNode

            // NodeEvents virtual properties
            protected override void Remove_Click(object sender, EventArgs e)
            {
                // Acts on every selected sibling, not just this node. Each output or input
                // terminal node is removed from its own collection by its Text, so a mixed
                // selection works.
                ArrayList nodes = SelectedSiblingNodes;

                foreach (CogTreeNode node in nodes)
                {
                    CogToolBlockNode.CogToolBlockExternalOutputTerminalNode onode =
                        node as CogToolBlockNode.CogToolBlockExternalOutputTerminalNode;
                    if (onode != null)
                    {
                        Outputs.Remove(onode.Text);
                        continue;
                    }
                    CogToolBlockNode.CogToolBlockExternalInputTerminalNode inode =
                        node as CogToolBlockNode.CogToolBlockExternalInputTerminalNode;
                    if (inode != null)
                    {
                        Inputs.Remove(inode.Text);
                    }
                }
            }

            protected override ContextMenu GetContextMenu()
            {
                // Protection is read once and applied to both Remove and Rename.
                bool isProtected = CogGuiProtectUtils.IsProtected(ToolNode.Tool);
                ContextMenu cm = base.GetContextMenu();

                // There is no modify capability for this terminal.
                MenuItem modifyItem = GetMenuItemByType(cm, typeof(CogToolTerminalManagerNode.CogTerminalNode.CogModifyMenuItem));
                if (modifyItem != null)
                {
                    cm.MenuItems.Remove(modifyItem);
                    modifyItem.Dispose();
                    modifyItem = null;
                }

                MenuItem removeItem = GetMenuItemByType(cm, typeof(CogToolTerminalManagerNode.CogTerminalNode.CogRemoveMenuItem));
                if (removeItem != null)
                {
                    removeItem.Enabled = !isProtected;
                }

                ArrayList selectedNodes = SelectedSiblingNodes;

                CogRenameMenuItem renameMenuItem = new CogRenameMenuItem(this);
                // Rename is enabled only when this node is the single selected node and the block
                // is not protected.
                renameMenuItem.Enabled = (selectedNodes.Count == 1 && selectedNodes[0] == this) && !isProtected;
                cm.MenuItems.Add(renameMenuItem);

                return cm;
            }

            protected override void MoveUp_Click(object sender, EventArgs e)
            {
                CogToolBlockTerminal term = Outputs[ID];
                int index = Outputs.IndexOf(term);
                // The first terminal cannot move up. Otherwise it swaps one place toward the
                // front, e.g. index 2 moves to 1.
                if (index == 0)
                {
                    return;
                }
                Outputs.Move(index, index - 1);
            }

            protected override void MoveDown_Click(object sender, EventArgs e)
            {
                CogToolBlockTerminal term = Outputs[ID];
                int index = Outputs.IndexOf(term);
                // The last terminal, at index Count - 1, cannot move down. Otherwise it moves one
                // place toward the end.
                if (index == Outputs.Count - 1)
                {
                    return;
                }
                Outputs.Move(index, index + 1);
            }

            protected override void Rename_Click(object sender, EventArgs e)
            {
                this.TreeView.LabelEdit = true;
                // The tree view is cached so OnAfterLabelEdit can turn label editing back off.
                mCachedTreeView = this.TreeView;
                BeginEdit();
            }

            CogTreeView mCachedTreeView;
            protected internal override void OnAfterLabelEdit(CogTreeViewBase.CogNodeLabelEditEventArgs e)
            {
                // The checks run in order and the first failure cancels: null (edit abandoned, no
                // message), empty text, a name already used by an input, an invalid .NET variable
                // name, and a name already used by an output.
                if (e.Label == null)
                {
                    // just cancel as no change is required.
                    e.CancelEdit = true;
                }
                else if (string.IsNullOrEmpty(e.Label))
                {
                    MessageBox.Show("Terminal name cannot be empty");
                    e.CancelEdit = true;
                }
                else if (Inputs.Contains(e.Label))
                {
                    // don't let the edit go through because there is already a variable with the name 
                    MessageBox.Show("Terminal name must be unique");
                    e.CancelEdit = true;
                }
                else if (!CogScriptSupport.IsValidVariableName(e.Label))
                {
                    // don't let the edit go through because it would not be a .NET compatible script variables
                    MessageBox.Show("Terminal names must valid .NET variable names");
                    e.CancelEdit = true;
                }
                else if (Outputs.Contains(e.Label))
                {
                    MessageBox.Show("Terminal name must be unique");
                    e.CancelEdit = true;
                }
                // The base handler sees the edit's cancel state before the terminal is renamed.
                base.OnAfterLabelEdit(e);
                if (!e.CancelEdit)
                {
                    // A valid new name is applied to the output terminal found by ID, not to the
                    // node's label.
                    Outputs[ID].Name = e.Label;
                }

                // disallow edit...
                e.CancelEdit = true;
                // The edit is always cancelled afterward, so the typed text never goes straight
                // onto the node, and label editing is switched off again.
                mCachedTreeView.LabelEdit = false;
            }
            #endregion
        }

        /// <summary>
        /// Child node for one of the block's inputs. It mirrors the output node, but its move and
        /// rename actions act on ToolBlock.Inputs.
        /// </summary>
        protected class CogToolBlockExternalInputTerminalNode : CogToolTerminalManagerNode.CogInputTerminalNode
        {
            public CogToolBlockExternalInputTerminalNode(CogToolTerminalManagerNode toolNode,
                                                         string terminalData,
                                                         CogDataBindingNode.UpdateDataBindingDelegate updateDataBindingCallback)
                : base(toolNode, terminalData, updateDataBindingCallback)
            {
                this.Image = ToolGroup.Properties.Resources.blockinput.ToBitmap();
            }

            #region NodeProperties

            public string ID
            {
                get
                {
                    // The ID is taken from the node's Path relative to the "Inputs." prefix and is
                    // used to look up the terminal in Inputs.
                    return CogToolBlockTerminalUtil.GetToolBlockTerminalIDFromTerminalPath("Inputs.", Path);
                }
            }

            public CogToolBlockTerminalCollection Outputs
            {
                get
                {
                    return ((CogToolBlockNode)ToolNode).ToolBlock.Outputs;
                }
            }

            public CogToolBlockTerminalCollection Inputs
            {
                get
                {
                    return ((CogToolBlockNode)ToolNode).ToolBlock.Inputs;
                }
            }


            #endregion

            #region CogToolTerminalNode Overrides

            // NodeEvents
            protected override void Remove_Click(object sender, EventArgs e)
            {
                // Same removal as for output nodes: every selected sibling terminal is removed
                // from Inputs or Outputs by its Text.
                ArrayList nodes = SelectedSiblingNodes;

                foreach (CogTreeNode node in nodes)
                {
                    CogToolBlockNode.CogToolBlockExternalOutputTerminalNode onode =
                        node as CogToolBlockNode.CogToolBlockExternalOutputTerminalNode;
                    if (onode != null)
                    {
                        Outputs.Remove(onode.Text);
                        continue;
                    }
                    CogToolBlockNode.CogToolBlockExternalInputTerminalNode inode =
                        node as CogToolBlockNode.CogToolBlockExternalInputTerminalNode;
                    if (inode != null)
                    {
                        Inputs.Remove(inode.Text);
                    }
                }
            }

            protected override void MoveUp_Click(object sender, EventArgs e)
            {
                CogToolBlockTerminal term = Inputs[ID];
                int index = Inputs.IndexOf(term);
                // The first input stays put. Others move one place toward the front.
                if (index == 0)
                {
                    return;
                }
                Inputs.Move(index, index - 1);
            }

            protected override void MoveDown_Click(object sender, EventArgs e)
            {
                CogToolBlockTerminal term = Inputs[ID];
                int index = Inputs.IndexOf(term);
                // The last input, at Count - 1, stays put. Others move one place toward the end.
                if (index == Inputs.Count - 1)
                {
                    return;
                }
                Inputs.Move(index, index + 1);
            }

            protected override ContextMenu GetContextMenu()
            {
                bool isProtected = CogGuiProtectUtils.IsProtected(ToolNode.Tool);
                ContextMenu cm = base.GetContextMenu();

                // There is no modify capability for this terminal.
                MenuItem modifyItem = GetMenuItemByType(cm, typeof(CogToolTerminalManagerNode.CogTerminalNode.CogModifyMenuItem));
                if (modifyItem != null)
                {
                    cm.MenuItems.Remove(modifyItem);
                    modifyItem.Dispose();
                    modifyItem = null;
                }

                MenuItem removeItem = GetMenuItemByType(cm, typeof(CogToolTerminalManagerNode.CogTerminalNode.CogRemoveMenuItem));
                if (removeItem != null)
                {
                    removeItem.Enabled = !isProtected;
                }

                ArrayList selectedNodes = SelectedSiblingNodes;

                CogRenameMenuItem renameMenuItem = new CogRenameMenuItem(this);
                // Rename requires this to be the only selected node and the block to be
                // unprotected.
                renameMenuItem.Enabled = (selectedNodes.Count == 1 && selectedNodes[0] == this) && !isProtected;
                cm.MenuItems.Add(renameMenuItem);

                return cm;
            }

            protected override void Rename_Click(object sender, EventArgs e)
            {
                this.TreeView.LabelEdit = true;
                // Keeps the tree view so label editing can be turned off after the edit.
                mCachedTreeView = this.TreeView;
                BeginEdit();
            }

            CogTreeView mCachedTreeView;
            protected internal override void OnAfterLabelEdit(CogTreeViewBase.CogNodeLabelEditEventArgs e)
            {
                // Validation cancels on null, empty text, a name already in Inputs, or an invalid
                // variable name. Unlike the output node, names in Outputs are not checked.
                if (e.Label == null)
                {
                    // just cancel as no change is required.
                    e.CancelEdit = true;
                }
                else if (string.IsNullOrEmpty(e.Label))
                {
                    MessageBox.Show("Input Terminal names cannot be blank");
                    e.CancelEdit = true;
                }
                else if (Inputs.Contains(e.Label))
                {
                    MessageBox.Show("Input Terminal names must be unique");
                    e.CancelEdit = true;
                }
                else if (!CogScriptSupport.IsValidVariableName(e.Label))
                {
                    MessageBox.Show("Input Terminal names must also be valid .NET variable names");
                    e.CancelEdit = true;
                }

                base.OnAfterLabelEdit(e);
                if (!e.CancelEdit)
                {
                    // A valid name renames the input terminal found by ID.
                    Inputs[ID].Name = e.Label;
                }

                // disallow edit...seems to be the only way to get round nasty labpel edit issues
                e.CancelEdit = true;
                // The edit is always cancelled and label editing is disabled, so the name is
                // changed only through the terminal.
                mCachedTreeView.LabelEdit = false;
            }
            #endregion
        }
    }
}
