/*
 * A checkbox tree shown inside a filter drop-down, with a fixed, always-expanded "all" root whose
 * children are the distinct filter values in sorted order. Populate fills it from all values and
 * the checked subset, and GetCheckedValues reads the checked children back. The other public
 * methods forward keys, scrolling and size to the hosted tree view. Tri-state mode makes the
 * root's check state follow its children.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer.Resources;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    class NetworkGridFilterTreeElement : LightVisualElement
    {
        RadTreeNode allNode;
        RadTreeView treeView;
        RadHostItem hostItem;

        /// <summary>
        /// A filter counts as applied whenever the root is not fully checked, including the
        /// indeterminate state.
        /// </summary>
        public bool IsFilterApplied => allNode.CheckState != ToggleState.On;

        /// <summary>
        /// Each call adds child nodes under the root without removing existing ones; duplicate
        /// values collapse into one node through the sets.
        /// </summary>
        public void Populate(IEnumerable<string> allValues, IEnumerable<string> checkedValues)
        {
            treeView.BeginUpdate();

            // Populate values
            var all = new HashSet<string>(allValues);
            var selected = new HashSet<string>(checkedValues);

            // Setup the all node
            if (selected.Count == 0)
            {
                allNode.CheckState = ToggleState.Off;
            }
            else if (all.Count != selected.Count)
            {
                allNode.CheckState = ToggleState.Indeterminate;
            }

            // While children are checked, this handler cancels changes to the root, so tri-state
            // propagation from each child cannot overwrite the state set above.
            treeView.NodeCheckedChanging += treeView_NodeCheckedChanging;

            foreach (string value in all.OrderBy(s => s))
            {
                RadTreeNode node = new RadTreeNode(value);
                allNode.Nodes.Add(node);

                if (selected.Contains(value))
                {
                    node.CheckState = ToggleState.Off;
                    node.CheckState = ToggleState.On;
                }
            }

            treeView.NodeCheckedChanging -= treeView_NodeCheckedChanging;

            // A full selection sets the root On only after all children exist and the cancelling
            // handler is detached.
            if (all.Count == selected.Count)
            {
                allNode.CheckState = ToggleState.On;
            }

            treeView.EndUpdate();
        }

        public string[] GetCheckedValues()
        {
            // Reads only direct children of the root, in their sorted order.
            return allNode.Nodes.Where(n => n.Checked).Select(n => n.Text).ToArray();
        }

        public void ProcessKey(KeyEventArgs keys)
        {
            treeView.CallOnKeyDown(keys);
        }

        public void ScrollTo(int delta)
        {
            treeView.TreeViewElement.ScrollTo(delta);
        }

        public void SetTreeSize(Size size)
        {
            treeView.Size = size;
        }
        
        protected override void InitializeFields()
        {
            base.InitializeFields();

            this.BorderGradientStyle = Telerik.WinControls.GradientStyles.Solid;
            this.BorderColor = Color.FromArgb(156, 189, 232);
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            
            treeView = new RadTreeView();
            treeView.TriStateMode = true;
            treeView.CheckBoxes = true;
            treeView.ShowExpandCollapse = false;
            treeView.ShowLines = true;
            treeView.ShowRootLines = false;
            treeView.NodeExpandedChanging += treeView_NodeExpandedChanging;
            treeView.NodeMouseClick += treeView_NodeMouseClick;

            allNode = new RadTreeNode(Resources.Explorer.AllNodeText);
            allNode.Expanded = true;
            treeView.Nodes.Add(allNode);

            hostItem = new RadHostItem(treeView);
            Children.Add(hostItem);
        }
        
        protected override void DisposeManagedResources()
        {
            treeView.NodeExpandedChanging -= treeView_NodeExpandedChanging;
            treeView.NodeMouseClick -= treeView_NodeMouseClick;
            
            base.DisposeManagedResources();
        }

        private void treeView_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            if (e.Node == allNode)
            {
                e.Cancel = true;
            }
        }

        private void treeView_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
            // Support toggling a node when clicked...
            // RAD does support this on its own for 'Action' and 'ActionWithToggle' LineStyle, see
            // https://docs.telerik.com/devtools/winforms/controls/treeview/functionality/treeview-nodes ("Line Style")
            
            // But it really doesn't like it if you're setting node.Checked on a node with *no* children outside of
            // the graphics system.  At some point calling node.Checked = [anything] just makes KeyDowns + EscKeyPresses stop working.
            // The user has to click the toggle box explicitly to clear the behavior.
            
            // So to be safe let's just do everything by hand.
            e.Node.Checked = !e.Node.Checked;
        }

        /// <summary>
        /// Cancels any collapse of an expanded node, which keeps the root open.
        /// </summary>
        private void treeView_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            if (e.Node.Expanded)
            {
                e.Cancel = true;
            }
        }
    }
}
