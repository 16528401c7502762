/*
 * Shows the user-component addins the host reports, grouped by category in a tree, and turns a
 * chosen addin into a project component added to Service. The constructor wires the handlers,
 * Loaded fills the tree, selecting a node copies its addin's name and description into the text
 * boxes, and Add gathers parameter values in a modal dialog before building the component. Service
 * and DisplayFolder are read only when Add is clicked, so they must be set before then. Accept
 * closes the window with a true result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Components;
using Cognex.Designer.Components.Internal;
using Cognex.Designer.Core.Project;

using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.View;
using Cognex.Designer.UI.Utils;

namespace ComponentBrowser
{
    internal partial class AddinBrowserWindow : Window
    {
        /// <summary>
        /// Set on the first call to AttachEventHandlers so a second call cannot subscribe the
        /// handlers twice.
        /// </summary>
        bool isInitialized = false;
        /// <summary>
        /// Maps category text to its top-level tree node so that addins sharing a category share
        /// one parent.
        /// </summary>
        private readonly Dictionary<string, TreeViewItem> TreeList;
        /// <summary>
        /// Gets or sets the component service for which AddinBrowserWindow is running
        /// </summary>
        public ComponentService Service { get; set; }
        /// <summary>
        /// Gets or sets  the DisplayFolder path for which AddinBrowserWindow is running
        /// </summary>
        public string DisplayFolder { get; set; }

        /// <summary>
        /// Initializes a new instance of the AddinBrowserWindow class.
        /// </summary>
        public AddinBrowserWindow()
        {
            // Runs first because it connects the controls that AttachEventHandlers subscribes to.
            this.InitializeComponent();
            TreeList = new Dictionary<string, TreeViewItem>();
            AttachEventHandlers();
        }

        private void AttachEventHandlers()
        {
            if (isInitialized)
                return;

            isInitialized = true;
            this.Loaded += Window_Loaded;
            treeComponents.SelectedItemChanged += treeComponents_SelectedItemChanged;
            AcceptButton.Click += AcceptButton_Click;
            AddButton.Click += AddButton_Click;
        }

        #region UI Event Handlers
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            treeComponents.Items.Clear();
            CreateAddin();
        }

        private void CreateAddin()
        {
            TreeViewItem parent;
            // Only addins compatible with IUserComponent are listed; one with a null or empty
            // Category gets no node.
            Addin[] avaliableAddins = Host.Addins.FindCompatibleAddins(typeof(IUserComponent));

            foreach (Addin addin in avaliableAddins)
            {
                if (string.IsNullOrEmpty(addin.Category))
                {
                    //Skip items without category.
                    continue;
                }

                // For example, two addins with Category "Vision" produce one "Vision" node holding
                // two child nodes.
                if (TreeList.ContainsKey(addin.Category))
                {
                    parent = TreeList[addin.Category];
                }
                else
                {
                    parent = new TreeViewItem();
                    parent.Header = addin.Category;
                    treeComponents.Items.Add(parent);
                    TreeList.Add(addin.Category, parent);
                }

                TreeViewItem treeViewItem = new TreeViewItem();
                treeViewItem.Header = addin.Name;

                treeViewItem.ToolTip = addin.Description;

                // Only addin nodes carry a Tag, so the handlers treat a null Tag as a category
                // node and ignore it.
                treeViewItem.Tag = addin;

                parent.Items.Add(treeViewItem);
            }
        }

        private void treeComponents_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem treeViewItem = (TreeViewItem)treeComponents.SelectedItem;

            if (treeViewItem.Tag == null)
                return;

            Addin addin = (Addin)treeViewItem.Tag;

            txtName.Text = addin.Name;
            txtDescription.Text = addin.Description;
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            TreeViewItem selectedItem = (TreeViewItem)treeComponents.SelectedItem;

            // Nothing is done when no node is selected or when a category node is selected.
            if(selectedItem == null)
                return;

            if(selectedItem.Tag == null)
                return;

            Addin addin = (Addin)selectedItem.Tag;

            Parameter[] parameters = ObjectExplorer.GetParameters(addin.Type);
            foreach (var p in parameters)
            {
                if (p.EditorName == null)
                {
                    continue;
                }

                // The editor-name match ignores case, so "exclusive" also gets the one-element
                // option array.
                if (p.EditorName.Equals("Exclusive", StringComparison.OrdinalIgnoreCase))
                {
                    // build collection object for the one params list
                    p.EditorOptions = new object[] { "" };
                }

            }

            ParameterConfigurationDialog parameterDialog = new ParameterConfigurationDialog();
            parameterDialog.Owner = this;
            parameterDialog.SetParameters(parameters, null);

            // ShowDialog returns a nullable bool, and Convert.ToBoolean turns null into false, so
            // a cancelled or closed dialog adds nothing.
            if (!Convert.ToBoolean(parameterDialog.ShowDialog()))
                return;

            Dictionary<string, object> results = parameterDialog.Values;
            try
            {
                ProjectContent contentData = new ProjectContent();

                // A missing component-name key makes the indexer throw, which the catch below
                // reports.
                contentData.ContentPath = Convert.ToString(results[UiStrings.ComponentName]);
                contentData.ContentTypeId = SystemTypeResolver.TypeToName(addin.Type);
                contentData.Content = results;

                // The factory builds the component from the type name and the collected values.
                IProjectComponent content = (IProjectComponent)ProjectContentFactories.CreateInstance(contentData);

                // DisplayFolder is assigned only to components that implement IDisplayFolder;
                // others ignore it.
                if (content is IDisplayFolder)
                {
                    ((IDisplayFolder)content).DisplayFolder = DisplayFolder;
                }
                Service.AddChild(content);
            }
            catch (Exception ex)
            {
                // Any failure while building or adding the component is shown as an error message,
                // and the browser window stays open.
                MessageBoxHelper.ShowError(UiStrings.ComponentNotCreatedFailure + ex.Message, UiStrings.Error);
            }
        }
        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes a window opened with ShowDialog and makes that call return true.
            this.DialogResult = true;
        }
        #endregion
    }
}
