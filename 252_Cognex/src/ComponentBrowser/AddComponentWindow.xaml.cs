using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Components.IDE.Properties;
using Cognex.Designer.Components.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.ServiceLocator;

namespace ComponentBrowser
{
    /// <summary>
    /// Interaction logic for AddComponentWindow.xaml
    /// </summary>
    internal partial class AddComponentWindow : DesignerDialogWindow
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public AddComponentWindow()
        {
            // The telemetry service is taken before InitializeComponent, so it is already set when
            // any handler runs.
            _telemetryService = Cognex.Designer.Core.Internal.TelemetryServiceManager.GetInstance();
            InitializeComponent();
            _dictCategoryTreeItems = new Dictionary<string, TreeViewItem>();
            AttachEventHandlers();
        }

        #endregion

        #region Properties

        private ComponentService _componentService;
        private string _containerDisplayFolder;

        /// <summary>
        /// Gets the component service that is used to place a component in the project
        /// </summary>
        public ComponentService GetComponentService()
        {
            return _componentService;
        }

        /// <summary>
        /// Sets the component service that is used to place a component in the project
        /// </summary>
        public void SetComponentService(ComponentService componentService)
        {
            _componentService = componentService;
        }

        /// <summary>
        /// Gets the display folder in which this component will be placed in.  <see langword="null" /> if the component is found at root level
        /// </summary>
        public string GetDisplayFolder()
        {
            return _containerDisplayFolder;
        }

        /// <summary>
        /// Sets the display folder in which this component will be placed in.  <see langword="null" /> if the component is found at root level
        /// </summary>
        public void SetDisplayFolder(string displayFolder)
        {
            _containerDisplayFolder = displayFolder;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// This method is called when the dialog's OK button has been clicked.
        /// It overrides the default OK behavior, which would be to close the window
        /// </summary>
        /// <param name="sender">button that was clicked</param>
        /// <param name="e">event arguments</param>
        private void OnAddComponentClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and reports acceptance to the caller.
            this.DialogResult = true;
        }

        /// <summary>
        /// This method is called when the "Add" button is clicked.  The parameters of the selected component are configured in a dialog and
        /// the component is added to the project at the display folder of this window;  if null, at root level in the project.
        /// </summary>
        /// <param name="sender">button that was clicked</param>
        /// <param name="e">event arguments</param>
        private void OnAddButtonClick(object sender, RoutedEventArgs e)
        {
            TreeViewItem selecteditem = (TreeViewItem)treeComponents.SelectedItem;
            // Nothing happens when no item or only a category node is selected, because category
            // nodes have a null Tag.
            if (selecteditem != null && selecteditem.Tag != null)
            {
                ComponentMetadata type = (ComponentMetadata)(selecteditem.Tag);
                ParameterConfigurationDialog dialog;
                dialog = new ParameterConfigurationDialog();
                Parameter[] parametersToConfigure = ObjectExplorer.GetParameters(type.Type);
                foreach (Parameter parameter in parametersToConfigure)
                {
                    // A null editor name means the generic object editor is used, which takes no
                    // editor options.
                    if (parameter.EditorName == null) //generic object editor
                    {
                        continue;
                    }

                    // Model input parameters are restricted to IUserComponent so that the editor
                    // offers only user components as choices.
                    if (parameter.EditorName.Equals("Cognex.Designer.Core.Windows.ModelInput", System.StringComparison.OrdinalIgnoreCase))
                    {
                        parameter.EditorOptions = new object[] { "Cognex.Designer.Components.IUserComponent" };
                    }
                }

                dialog.SetParameters(parametersToConfigure, null);  // parameters don't have explicit defaults
                bool? result = WindowManager.ShowCenteredDialog(dialog);
                // A cancelled or closed configuration dialog returns false or null, and the
                // component is then not created.
                if (result == true)
                {
                    try
                    {
                        // create project component
                        System.Collections.Generic.Dictionary<string, object> values = dialog.Values;
                        ProjectContent projectContent = new ProjectContent();
                        // The path comes from the configured values under this key; a missing key
                        // throws and is reported through the error message below.
                        projectContent.ContentPath = System.Convert.ToString(values["PRP_ComponentPath_ID"]);
                        projectContent.ContentTypeId = Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(type.Type);
                        projectContent.Content = values;
                        // The cast fails if the factory returns something other than an
                        // IProjectComponent, which is also caught below.
                        Cognex.Designer.Core.IProjectComponent component = (Cognex.Designer.Core.IProjectComponent)ProjectContentFactories.CreateInstance(projectContent);

                        // Only components that implement IDisplayFolder are placed in a folder;
                        // the rest stay at root level.
                        IDisplayFolder displayFolder = component as IDisplayFolder;
                        if (displayFolder != null)
                        {
                            displayFolder.DisplayFolder = GetDisplayFolder();
                        }

                        // Requires SetComponentService to have been called first; with no service
                        // this throws and the user sees the error message.
                        GetComponentService().AddChild(component);

                        // Usage is tracked only after the component has been added, so failed
                        // additions are not logged.
                        _telemetryService.Track(Cognex.Designer.Core.Internal.GlobalTelemetryConfig.TrackingEvent_Components_ComponentAdded,
                            new Dictionary<string, string> { { Cognex.Designer.Core.Internal.GlobalTelemetryConfig.Property_Name, type.DisplayName } });
                    }
                    catch (Exception ex)
                    {
                        // Any failure during creation or insertion is shown to the user rather
                        // than thrown out of the click handler.
                        MessageBoxHelper.ShowError(string.Format(Cognex.Designer.Components.IDE.Properties.Resources.UnableToAddSelectedComponent0, ex.Message), Cognex.Designer.Components.IDE.Properties.Resources.ErrorAddingComponent);
                    }
                }
            }
        }
        #endregion

        #region Private Methods
        private readonly Dictionary<string, TreeViewItem> _dictCategoryTreeItems;
        private readonly ITelemetryService _telemetryService;
        private bool _loaded;

        private void AttachEventHandlers()
        {
            // Guards against attaching the handlers twice, which would add each component twice on
            // a single click.
            if (_loaded)
            {
                return;
            }

            _loaded = true;
            Loaded += OnLoaded;
            treeComponents.SelectedItemChanged += OnTreeComponentsSelectedItemChanged;
            AddButton.Click += OnAddButtonClick;
            OkButtonClicked += OnAddComponentClicked;
        }

        private void InitializeFormControls()
        {
            TreeViewItem categoryNode;

            foreach (ComponentMetadata component in Locator.Current.GetInstance<IComponentLocator>().FindComponents(typeof(Cognex.Designer.Components.IUserComponent)))
            {
                // sort into category
                TreeViewItem item = new TreeViewItem();
                item.Header = component.DisplayName;
                item.ToolTip = component.Description;
                item.Tag = component;

                // Components without a category are skipped entirely and never appear in the tree,
                // so they cannot be added from this dialog.
                if (string.IsNullOrEmpty(component.Category))
                {
                    continue;
                }
                else if (_dictCategoryTreeItems.ContainsKey(component.Category))
                {
                    categoryNode = _dictCategoryTreeItems[component.Category];
                }
                else
                {
                    categoryNode = new TreeViewItem();
                    categoryNode.Header = component.Category;

                    treeComponents.Items.Add(categoryNode);

                    _dictCategoryTreeItems.Add(component.Category, categoryNode);
                }

                categoryNode.Items.Add(item);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            //This needs to be loaded at this point so that we dont loose the bind informations
            treeComponents.Items.Clear();
            InitializeFormControls();
        }

        private void OnTreeComponentsSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Cognex.Designer.Core.ComponentMetadata componentMetadata;
            TreeViewItem selected = (TreeViewItem)treeComponents.SelectedItem;

            // Category nodes carry no Tag, so selecting a header leaves the name and description
            // fields showing the previous component.
            if (selected.Tag == null)
            {
                return;
            }

            componentMetadata = (Cognex.Designer.Core.ComponentMetadata)selected.Tag;

            txtName.Text = componentMetadata.DisplayName;
            txtDescription.Text = componentMetadata.Description;
        }
        #endregion
    }
}
