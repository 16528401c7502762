/*
 * Shows a dialog listing the user components found by the component locator, grouped under one
 * tree node per category, and lets the user add the selected one to a project. When the window
 * loads, the tree is rebuilt from scratch; selecting a leaf shows its name and description, and
 * the Add button opens a parameter dialog for that component's type. The values entered there
 * become a ProjectContent that a factory turns into a project component, which is placed in
 * DisplayFolder if it supports one and added to ComponentContainer. Callers must set
 * ComponentContainer, and usually DisplayFolder, before the user presses Add.
 */
using Cognex.Designer.Components;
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
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ComponentLibraryDialog
{
   internal partial class ComponentLibraryWindow : DesignerDialogWindow
   {
      /// <summary>
      /// Maps each category name to its top-level tree node, so components of the same category
      /// share one parent; it is emptied together with the tree on every load.
      /// </summary>
      private readonly Dictionary<string, TreeViewItem> categoryItems;
      private readonly ITelemetryService telemetryService;
      /// <summary>
      /// Guards AttachEvents so handlers are subscribed once; a second subscription would run each
      /// handler twice per event.
      /// </summary>
      private bool eventsAttached;
      private ComponentService componentContainer;
      private string displayFolder;

      public ComponentLibraryWindow()
      {
         telemetryService = TelemetryServiceManager.GetInstance();
         InitializeComponent();
         categoryItems = new Dictionary<string, TreeViewItem>();
         AttachEvents();
      }

      public ComponentService ComponentContainer
      {
         get { return componentContainer; }
         set { componentContainer = value; }
      }

      public string DisplayFolder
      {
         get { return displayFolder; }
         set { displayFolder = value; }
      }

      /// <summary>
      /// Setting DialogResult on a window shown modally closes it and returns true to the caller.
      /// </summary>
      private void OnOkButtonClicked(object sender, RoutedEventArgs e)
      {
         base.DialogResult = new bool?(true);
      }

      private void OnAddButtonClick(object sender, RoutedEventArgs e)
      {
         // Category nodes have no Tag, so only a leaf holding ComponentMetadata gets past these
         // checks.
         TreeViewItem treeViewItem = (TreeViewItem)treeComponents.SelectedItem;
         if (treeViewItem == null)
            return;
         if (treeViewItem.Tag == null)
            return;
         ComponentMetadata componentMetadata = (ComponentMetadata)treeViewItem.Tag;
         Parameter[] parameters = ObjectExplorer.GetParameters(componentMetadata.Type);
         Parameter[] array = parameters;
         // The loop edits the same Parameter objects passed to the dialog below, so a parameter
         // whose editor name matches a fixed name, compared case-insensitively, is shown with its
         // options replaced by one fixed value.
         for (int i = 0; i < array.Length; i++)
         {
            Parameter parameter = array[i];
            if (parameter.EditorName == null)
            {
               continue;
            }
            if (parameter.EditorName.Equals(ryfulpsnxWQkP1FI3S.PcpFMcfBO8qn3nkRSx.qt6PrOiJR(274), StringComparison.OrdinalIgnoreCase))
            {
               parameter.EditorOptions = new object[]
               {
                  ryfulpsnxWQkP1FI3S.PcpFMcfBO8qn3nkRSx.qt6PrOiJR(62)
               };
            }
         }
         ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
         parameterConfigurationDialog.SetParameters(parameters, null);
         bool? flag = WindowManager.ShowCenteredDialog(parameterConfigurationDialog);
         // Cancelling or closing the dialog yields false or null, and nothing is added.
         if (!(flag == true))
         {
            return;
         }
         Dictionary<string, object> values = parameterConfigurationDialog.Values;
         // Any failure below, such as a missing value key, a factory error or a container not yet
         // set, is caught and reported in a message box instead of escaping the click handler.
         try
         {
            ProjectContent projectContent = new ProjectContent();
            // The content path comes from one entry of the entered values, while the whole
            // dictionary is kept as the content itself.
            projectContent.ContentPath = Convert.ToString(values[ryfulpsnxWQkP1FI3S.PcpFMcfBO8qn3nkRSx.qt6PrOiJR(286)]);
            projectContent.ContentTypeId = SystemTypeResolver.TypeToName(componentMetadata.Type);
            projectContent.Content = values;
            IProjectComponent projectComponent = ProjectContentFactories.CreateInstance(projectContent);
            IDisplayFolder folder = projectComponent as IDisplayFolder;
            if (folder != null)
            {
               folder.DisplayFolder = DisplayFolder;
            }
            ComponentContainer.AddChild(projectComponent);
            // Telemetry is recorded only after the component was added, tagged with its display
            // name.
            telemetryService.Track(ryfulpsnxWQkP1FI3S.PcpFMcfBO8qn3nkRSx.qt6PrOiJR(298), new Dictionary<string, string>
            {
               {
                  ryfulpsnxWQkP1FI3S.PcpFMcfBO8qn3nkRSx.qt6PrOiJR(360),
                  componentMetadata.DisplayName
               }
            }, null);
            return;
         }
         catch (Exception ex)
         {
            MessageBoxHelper.ShowError(string.Format(Cognex.Designer.Components.IDE.Properties.Resources.UnableToAddSelectedComponent0, ex.Message), Cognex.Designer.Components.IDE.Properties.Resources.ErrorAddingComponent);
         }
      }

      private void OnLoaded(object sender, RoutedEventArgs e)
      {
         // Both the tree and the category map are cleared, because a stale map entry would point
         // new children at a node no longer in the tree.
         treeComponents.Items.Clear();
         categoryItems.Clear();
         LoadComponents();
      }

      private void LoadComponents()
      {
         TreeViewItem parent = null;
         using (IEnumerator<ComponentMetadata> enumerator = Locator.Current.GetInstance<IComponentLocator>(null).FindComponents(typeof(IUserComponent)).GetEnumerator())
         {
            while (enumerator.MoveNext())
            {
               ComponentMetadata componentMetadata = enumerator.Current;
               // Components without a category are never listed.
               if (string.IsNullOrEmpty(componentMetadata.Category))
               {
                  continue;
               }
               // Categories appear in the order their first component is found; for example,
               // metadata with categories A, B, A gives two nodes, with A holding two leaves.
               if (!categoryItems.ContainsKey(componentMetadata.Category))
               {
                  TreeViewItem treeViewItem = new TreeViewItem();
                  treeViewItem.Header = componentMetadata.Category;
                  parent = treeViewItem;
                  categoryItems.Add(componentMetadata.Category, parent);
                  treeComponents.Items.Add(parent);
               }
               else
               {
                  parent = categoryItems[componentMetadata.Category];
               }
               TreeViewItem treeViewItem2 = new TreeViewItem();
               treeViewItem2.Header = componentMetadata.DisplayName;
               treeViewItem2.ToolTip = componentMetadata.Description;
               treeViewItem2.Tag = componentMetadata;
               parent.Items.Add(treeViewItem2);
            }
         }
      }

      private void AttachEvents()
      {
         if (eventsAttached)
         {
            return;
         }
         eventsAttached = true;
         AddButton.Click += new RoutedEventHandler(OnAddButtonClick);
         base.OkButtonClicked += new RoutedEventHandler(OnOkButtonClicked);
         Loaded += new RoutedEventHandler(OnLoaded);
         treeComponents.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(OnSelectedItemChanged);
      }

      private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
      {
         TreeViewItem treeViewItem = (TreeViewItem)treeComponents.SelectedItem;
         // Selecting a category node leaves the name and description boxes showing the previous
         // component.
         if (treeViewItem == null || treeViewItem.Tag == null)
         {
            return;
         }
         ComponentMetadata componentMetadata = (ComponentMetadata)treeViewItem.Tag;
         txtName.Text = componentMetadata.DisplayName;
         txtDescription.Text = componentMetadata.Description;
      }
   }
}
