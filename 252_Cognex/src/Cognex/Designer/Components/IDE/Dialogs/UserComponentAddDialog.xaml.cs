/*
 * Lists the available user components in a tree grouped by category and adds the selected one to
 * the project. OnLoaded rebuilds the tree from the component locator. Selecting a component node
 * shows its name and description. The Add button asks for parameter values in a
 * ParameterConfigurationDialog, builds a ProjectContent from them and has the content factories
 * create the component. That component gets this dialog's DisplayFolder and is added to
 * ComponentService, and any failure in that step is shown in an error box.
 */
namespace Cognex.Designer.Components.IDE.Dialogs {
    using Resources = Cognex.Designer.Components.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Designer.Components.IDE.Properties;
    using Cognex.Designer.Components.Internal;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.UI.Utils;
    using Cognex.ServiceLocator;

    internal partial class UserComponentAddDialog : DesignerDialogWindow {

        /// <summary>
        /// Maps each category name to its top-level tree node, so components that share a category
        /// end up under one node. It is cleared together with the tree in OnLoaded so the two stay
        /// in step.
        /// </summary>
        private readonly Dictionary<string, TreeViewItem> categoryItems;

        private readonly ITelemetryService telemetryService;

        /// <summary>
        /// Guards AttachEvents so each handler is subscribed only once; a second subscription would
        /// run Add twice per click.
        /// </summary>
        private bool eventsAttached;

        /// <summary>
        /// Must be set before Add is used. It is cast to ProjectComponentContainer, so any other
        /// type throws inside the try and is reported as an add error.
        /// </summary>
        public ComponentService ComponentService { get; set; }

        /// <summary>
        /// Copied onto each new component that implements IDisplayFolder, including when it is
        /// null.
        /// </summary>
        public string DisplayFolder { get; set; }

        /// <summary>
        /// UserComponentAddDialog Constructor.
        /// </summary>
        public UserComponentAddDialog() {
            this.telemetryService = TelemetryServiceManager.GetInstance();
            this.InitializeComponent();
            this.categoryItems = new Dictionary<string, TreeViewItem>();
            // Runs after InitializeComponent because it subscribes to treeComponents and
            // AddButton, which that call creates.
            this.AttachEvents();
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e) {
            // Components are added as soon as Add succeeds, so OK only closes the dialog with a
            // true result.
            this.DialogResult = true;
        }

        private void OnAddButtonClick(object sender, RoutedEventArgs e) {
            TreeViewItem selectedItem = (TreeViewItem)this.treeComponents.SelectedItem;
            // Category nodes have a null Tag, so pressing Add while a category is selected does
            // nothing.
            if (selectedItem == null || selectedItem.Tag == null) {
                return;
            }

            ComponentMetadata metadata = (ComponentMetadata)selectedItem.Tag;
            // This cast and the loop below sit outside the try, so a failure here is not turned
            // into the error box.
            Parameter[] parameters = (Parameter[])ObjectExplorer.GetParameters(metadata.Type);

            // Each parameter whose editor name equals "System.String", ignoring case, has its
            // EditorOptions replaced before the parameters are shown.
            foreach (Parameter parameter in parameters) {
                if (parameter.EditorName != null &&
                    parameter.EditorName.Equals("System.String", StringComparison.OrdinalIgnoreCase)) {
                    parameter.EditorOptions = new object[] {
                        "DDD"
                    };
                }
            }

            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(parameters, null);
            bool? result = WindowManager.ShowCenteredDialog(dialog);
            // Cancelling or closing the parameter dialog gives false or null, and then nothing is
            // created.
            if (result != true) {
                return;
            }

            Dictionary<string, object> values = dialog.Values;

            try
            {
                // The entered values must contain a "uri" key. If it is missing, the indexer
                // throws KeyNotFoundException, which is caught and reported below.
                ProjectContent projectContent = new
                    ProjectContent {
                        ContentPath = Convert.ToString(values["uri"]),
                    };

                // The factory receives the type name as the content type id and the whole value
                // dictionary, including "uri", as the content.
                projectContent.ContentTypeId = SystemTypeResolver.TypeToName(metadata.Type);
                projectContent.Content = values;
                IProjectComponent component = ProjectContentFactories.CreateInstance(projectContent);
                IDisplayFolder displayFolder = component as IDisplayFolder;

                if (displayFolder != null) {
                    displayFolder.DisplayFolder = this.DisplayFolder;
                }

                ((ProjectComponentContainer)this.ComponentService).AddChild(component);
                // The telemetry event is sent only after AddChild returns without throwing.
                this.telemetryService.Track("DesignerTemplateComponentAdded", new Dictionary<string, string> {
                                        { "CategoryName", metadata.DisplayName }
                                    }, null);
            }
            catch (Exception ex)
            {
                // Any exception from creating or adding the component is shown here, and the
                // dialog stays open so another component can be tried.
                MessageBoxHelper.ShowError(
                    string.Format(
                        Properties.Resources.UnableToAddSelectedComponent0,
                        ex.Message),
                    Properties.Resources.ErrorAddingComponent);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e) {
            // Both the tree and the map are cleared so that loading again does not add duplicate
            // nodes.
            this.treeComponents.Items.Clear();
            this.categoryItems.Clear();
            this.LoadComponents();
        }

        private void LoadComponents() {
            IEnumerable<ComponentMetadata> components = Locator.Current
                .GetInstance<IComponentLocator>(null)
                .FindComponents(typeof(IUserComponent));

            foreach (ComponentMetadata metadata in components) {
                // Components with a null or empty category are skipped and never appear in the
                // tree.
                if (string.IsNullOrEmpty(metadata.Category)) {
                    continue;
                }

                TreeViewItem categoryItem;
                if (this.categoryItems.ContainsKey(metadata.Category)) {
                    categoryItem = this.categoryItems[metadata.Category];
                } else {
                    categoryItem = new TreeViewItem {
                        Header = metadata.Category
                    };
                    this.treeComponents.Items.Add(categoryItem);
                    this.categoryItems.Add(metadata.Category, categoryItem);
                }

                // Tag holds the metadata, which is how Add and the selection handler tell
                // component nodes from category nodes.
                TreeViewItem componentItem = new TreeViewItem {
                    Header = metadata.DisplayName,
                    ToolTip = metadata.Description,
                    Tag = metadata
                };
                categoryItem.Items.Add(componentItem);
            }
        }

        private void AttachEvents() {
            if (this.eventsAttached) {
                return;
            }

            this.eventsAttached = true;
            this.Loaded += this.OnLoaded;
            this.treeComponents.SelectedItemChanged += this.OnSelectedItemChanged;
            this.OkButtonClicked += this.OnOkButtonClicked;
            this.AddButton.Click += this.OnAddButtonClick;
        }

        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            TreeViewItem selectedItem = (TreeViewItem)this.treeComponents.SelectedItem;
            // SelectedItem can be null here, for example after the Items.Clear in OnLoaded, so it
            // is checked first. A null Tag marks a category node, which
            // leaves the name and description boxes as they are.
            if (selectedItem == null || selectedItem.Tag == null) {
                return;
            }

            ComponentMetadata metadata = (ComponentMetadata)selectedItem.Tag;
            this.txtName.Text = metadata.DisplayName;
            this.txtDescription.Text = metadata.Description;
        }
    }
}
