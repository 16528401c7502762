using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ComponentMetadataOrdering;
using Cognex.Designer.IDE.Controls.Internal.CustomEventArgs;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Controls.Internal
{
	/// <summary>
	/// A control for a tool box.
	/// </summary>
	public partial class ToolBoxControl
	{
		private System.Collections.Generic.List<System.EventHandler<ToolBoxComponentAddedEventArgs>> includedEventHandlers;

		private readonly System.Collections.Generic.List<Handle> coHandles = new System.Collections.Generic.List<Handle>();
		private readonly ComponentProvider dropCompProvider;
		private readonly ToolBoxItemCreator ItemCreator;
		private readonly IComponentMetadataOrderingStrategy currentOrder;
		private readonly bool DoUpdate;
		private readonly IDocumentManager documentManager;
		private bool DoUpdateOnLoad;
		private RelayCommand addSelectedItemCommand;
		private Func<object, object> droppedItemConverter;
		private readonly IEnumerable<ComponentMetadata> internalComponentMetadata;

		/// <summary>
		///  Dragged item converter.
		/// </summary>
		public Func<object, object> ConvertDroppedItem
		{
			get { return this.droppedItemConverter; }
			set { this.droppedItemConverter = value; }
		}

		/// <summary>
		///  Available components collection.
		/// </summary>
		public IEnumerable<ComponentMetadata> Components
		{
			get { return this.internalComponentMetadata; }
		}

		/// <summary>
		/// Add selected itel command.
		/// </summary>
		public System.Windows.Input.ICommand AddSelectedItem
		{
			get
			{
				if (this.addSelectedItemCommand == null)
				{
					this.addSelectedItemCommand =
						new RelayCommand(this.AddSelectedCommandExecute);
				}

				return this.addSelectedItemCommand;
			}
		}

		#region ComponentAdded
		public event System.EventHandler<ToolBoxComponentAddedEventArgs> ComponentAdded
		{
			add
			{
                // Duplicate subscriptions are ignored, so each handler runs at most once per add.
                if (!this.includedEventHandlers.Contains(value))
				{
					this.includedEventHandlers.Add(value);
				}
			}
			remove
			{
                this.includedEventHandlers.Remove(value);
			}
		}
		#endregion


		/// <summary>
		/// Initializes a new instance of the <see cref="ToolBoxControl" /> class.
		/// </summary>
		/// <param name="provider"> </param>
		/// <param name="components"></param>
		/// <param name="doUpdate">State, if need update list of avaliable components on each component add/remove.</param>
		/// <param name="documentManager">The document manager.</param>
		/// <param name="componentProvider">Component provider, from which dragged component will be added.</param>
		public ToolBoxControl(IDevEnvModeProvider provider, 
		                      IEnumerable<ComponentMetadata> components, 
		                      bool doUpdate, 
		                      IDocumentManager documentManager, 
		                      ComponentProvider componentProvider = null) : base(provider)
		{
			this.includedEventHandlers = new System.Collections.Generic.List<System.EventHandler<ToolBoxComponentAddedEventArgs>>();

            this.InitializeComponent();

            // The identity converter passes the selected item's tag through unchanged until a
            // caller replaces it.
            this.ConvertDroppedItem = t => t;

            this.internalComponentMetadata = components;
            this.dropCompProvider = componentProvider;
            this.ItemCreator = new ToolBoxItemCreator(this);
            // Entries from the component list are ordered by this strategy; components from the
            // provider keep the provider's order.
            this.currentOrder = Cognex.ServiceLocator.Locator.Current.GetInstance<CategoryTypeOrderingStrategy>(null);
			this.DoUpdate = doUpdate;
			this.documentManager = documentManager;
			this.Initialize();
			Loaded += this.ToolBoxControl_Load;
		}
        
        /// <summary>
		/// Called when [component added].
		/// </summary>
		/// <param name="e">The <see cref="ToolBoxComponentAddedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnComponentAdded(ToolBoxComponentAddedEventArgs e)
		{
			// Only the handler whose target is the current document is invoked, so a double-click
			// adds to the active document alone; if no handler targets it, nothing happens.
			var h = this.includedEventHandlers.FirstOrDefault(t => t.Target == this.documentManager.CurrentDocument);
			h?.Invoke(this, e);
		}

		/// <summary>
		/// Fill tool box with components.
		/// </summary>
		private void FillToolBox()
		{
			// Detach from previously tracked components.
			foreach (var component in this.coHandles)
			{
				component.NameChanged -= this.ComponentNameChanged;
			}

			this.coHandles.Clear();
            this.toolBox.Items.Clear();


            if (this.dropCompProvider != null)
			{
				// Components with an empty short name are skipped, since the short name is the
				// item's label.
				var comps = this.dropCompProvider.GetComponents()
					.Where(component => !string.IsNullOrEmpty(component.Handle.ShortName));
				foreach (var component in comps)
				{
					this.AddComponent(component);
				}
			}

			// Types with no display name, or marked with ManagedAttribute, are kept out of the
			// palette.
			var typeNames = this.Components.Where(addinType
			                                       => !string.IsNullOrEmpty(addinType.DisplayName)
			                                          && addinType.Type
			                                                      .GetCustomAttributes(typeof(ManagedAttribute), false)
			                                                      .Length == 0);

			foreach (var component in this.currentOrder.Order(typeNames))
			{
				this.AddComponent(component);
			}

			// Indent items below categories with an image header.
			IndentTree(this.toolBox.Items);

		}

		/// <summary>
		/// Indent items below categories with an image header.
		/// </summary>
		private static void IndentTree(ItemCollection items)
		{
			foreach (var item in items)
			{
				var treeItem = item as TreeViewItem;

				if (treeItem == null)
				{
					continue;
				}

				IndentItem(treeItem);
				IndentTree(treeItem.Items);
			}
		}

		/// <summary>
		/// Indent item if its parent header starts with an image.
		/// </summary>
		/// <param name="item"></param>
		private static void IndentItem(TreeViewItem item)
		{
			// A top-level item has a TreeView, not a TreeViewItem, as parent, so the cast gives
			// null and the item is not indented.
			if (HasImageHeader(item.Parent as TreeViewItem))
			{
				item.Margin = new Thickness(16, 0, 0, 0);
			}
		}

		/// <summary>
		/// Check that header of the control starts with an image.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		private static bool HasImageHeader(HeaderedItemsControl control)
		{
			// Header.Children[0] assumes a non-empty StackPanel header; an empty panel would
			// throw.
			var header = (control == null ? null : control.Header) as StackPanel;
			var first = header == null ? null : header.Children[0];

			return first is Image;
		}

		/// <summary>
		/// Add avaliable component.
		/// </summary>
		/// <param name="component"></param>
		private void AddComponent(ComponentMetadata component)
		{
			var item = this.ItemCreator.Create(component.DisplayName, component.Description, component, true, null);
			this.AddItemToParent(item, component.Category, Cognex.Designer.Legacy.Resources.Strings.ToolBox_CategoryItems);
		}

		/// <summary>
		/// Add avaliable component.
		/// </summary>
		/// <param name="view"></param>
		/// <param name="name"></param>
		/// <param name="nameToCategory"></param>
		private void AddItemToParent(TreeViewItem view, string name, string nameToCategory)
		{
            string nameCat;

			// The component's own category wins; the fallback applies only when it is null or
			// empty.
			if (!string.IsNullOrEmpty(name))
			{
				nameCat = name;
			}
			else
			{
				nameCat = nameToCategory;
			}

            var parent = this.SelectCategory(nameCat);
			parent.Items.Add(view);
		}


		/// <summary>
		/// Add component from a designer into tool box.
		/// </summary>
		/// <param name="component"></param>
		private void AddComponent(IApplicationComponent component)
		{

			var data = (ComponentData)ObjectExplorer.GetNameCategoryDescription(component.GetType());
            TreeViewItem item;

			item = this.ItemCreator.Create(
				component.Handle.ShortName, 
                data.Description, 
                component, 
				true,
				null);

			// Components with no category name go under the shared items category.
			this.AddItemToParent(item, data.CategoryInfo.Name, Cognex.Designer.Legacy.Resources.Strings.ToolBox_CategoryItems);

			// update tool box if the name is changed.
			component.Handle.NameChanged += this.ComponentNameChanged;
			this.coHandles.Add(component.Handle);
		}


		/// <summary>
		/// Select category for component.
		/// </summary>
		/// <param name="categoryName"></param>
		private TreeViewItem SelectCategory(string categoryName)
		{
			// A dotted name forms a path; "A.B" yields node A with child B, and missing nodes are
			// created on the way.
			var categories = categoryName.Split('.');

			TreeViewItem item = null;

			foreach (var category in categories)
			{
				// The first segment is searched among the root items, later ones under the node
				// found previously.
				var items = item != null ? item.Items : this.toolBox.Items;
				var foundItem = this.HasItem(items, category);

				if (foundItem == null)
				{
                    // Category nodes are tagged with their segment name, which HasItem matches
                    // later.
                    foundItem = this.ItemCreator.Create(category, "", category, false, this.GetMetadataCategory(categoryName, category));
                    items.Add(foundItem);
				}

				item = foundItem;
			}

			return item;
		}


		/// <summary>
		/// Gets component category.
		/// </summary>
		/// <param name="categoryName"></param>
		/// <param name="category"></param>
		/// <returns></returns>
		private string GetMetadataCategory(string categoryName, string category)
		{
			// A segment found after "d." gets no category type.
			if (categoryName.EndsWith(String.Concat("d.", category)))
			{
				return null;
			}

			var component =
				this.Components.FirstOrDefault(c => c.Category == categoryName);

			return component == null ? null : component.CategoryType;
		}

		/// <summary>
		/// Check that category is exist.
		/// </summary>
		/// <param name="treeViewItems"></param>
		/// <param name="category"></param>
		/// <returns></returns>
		private TreeViewItem HasItem(ItemCollection treeViewItems, string category)
		{
			// Category names match without regard to case. Every item must be a TreeViewItem, or
			// Cast throws.
			return treeViewItems.Cast<TreeViewItem>()
				.FirstOrDefault(treeViewItem => string.Compare(Convert.ToString(treeViewItem.Tag), category, StringComparison.OrdinalIgnoreCase) == 0);
		}

		/// <summary>
		/// toolBox, which is inicialized in constructor.
		/// </summary>
		private void Initialize()
		{
			Loaded += this.ToolBoxControl_Loaded;
            this.toolBox.SelectedItemChanged += this.ToolBoxSelectedItemChanged;

			// update tool tree if components will be addded or removed.
			if (this.DoUpdate)
			{
				Host.Register.ComponentAdded += this.RegisterComponentAdded;
				Host.Register.ComponentRemoving += this.RegisterComponentRemoved;
			}
        }

		/// <summary>
		/// Add item from tool box into applicaton via double click.
		/// </summary>
		private void AddSelectedCommandExecute(object data)
		{
            // With nothing selected the tag is null, and the converter and event still run with
            // null.
            var tvItem = (TreeViewItem)this.toolBox.SelectedItem;
			var converted = this.ConvertDroppedItem(tvItem?.Tag);

			this.OnComponentAdded(new ToolBoxComponentAddedEventArgs(converted));
		}

		#region Event handlers
		/// <summary>
		/// Component added in applicatoin handler.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event data.</param>
		private void RegisterComponentAdded(object sender, ComponentEventArgs e)
		{
			var applicationComponent = Host.Register.GetComponent(e.Handle.Ptr);

			// Without a component provider there is no collection to keep up to date.
			if (this.dropCompProvider != null && this.dropCompProvider.TargetType.IsInstanceOfType(applicationComponent))
			{
				// The provider collection is updated first because FillToolBox reads from it.
				this.dropCompProvider.Collection.Add(applicationComponent);
				this.FillToolBox();
			}
		}

		/// <summary>
		/// Component removed from applicatoin handler.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event data.</param>
		private void RegisterComponentRemoved(object sender, ComponentEventArgs e)
		{
			// The component comes from the handle while it is being removed, before it leaves the
			// register.
			var applicationComponent = e.Handle.GetComponent();

			if (this.dropCompProvider != null && this.dropCompProvider.TargetType.IsInstanceOfType(applicationComponent))
			{
				this.dropCompProvider.Collection.Remove(applicationComponent);
				this.FillToolBox();
			}
		}

		private void ComponentNameChanged(object sender, NameChangedEventArgs e)
		{
			this.FillToolBox();
		}


		private void ToolBoxControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			// The tree is filled only on the first Loaded; later reloads keep the existing tree.
			if (!this.DoUpdateOnLoad)
			{
				// Filling is deferred through the dispatcher until loading has finished.
				this.Dispatcher.BeginInvoke(new System.Action(this.FillToolBox));
				this.DoUpdateOnLoad = true;
			}
		}

        private void ToolBoxSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The description is cleared first so categories and designer components, whose tags
            // are not ComponentMetadata, show no description.
            this.lblDescription.Text = "";
            if (this.toolBox.SelectedItem == null) return;

            var widget = (TreeViewItem)this.toolBox.SelectedItem;
            var item = widget.Tag as ComponentMetadata;
            if (item != null)
                this.lblDescription.Text = item.Description;
        }


        /// <summary>
        /// On form load handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolBoxControl_Load(object sender, System.Windows.RoutedEventArgs e)
        {
         // Mode is read only on load, so a later mode change does not update IsEnabled here.
         this.IsEnabled = this.DevEnvModeProvider.Mode ==  DevEnvMode.Program;
        }
        #endregion
    }
}
