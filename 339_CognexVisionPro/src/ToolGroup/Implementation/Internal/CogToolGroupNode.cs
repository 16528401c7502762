using System;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup.Implementation.Resources;

namespace Cognex.VisionPro.ToolGroup.Implementation.Internal
{
    /// <summary>
    /// This class implements <see cref="CogToolGroupNode"/>, which is used for the <see cref="CogToolGroup"/> node in a
    /// <see cref="CogToolGroupEditControl"/>.
    /// </summary>
    public class CogToolGroupNode : CogUserToolNode
    {
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="treeView">The tree view in which the node lives</param>
        /// <param name="toolGroup">The tool group this node represents</param>
        public CogToolGroupNode(CogTreeView treeView, ICogTool toolGroup)
            : base(treeView, toolGroup)
        {
            // Any tool that is not a CogToolGroup is rejected here, because the ToolGroup property
            // casts Tool to CogToolGroup without checking and would throw later instead.
            if (toolGroup is CogToolGroup == false)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogToolGroupNodeConstructor"),
                "toolGroup");
            ((ICogChangedEvent)toolGroup).Changed +=
                new CogChangedEventHandler(toolGroup_Changed);
        }

        /// <inheritdoc />
        /// <remarks>
        /// This method was added to set the icon after this node has been loaded into the associated
        /// <see cref="CogToolGroupEditControl"/>. This allows the control to determine the language
        /// of this node for the purpose of showing the appropriate icon. This will be called just before
        /// <see cref="OnLoaded"/>.
        /// </remarks>
        protected internal override void OnLoading()
        {
            // The base class runs first so the node is in its edit control before the icon is
            // picked from the group's script language.
            base.OnLoading();

            UpdateNodeIcon();
        }

        /// <inheritdoc />
        protected internal override void OnLoaded()
        {
            // Keep track of changes to the disabled tools list
            CogToolCollection disabledTools = ToolGroup.DisabledTools;
            // These four handlers keep each sub-tool node's ToolEnabled in step with
            // DisabledTools. OnUnloaded removes the same four, so a handler added here needs a
            // matching removal there.
            disabledTools.Cleared += new EventHandler(disabledTools_Cleared);
            disabledTools.InsertedItem +=
                new CogCollectionInsertEventHandler(disabledTools_InsertedItem);
            disabledTools.RemovedItem +=
                new CogCollectionRemoveEventHandler(disabledTools_RemovedItem);
            disabledTools.ReplacedItem +=
                new CogCollectionReplaceEventHandler(disabledTools_ReplacedItem);

            // We need a ToolEnabled associated with each ITool node.  

            // 1) Attach to the Nodes collection InsertedItem event, and when a node
            // comes in, set its ToolEnabled as appropriate.
            Nodes.InsertedItem +=
                new CogTreeNodeCollectionInsertEventHandler(Nodes_InsertedItem);
            // 2) In case this node already existed, iterate over all nodes and
            // set ToolEnabled.
            foreach (CogTreeNode subNode in Nodes)
                if (subNode is CogToolNode)
                {
                    // This covers child nodes that were added before this handler existed. Nodes
                    // added later are handled by Nodes_InsertedItem.
                    CogToolNode node = (CogToolNode)subNode;
                    node.ToolEnabled = !disabledTools.Contains(node.Tool);
                }

            // The base class runs last, after every existing sub-tool node has its ToolEnabled
            // state.
            base.OnLoaded();
        }

        /// <inheritdoc />
        protected internal override void OnUnloaded()
        {
            // Stop watching disabled tools list changes
            CogToolCollection disabledTools = ToolGroup.DisabledTools;
            // Removing a new delegate works because delegate equality compares target and method,
            // so this matches the handler added in OnLoaded.
            disabledTools.Cleared -= new EventHandler(disabledTools_Cleared);
            disabledTools.InsertedItem -=
                new CogCollectionInsertEventHandler(disabledTools_InsertedItem);
            disabledTools.RemovedItem -=
                new CogCollectionRemoveEventHandler(disabledTools_RemovedItem);
            disabledTools.ReplacedItem -=
                new CogCollectionReplaceEventHandler(disabledTools_ReplacedItem);

            // Stop worrying about ToolEnabled.
            Nodes.InsertedItem -=
                new CogTreeNodeCollectionInsertEventHandler(Nodes_InsertedItem);

            base.OnUnloaded();
        }

        /// <inheritdoc />
        protected override void OnShowSubToolContextMenu(CogToolNode subToolNode,
            ContextMenu contextMenu)
        {
            // The check state comes from DisabledTools when the menu is built, not from the node,
            // so it reflects the list as it is now.
            CogToolNodeMenuItem item =
                new CogToolNodeMenuItem(subToolNode,
                CogLocalizer.GetString(typeof(CogResourceKeys), "RkOnShowSubToolContextMenu"),
                new EventHandler(ToolEnabled_Click));
            item.Checked = !ToolGroup.DisabledTools.Contains(subToolNode.Tool);
            // 1100 puts the entry ahead of the separator at 1110. MergeMenuItem places both among
            // the existing items by MergeOrder.
            item.MergeOrder = 1100;
            MenuItem separator = new MenuItem("-");
            separator.MergeOrder = 1110;

            MergeMenuItem(item, contextMenu);
            MergeMenuItem(separator, contextMenu);

            // The item is still added while the subject is in use, so the menu keeps the same
            // layout, but it cannot be clicked.
            if (SubjectInUse)
                item.Enabled = false;
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // This removes the Changed handler added in the constructor. Without it, the group
            // would keep this node alive and keep calling it after disposal.
            ToolGroup.Changed -=
                new CogChangedEventHandler(toolGroup_Changed);
            base.Dispose();
        }

        private void ToolEnabled_Click(object sender, EventArgs e)
        {
            CogToolNodeMenuItem menuItem = (CogToolNodeMenuItem)sender;
            // The new state is the opposite of the current check mark. For example, a checked item
            // means the tool is enabled, so a click disables it.
            bool enabled = !menuItem.Checked;
            menuItem.Checked = enabled;

            // The Contains checks keep DisabledTools free of duplicates and prevent removing a
            // tool that is not in the list. The collection events then update the node.
            if (enabled)
            {
                // Remove the tool node's tool from the DisabledTools list if
                // it is there.
                if (ToolGroup.DisabledTools.Contains(menuItem.Node.Tool))
                    ToolGroup.DisabledTools.Remove(menuItem.Node.Tool);
            }
            else
            {
                // Add the tool to the DisabledTools list if
                // it isn't already there.
                if (!ToolGroup.DisabledTools.Contains(menuItem.Node.Tool))
                    ToolGroup.DisabledTools.Add(menuItem.Node.Tool);
            }
        }

        /// <summary>
        /// This class adds a Node accessor to MenuItem
        /// </summary>
        private class CogToolNodeMenuItem : MenuItem
        {
            public readonly CogToolNode Node;
            public CogToolNodeMenuItem(CogToolNode node, string text, EventHandler onClick)
                : base(text, onClick)
            {
                Node = node;
            }
        }

        /// <summary>
        /// This sets every sub-tool node to enabled, whatever the cleared list held.
        /// </summary>
        private void disabledTools_Cleared(object sender,
            EventArgs e)
        {
            // Iterate over all subtools and enable them.
            foreach (CogTreeNode subNode in Nodes)
                if (subNode is CogToolNode)
                    ((CogToolNode)subNode).ToolEnabled = true;
        }

        private void disabledTools_InsertedItem(object sender,
            CogCollectionInsertEventArgs e)
        {
            SetToolEnabled((ICogTool)e.Value, false);
        }

        private void disabledTools_RemovedItem(object sender,
            CogCollectionRemoveEventArgs e)
        {
            // The event actually says the value is removed
            // already, rather than about to be removed, so
            // we can't just Contains it.  This is ok because
            // SetToolEnabled(T,true) is idempotent.
            if (!ToolGroup.DisabledTools.Contains((ICogTool)e.Value))
                SetToolEnabled((ICogTool)e.Value, true);
        }

        /// <summary>
        /// OldValue is enabled only if it is still in the list elsewhere under a different index.
        /// NewValue is always disabled.
        /// </summary>
        private void disabledTools_ReplacedItem(object sender,
            CogCollectionReplaceEventArgs e)
        {
            // Set the OldValue to enabled unless we just added OldValue
            // back in.
            if (!ToolGroup.DisabledTools.Contains((ICogTool)e.OldValue))
                SetToolEnabled((ICogTool)e.OldValue, true);
            // Set the NewValue to disabled.
            SetToolEnabled((ICogTool)e.NewValue, false);
        }

        /// <summary>
        /// Only CogToolNode children carry a tool state. Other node types are ignored.
        /// </summary>
        private void Nodes_InsertedItem(object sender,
            CogTreeNodeCollectionInsertEventArgs e)
        {
            if (e.Node is CogToolNode)
            {
                CogToolNode toolNode = (CogToolNode)e.Node;
                toolNode.ToolEnabled = !ToolGroup.DisabledTools.Contains(toolNode.Tool);
            }
        }

        private void toolGroup_Changed(object sender, CogChangedEventArgs e)
        {
            // The icon is rebuilt only when bit 128 is set in the change flags. Other changes
            // leave it alone.
            if ((e.StateFlags & 128L) != 0L)
                UpdateNodeIcon();
        }

        /// <summary>
        /// Inserts an item into the MenuItem.MenuItems collection based on the MergeOrder property.
        /// </summary>
        /// <param name="srcMenuItem">The submenu item to insert</param>
        /// <param name="destMenu">The current menu</param>
        private static void MergeMenuItem(MenuItem srcMenuItem, Menu destMenu)
        {
            // Insert the new menu item into the
            // parent menu based on the MergeOrder property.
            for (int i = 0; i < destMenu.MenuItems.Count; i++)
            {
                MenuItem currMenuItem = destMenu.MenuItems[i];
                // The new item goes before the first item with a strictly greater MergeOrder.
                // Among equal orders it lands after the existing items, and it goes at the end if
                // none is greater.
                if (srcMenuItem.MergeOrder < currMenuItem.MergeOrder)
                {
                    destMenu.MenuItems.Add(i, srcMenuItem);
                    return;
                }
            }
            destMenu.MenuItems.Add(srcMenuItem);
        }

        // Set the tool's node's ToolEnabled to enabled or not.
        private void SetToolEnabled(ICogTool tool, bool enabled)
        {
            foreach (CogTreeNode subNode in Nodes)
            {
                if (subNode is CogToolNode)
                {
                    CogToolNode toolNode = (CogToolNode)subNode;
                    // Matching is by reference. Every node holding that tool is updated, and a
                    // tool with no node has no effect.
                    if (toolNode.Tool == tool)
                        toolNode.ToolEnabled = enabled;
                }
            }
        }

        private void UpdateNodeIcon()
        {
            if (ToolGroup.Script != null)
            {
                // A language that is neither C# nor VB.NET leaves the current Image unchanged.
                // Only a null Script gives the plain group icon.
                if (ToolGroup.Script.Language == CogScriptLanguageConstants.CSharp)
                    Image = Cognex.VisionPro.ToolGroup.Properties.Resources.CogToolGroupCS.ToBitmap();
                if (ToolGroup.Script.Language == CogScriptLanguageConstants.VBNET)
                    Image = Cognex.VisionPro.ToolGroup.Properties.Resources.CogToolGroupVB.ToBitmap();
            }
            else
                Image = Cognex.VisionPro.ToolGroup.Properties.Resources.CogToolGroup.ToBitmap();
        }


        /// <summary>
        /// The associated <see cref="CogToolGroup"/>
        /// </summary>
        public CogToolGroup ToolGroup
        {
            // This cast is valid because the constructor accepts only CogToolGroup instances.
            get { return (CogToolGroup)Tool; }
        }
    }
}
