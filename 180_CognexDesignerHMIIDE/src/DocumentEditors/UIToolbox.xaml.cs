/*
 * Builds a tree of widget addins grouped by their dot-separated category path, so the user can
 * find a widget and drag it out as a copy. Once the control has loaded, it reads the addins in
 * name order, places each under its category's nested group nodes (creating missing ones) and adds
 * the widget as a leaf whose text and item both carry the addin in their Tag. Pressing on a
 * widget's text starts a drag carrying that addin. Selecting a widget shows its description below
 * the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using System.Windows.Controls.Primitives;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
    /// <summary>
    /// Interaction logic for UIToolbox.xaml
    /// </summary>
    public partial class UIToolbox : EditorContent
    {
        /// <summary>
        /// InitializeComponent must run first so toolBoxItems exists before AttachEventHandlers
        /// subscribes to it.
        /// </summary>
        public UIToolbox(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            InitializeComponent();
            AttachEventHandlers();
        }

        /// <summary>
        /// Set by AttachEventHandlers so repeated calls do not subscribe the same handlers twice.
        /// </summary>
        bool mInitalAddinLoad = false;
        private Addin[] mAddinWidgets;
        /// <summary>
        /// Loaded can fire each time the control re-enters the visual tree, so this flag keeps the
        /// widgets from being added again.
        /// </summary>
        bool mAddinWidgetsLoaded = false;
        private Dictionary<string, StackPanel> mCollapsibleGroups = new Dictionary<string, StackPanel>();

        #region private

        private void WidgetButton_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Label wd = (Label)sender;
            DragDrop.DoDragDrop(wd, wd.Tag, DragDropEffects.Copy);
        }

        private void AttachEventHandlers()
        {
            if (mInitalAddinLoad)
            {
                return;
            }

            mInitalAddinLoad = true;

            this.Loaded += LoadAddinWidgets;
            toolBoxItems.SelectedItemChanged += toolBoxItems_SelectedItemChanged;
        }

        /// <summary>
        /// Addins are sorted by name, so leaves within a group are alphabetical. Groups appear in
        /// the order their first addin is met.
        /// </summary>
        private void LoadAddinWidgets(object sender, RoutedEventArgs e)
        {
            if (mAddinWidgetsLoaded)
            {
                return;
            }

            // scan for widget addins
            foreach (var widgetAddin in mAddinWidgets.OrderBy(x => x.Name))
            {
                LoadWidgetAddin(widgetAddin);
            }

            // prevent duplicate items if close and open
            mAddinWidgetsLoaded = true;
        }

        private void LoadWidgetAddin(Addin c)
        {
            LoadAddinWidget(c.Name, c.Category, c.Description, c);

        }

        /// <summary>
        /// A nameless entry is skipped. Otherwise the item's Tag, its TextBlock's Tag and its
        /// ToolTip come from the arguments, and the item is added under its category group.
        /// </summary>
        private void LoadAddinWidget(
            string name,
            string category,
            string desc,
            object tag)
        {
            TreeViewItem widgetGroupContainer = null;
            TreeViewItem widgetContainer = null;
            TextBlock tb = null;

            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            widgetContainer = new TreeViewItem();

            tb = new TextBlock();
            tb.Text = name;
            tb.Tag = tag;

            widgetContainer.Header = tb;

            if (!string.IsNullOrEmpty(desc))
            {
                widgetContainer.ToolTip = desc;
            }
            else
            {
                // An empty description leaves the item with no tooltip rather than an empty one.
                widgetContainer.ToolTip = null;
            }

            widgetContainer.Tag = tag;

            // The drag handler sits on the text block, not the item, so a drag starts only when
            // the press lands on the name text.
            tb.PreviewMouseLeftButtonDown += WidgetLbl_PreviewMouseLeftButtonDown;

            widgetGroupContainer = CreateOrGetGroupContainer(category);
            widgetGroupContainer.Items.Add(widgetContainer);

        }

        // An example category value: "Basic Gauges.ColorActions"
        private TreeViewItem CreateOrGetGroupContainer(string category)
        {
            TreeViewItem foundWidgetSubGroupContainer = null;

            // For "Basic Gauges.ColorActions" the parts are "Basic Gauges" and "ColorActions". The
            // first is looked up among the root items and the second among that node's children.
            // Each missing level is created, and the deepest node is returned.
            string[] categorySubGroups = category.Split(new char[] { '.' });
            TreeViewItem previousWidgetContainer = null;

            for (int i = 0; i < categorySubGroups.Length; i++)
            {
                // widget sub group name
                string widgetSubGroupName = categorySubGroups[i];

                // container check
                TreeViewItem foundWidgetContainer = null;

                if (previousWidgetContainer != null)
                {
                    foundWidgetContainer = this.TraverseTreeViewAndFindRecursively(previousWidgetContainer, widgetSubGroupName);
                }
                else
                {
                    foundWidgetContainer = this.TraverseTreeViewAndFindRecursively(widgetSubGroupName);
                }

                // not found so create new one
                if (foundWidgetContainer == null)
                {
                    foundWidgetSubGroupContainer = new TreeViewItem();
                    foundWidgetSubGroupContainer.Header = widgetSubGroupName;
                    // Lookups match on Tag rather than Header, so a group's Tag holds its name.
                    foundWidgetSubGroupContainer.Tag = widgetSubGroupName;

                    // add sub group to parent group if exist, otherwise to the toolbox root
                    if (previousWidgetContainer != null)
                    {
                        previousWidgetContainer.Items.Add(foundWidgetSubGroupContainer);
                    }
                    else
                    {
                        this.toolBoxItems.Items.Add(foundWidgetSubGroupContainer);
                    }
                }
                else
                {
                    foundWidgetSubGroupContainer = foundWidgetContainer;
                }

                previousWidgetContainer = foundWidgetSubGroupContainer;
            }

            return previousWidgetContainer;
        }

        /// <summary>
        /// Despite the name, this checks only the direct children of parent, comparing each Tag as
        /// a string without regard to case.
        /// </summary>
        private TreeViewItem TraverseTreeViewAndFindRecursively(TreeViewItem parent, string text)
        {
            foreach (TreeViewItem item in parent.Items)
            {
                if (String.Compare(Convert.ToString(item.Tag), text, true) == 0)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Same match as the overload above, but over the tree's root items, which is where
        /// top-level category groups live.
        /// </summary>
        private TreeViewItem TraverseTreeViewAndFindRecursively(string text)
        {
            foreach (TreeViewItem item in toolBoxItems.Items)
            {
                if (String.Compare(Convert.ToString(item.Tag), text, true) == 0)
                {
                    return item;
                }
            }

            return null;
        }

        private void WidgetLbl_PreviewMouseLeftButtonDown(
            object sender, MouseButtonEventArgs e)
        {
            TextBlock sd = (TextBlock)sender;
            // The payload is the tag given to LoadAddinWidget, the Addin for widgets loaded here,
            // offered as a copy.
            DragDrop.DoDragDrop(sd, sd.Tag, DragDropEffects.Copy);
        }

        private void toolBoxItems_SelectedItemChanged(
            object sender,
            RoutedPropertyChangedEventArgs<object> e)
        {
                // Cleared first so that selecting a group node, or clearing the selection, leaves
                // no stale description.
                lblDescription.Text = "";
                if (toolBoxItems.SelectedItem == null)
                    return;

                TreeViewItem t = (TreeViewItem)toolBoxItems.SelectedItem;

                if (t.Tag == null)
                {
                    return;
                }

                // Group nodes carry string tags, so only widget items show a description.
                if (t.Tag is Addin)
                    lblDescription.Text = ((Addin)t.Tag).Description;
        }

        #endregion

    }

}
