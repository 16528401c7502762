/*
 * Shows a WPF tree of addable items and builds folders for them from dot-separated category paths.
 * The items are application components from an optional ComponentProvider, followed by component
 * metadata templates in the order the locator's ordering strategy gives. The first Loaded event
 * queues a full rebuild. After that, a rename of a listed component rebuilds the tree again, and
 * so does a registry add or remove of the provider's target type when doUpdate is true. Each
 * rebuild drops the old name-change subscriptions, clears the tree, refills it and indents nested
 * folders. Selecting an item shows its description, and double-clicking the selected item raises
 * ComponentAdded with its Tag passed through ConvertDroppedItem.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ComponentMetadataOrdering;
using Cognex.Designer.IDE.Controls.Internal.CustomEventArgs;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Controls.Internal
{
	public partial class ToolBoxControl : EditorContent
	{
		/// <summary>
		/// Handles whose NameChanged event this control is subscribed to, kept so that each rebuild
		/// can remove exactly those handlers before it adds new ones.
		/// </summary>
		private readonly List<Handle> subscribedHandles;
		private readonly ComponentProvider componentProvider;
		private readonly ToolBoxItemCreator toolBoxItemCreator;
		private readonly IComponentMetadataOrderingStrategy componentMetadataOrderingStrategy;
		/// <summary>
		/// Set once at construction and read by Initialize to decide whether registry add/remove
		/// events are observed.
		/// </summary>
		private readonly bool shouldUpdate;
		/// <summary>
		/// Lets only the first Loaded event queue a rebuild.
		/// </summary>
		private bool isLoaded;
		private RelayCommand addSelectedItem;
		private readonly IEnumerable<ComponentMetadata> components;

		public event EventHandler<ToolBoxComponentAddedEventArgs> ComponentAdded;

		public ToolBoxControl(IDevEnvModeProvider provider, IEnumerable<ComponentMetadata> components, bool doUpdate, ComponentProvider componentProvider = null) : base(provider)
		{
			InitializeComponent();
			this.subscribedHandles = new List<Handle>();
			// By default the selected item's Tag is passed on unchanged, and callers may replace
			// this to map it to something else.
			this.ConvertDroppedItem = ((object t) => t);
			this.components = components;
			this.componentProvider = componentProvider;
			toolBoxItemCreator = new ToolBoxItemCreator(this);
			componentMetadataOrderingStrategy = Locator.Current.GetInstance<CategoryTypeOrderingStrategy>(null);
			this.shouldUpdate = doUpdate;
			// Runs after shouldUpdate is assigned, because Initialize reads it.
			this.Initialize();
			// A second Loaded handler, separate from the one-time rebuild, that resets IsEnabled
			// on every load.
			this.Loaded += new RoutedEventHandler(this.ToolBoxControl_Loaded);
		}

		public Func<object, object> ConvertDroppedItem { get; set; }

		public IEnumerable<ComponentMetadata> Components
		{
			get { return components; }
		}

		public ICommand AddSelectedItem
		{
			// Created on first access and cached after that.
			get { return addSelectedItem ?? (addSelectedItem = new RelayCommand(AddSelectedItem_Exec)); }
		}

		protected virtual void OnComponentAdded(ToolBoxComponentAddedEventArgs e)
		{
			// Copied to a local so the handler can't become null between the check and the call.
			EventHandler<ToolBoxComponentAddedEventArgs> handler = this.ComponentAdded;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void RefreshToolBox()
		{
			foreach (Handle handle in subscribedHandles)
			{
				// Without this removal, every rebuild would add one more NameChanged handler per
				// handle and repeat the rebuilds.
				WeakEventManager<Handle, NameChangedEventArgs>.RemoveHandler(handle, "NameChanged", new EventHandler<NameChangedEventArgs>(this.HandleNameChanged));
			}
			subscribedHandles.Clear();
			toolBox.Items.Clear();
			if (componentProvider != null)
			{
				// Components with an empty ShortName get no entry.
				foreach (IApplicationComponent component in componentProvider.GetComponents().Where(component => !string.IsNullOrEmpty(component.Handle.ShortName)))
				{
					AddComponent(component);
				}
			}
			// A template is listed only when it has a DisplayName and its type itself declares no
			// ManagedAttribute, since the inherit argument is false.
			IEnumerable<ComponentMetadata> templates = Components.Where(addinType => !string.IsNullOrEmpty(addinType.DisplayName) && addinType.Type.GetCustomAttributes(typeof(ManagedAttribute), false).Length == 0);
			foreach (ComponentMetadata template in componentMetadataOrderingStrategy.Order(templates))
			{
				AddComponent(template);
			}
			// Indentation runs only after the whole tree exists, because it depends on each
			// parent's header.
			FillToolTray(toolBox.Items);
		}

		private static void FillToolTray(ItemCollection items)
		{
			foreach (TreeViewItem treeViewItem in items.OfType<TreeViewItem>())
			{
				SetSubTabMargin(treeViewItem);
				FillToolTray(treeViewItem.Items);
			}
		}

		private static void SetSubTabMargin(TreeViewItem item)
		{
			// A child gets a 16-unit left indent only when its parent's header is a StackPanel
			// whose first child is an Image, and root items have no parent TreeViewItem, so they
			// are never indented.
			if (!HasHeader(item.Parent as TreeViewItem))
			{
				return;
			}
			item.Margin = new Thickness(16.0, 0.0, 0.0, 0.0);
		}

		private static bool HasHeader(HeaderedItemsControl parent)
		{
			object header;
			if (parent == null)
			{
				header = null;
			}
			else
			{
				header = parent.Header;
			}
			StackPanel stackPanel = header as StackPanel;
			object obj;
			if (stackPanel == null)
			{
				obj = null;
			}
			else
			{
				obj = stackPanel.Children[0];
			}
			return obj is Image;
		}

		private void AddComponent(ComponentMetadata c)
		{
			TreeViewItem item = toolBoxItemCreator.Create(c.DisplayName, c.Description, c, true, null);
			// An empty category becomes "BasicOperators.DefaultFolder", which GetParentItem turns
			// into a "BasicOperators" folder with a nested "DefaultFolder".
			this.AddToCorrespondedFolder(item, c.Category, "BasicOperators.DefaultFolder", null);
		}

		private void AddToCorrespondedFolder(TreeViewItem item, string folder, string defaultFolder, string description = null)
		{
			string folder2 = folder;
			if (string.IsNullOrEmpty(folder))
			{
				folder2 = defaultFolder;
			}
			this.GetParentItem(folder2, description).Items.Add(item);
		}

		private void AddComponent(IApplicationComponent component)
		{
			string description = null;
			ComponentData componentData = (ComponentData)ObjectExplorer.GetNameCategoryDescription(component.GetType());
			// The category attribute's value is used only as the description fallback for folders
			// created while this component is placed.
			CategoryAttribute attribute = AttributeManager.GetAttribute<CategoryAttribute>(component.GetType(), true);
			string category = null;
			if (attribute != null)
			{
				object categoryType = attribute.CategoryType;
				category = (string)categoryType;
			}
			description = category;
			TreeViewItem item = this.toolBoxItemCreator.Create(component.Handle.ShortName, componentData.Description, component, true, null);
			// A weak event subscription, so the handle does not keep this control alive, and any
			// rename triggers a full rebuild.
			WeakEventManager<Handle, NameChangedEventArgs>.AddHandler(component.Handle, "NameChanged", new EventHandler<NameChangedEventArgs>(this.HandleNameChanged));
			this.subscribedHandles.Add(component.Handle);
			this.AddToCorrespondedFolder(item, componentData.CategoryInfo.Name, "UserDefined", description);
		}

		/// <summary>
		/// Walks the path one segment at a time and reuses or creates a folder at each level. For
		/// "A.B" it finds or creates "A" at the root, then "B" inside it, and returns the folder
		/// for "B".
		/// </summary>
		private TreeViewItem GetParentItem(string path, string admittedAdText = null)
		{
			string[] source = path.Split(new char[] { '.' });
			TreeViewItem treeViewItem = null;
			foreach (string text in source)
			{
				ItemCollection items;
				if (treeViewItem != null)
				{
					items = treeViewItem.Items;
				}
				else
				{
					items = toolBox.Items;
				}
				TreeViewItem existingFolder = this.GetExistingFolder(items, text);
				if (existingFolder != null)
				{
					treeViewItem = existingFolder;
					continue;
				}
				// Newly created folders take the category type from GetTargetAllies and fall back
				// to the caller's text when that is null.
				string targetAllies = this.GetTargetAllies(path, text) ?? admittedAdText;
				TreeViewItem treeViewItem3 = toolBoxItemCreator.Create(text, "", text, false, targetAllies);
				items.Add(treeViewItem3);
				treeViewItem = treeViewItem3;
			}
			return treeViewItem;
		}

		/// <summary>
		/// Returns null for the last segment of a multi-segment path. Otherwise it matches a
		/// component on the whole path, not on the segment. For "A.B", the segment "A" gets the
		/// CategoryType of the component whose Category is "A.B", while "B" gets null. A
		/// one-segment path "X" looks up Category "X".
		/// </summary>
		private string GetTargetAllies(string itemPath, string item)
		{
			if (itemPath.EndsWith("." + item))
			{
				return null;
			}
			ComponentMetadata template = Components.FirstOrDefault(component => component.Category == itemPath);
			if (template == null)
			{
				return null;
			}
			return template.CategoryType;
		}

		private TreeViewItem GetExistingFolder(ItemCollection collection, string itemName)
		{
			// Folders are matched by their Tag's string form, ignoring case.
			return collection.Cast<TreeViewItem>().FirstOrDefault(item => string.Compare(Convert.ToString(item.Tag), itemName, StringComparison.OrdinalIgnoreCase) == 0);
		}

		private void Initialize()
		{
			this.Loaded += this.ToolBoxControl_Invoker;
			// Keeps the description label in step with the selection.
			this.toolBox.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(this.toolBox_SelectedItemChanged);
			if (this.shouldUpdate)
			{
				Register.ComponentAdded += new EventHandler<ComponentEventArgs>(this.ComponentManager_ComponentAdded);
				Register.ComponentRemoving += new EventHandler<ComponentEventArgs>(this.StateManager_ComponentRemoving);
			}
		}

		private void InsertClickedComponent()
		{
			TreeViewItem treeViewItem = (TreeViewItem)this.toolBox.SelectedItem;
			object tag = treeViewItem != null ? treeViewItem.Tag : null;
			this.OnComponentAdded(new ToolBoxComponentAddedEventArgs(this.ConvertDroppedItem(tag)));
		}

		private void ComponentManager_ComponentAdded(object sender, ComponentEventArgs e)
		{
			// The event is ignored unless a provider exists and the registered component is an
			// instance of its target type.
			IApplicationComponent applicationComponent = Register.GetComponent(e.Handle.Ptr);
			if (this.componentProvider == null || !this.componentProvider.TargetType.IsInstanceOfType(applicationComponent))
			{
				return;
			}
			// Updates the provider's collection first, then rebuilds the whole tree.
			this.componentProvider.Collection.Add(applicationComponent);
			this.RefreshToolBox();
		}

		private void StateManager_ComponentRemoving(object sender, ComponentEventArgs e)
		{
			IApplicationComponent component = e.Handle.GetComponent();
			if (this.componentProvider == null || !this.componentProvider.TargetType.IsInstanceOfType(component))
			{
				return;
			}
			// Same type filter as for additions; the component is taken out of the collection
			// before the rebuild.
			this.componentProvider.Collection.Remove(component);
			this.RefreshToolBox();
		}

		private void HandleNameChanged(object sender, NameChangedEventArgs e)
		{
			this.RefreshToolBox();
		}

		private void ToolBoxControl_Invoker(object sender, RoutedEventArgs e)
		{
			if (this.isLoaded)
			{
				return;
			}
			// The rebuild is deferred through the dispatcher instead of running inside the Loaded
			// handler. The flag is set at once, so a later Loaded event does not queue another
			// rebuild.
			base.Dispatcher.BeginInvoke(new Action(this.RefreshToolBox), Array.Empty<object>());
			this.isLoaded = true;
		}

		private void toolBox_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Cleared first, so folders and provider component items, whose Tag is not
			// ComponentMetadata, leave the label empty.
			this.lblDescription.Text = "";
			if (this.toolBox.SelectedItem == null)
			{
				return;
			}
			ComponentMetadata componentMetadata = ((TreeViewItem)this.toolBox.SelectedItem).Tag as ComponentMetadata;
			if (componentMetadata != null)
			{
				this.lblDescription.Text = componentMetadata.Description;
			}
		}

		private void ToolBoxControl_Loaded(object sender, RoutedEventArgs e)
		{
			// The toolbox is usable only in App mode, and this is checked again on every load.
			this.IsEnabled = (DevEnvModeProvider.Mode == DevEnvMode.App);
		}

		private void ToolBoxControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Each ancestor item of a nested item gets its own double-click, so only the selected
			// item runs the command.
			if (!((TreeViewItem)sender).IsSelected)
			{
				return;
			}
			this.AddSelectedItem.Execute(null);
		}

		private void AddSelectedItem_Exec(object obj)
		{
			// Both the command and double-click lead here, so the event is raised even when
			// nothing is selected, with a null tag.
			this.InsertClickedComponent();
		}
	}
}
