namespace ComponentDialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Designer.Components;
    using Cognex.Designer.Components.Internal;
    using Cognex.Designer.Components.IDE.Properties;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.UI.Utils;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Interaction logic for ComponentBrowserDialog.xaml
    /// </summary>
    internal partial class ComponentBrowserDialog : DesignerDialogWindow
    {
        /// <summary>
        /// Structure mapping component categories to tree view items.
        /// </summary>
        private readonly Dictionary<string, TreeViewItem> _categories = new Dictionary<string, TreeViewItem>();

        /// <summary>
        /// Telemetry service tracks all telemetry across the application
        /// </summary>
        private readonly ITelemetryService _telemetry = TelemetryServiceManager.GetInstance();

        /// <summary>
        /// Whether the delayed initialization has already been performed.
        /// </summary>
        private bool _mustDelayInitialization;

        /// <summary>
        /// Initializes a new instance of the ComponentBrowserDialog class.
        /// </summary>
        public ComponentBrowserDialog() : base()
        {
            // The XAML must be loaded before the handlers are wired, because wiring subscribes to
            // AddButton and treeComponents.
            this.InitializeComponent();
            this.PerformDelayedInitialization();
        }

        /// <summary>
        /// Gets or sets the component service used to support drag and drop.
        /// </summary>
        public ComponentService ComponentService { get; set; }

        /// <summary>
        /// Gets or sets the display folder of the parent to which this component will be added.
        /// </summary>
        public string DisplayFolder { get; set; }

        /// <summary>
        /// Closes the component browser when OK is clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The routed event state.</param>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Adds the selected component (if there is one) when the add button is clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The routed event state.</param>
        private void OnAddComponent(object sender, RoutedEventArgs e)
        {
            var selectedItem = this.treeComponents.SelectedItem as TreeViewItem;

            // We don't have a component anymore, so just return.
            if (selectedItem == null || selectedItem.Tag == null)
            {
                // This is reached when nothing is selected or a category node is selected. In
                // either case nothing is added.
                return;
            }

            var metadata = selectedItem.Tag as ComponentMetadata;
            var parameters = ObjectExplorer.GetParameters(metadata.Type);

            for (int i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];

                // Parameters without an editor name are passed through unchanged.
                if (parameter.EditorName == null)
                {
                    continue;
                }

                // This is a cheap hack. Instead of showing an multiline text editor,
                // we'll show a standard text box.
                if (parameter.EditorName.Equals("MultilineStringEnumeration", StringComparison.OrdinalIgnoreCase))
                {
                    parameter.EditorOptions = new object[] { "Components" };
                }
            }

            var dlg = new ParameterConfigurationDialog();
            dlg.SetParameters(parameters, null);

            bool? result = WindowManager.ShowCenteredDialog(dlg);

            // A null or false result means the user cancelled, and no component is created.
            if (result.HasValue && result.Value == true)
            {
                var parameterValues = dlg.Values;

                try
                {
                    // The content path comes from the "Name" parameter value. Any exception from
                    // creating or adding the component is caught below and shown to the user.
                    IProjectComponent newComponent = ProjectContentFactories.CreateInstance(
                        new ProjectContent
                        {
                            ContentPath = Convert.ToString(parameterValues["Name"]),
                            ContentTypeId = SystemTypeResolver.TypeToName(metadata.Type),
                            Content = parameterValues
                        });

                    // DisplayFolder is applied only to components that implement IDisplayFolder.
                    // Other components ignore it.
                    if (newComponent is IDisplayFolder displayFolder)
                    {
                        displayFolder.DisplayFolder = this.DisplayFolder;
                    }

                    // ComponentService is never assigned in this class, so the caller must set it
                    // before Add is clicked.
                    this.ComponentService.AddChild(newComponent);
                    // Tracking runs only after AddChild succeeds, so failed additions are never
                    // recorded.
                    this._telemetry.Track("BE.ComponentBrowser.AddCustomComponent", new Dictionary<string, string>() {{ "ComponentType", metadata.DisplayName }}, null);
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowError(String.Format(Cognex.Designer.Components.IDE.Properties.Resources.UnableToAddSelectedComponent0, ex.Message), Cognex.Designer.Components.IDE.Properties.Resources.ErrorAddingComponent);
                }
            }
        }

        /// <summary>
        /// Populates the component tree view after the window has loaded.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The routed event state.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.treeComponents.Items.Clear();
            this.PopulateComponentTreeView();
        }

        /// <summary>
        /// Populates the tree view with all of the components that can be instantiated.
        /// </summary>
        private void PopulateComponentTreeView()
        {
            foreach (ComponentMetadata component in Locator.Current.GetInstance<IComponentLocator>().FindComponents(typeof(IUserComponent)))
            {
                TreeViewItem categoryTreeItem;

                // Components with a null or empty category are never listed and so cannot be added
                // from this dialog.
                if (String.IsNullOrEmpty(component.Category))
                {
                    continue;
                }
                else if (this._categories.ContainsKey(component.Category))
                {
                    categoryTreeItem = this._categories[component.Category];
                }
                else
                {
                    // Category nodes are created the first time a category appears, in the order
                    // the locator returns components.
                    categoryTreeItem = new TreeViewItem
                    {
                        Header = component.Category
                    };

                    this._categories.Add(component.Category, categoryTreeItem);
                    this.treeComponents.Items.Add(categoryTreeItem);
                }

                // Only leaf nodes carry metadata in Tag. Category nodes have no Tag, which is how
                // the handlers tell the two apart.
                categoryTreeItem.Items.Add(
                    new TreeViewItem
                    {
                        Header = component.DisplayName,
                        ToolTip = component.Description,
                        Tag = component
                    });
            }
        }

        /// <summary>
        /// Provides an opportunity to perform initialization that has been delayed until this point.
        /// </summary>
        private void PerformDelayedInitialization()
        {
            // The flag makes wiring happen once, so that a second call cannot subscribe each
            // handler twice.
            if (this._mustDelayInitialization)
            {
                return;
            }

            this._mustDelayInitialization = true;

            this.OkButtonClicked += this.OnCancel;
            this.AddButton.Click += this.OnAddComponent;
            // Filling the tree waits until the window has loaded rather than running in the
            // constructor.
            this.Loaded += this.OnLoaded;

            this.treeComponents.SelectedItemChanged += this.OnTreeViewSelectionChanged;
        }

        /// <summary>
        /// Responds to the user selecting a new tree view item.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The routed event state.</param>
        private void OnTreeViewSelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var selectedItem = this.treeComponents.SelectedItem as TreeViewItem;

            // Selecting a category node keeps the previous component's name and description on
            // screen.
            if (selectedItem.Tag == null)
            {
                return;
            }

            var metadata = (ComponentMetadata)selectedItem.Tag;

            this.txtName.Text = metadata.DisplayName;
            this.txtDescription.Text = metadata.Description;
        }
    }
}
