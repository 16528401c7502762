using System;
using System.Collections.Generic;
using System.Composition;
using System.Composition.Hosting;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Properties;
using Cognex.Designer.UI.Utils.Converters;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Explorer
{
	/// <summary>
	/// Provides context menu.
	/// </summary>
	public class ContextMenuProvider
	{
		/// <summary>
		/// Logger.
		/// </summary>
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(ContextMenuProvider));

		/// <summary>
		/// Singleton instance.
		/// </summary>
		private static ContextMenuProvider instance;

		/// <summary>
		/// List of context menu entries.
		/// </summary>
		private IEnumerable<ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>> entries;

		/// <summary>
		/// Gets the singleton instance.
		/// </summary>
		/// <value>
		/// The singleton instance.
		/// </value>
		protected static ContextMenuProvider Instance
		{
			get
			{
				if (instance == null)
				{
					// Lazily built on first use without locking, so the menu is expected to be
					// built from a single UI thread.
					instance = new ContextMenuProvider(Locator.Current.GetInstances<ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>>());
				}

				return instance;
			}
		}

		/// <summary>
		/// Gets or sets the context menu entries.
		/// </summary>
		/// <value>
		/// The context menu entries.
		/// </value>
		public IEnumerable<ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>> Entries { get => this.entries; set => this.entries = value; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMenuProvider" /> class.
		/// </summary>
		/// <param name="entries">List of context menu entries.</param>
		protected ContextMenuProvider(IEnumerable<ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>> entries)
		{
			// Runs before any entry is filtered, so a failed license check stops the provider from
			// being built.
			AssemblyReference.Get.CheckLicense();
			var systemInformation = Locator.Current.GetInstance<ISystemInformation>();
			// Entries with no required feature are always kept; the list is materialized so the
			// feature checks run once here and not on every menu build.
			this.Entries = entries.Where((e) => string.IsNullOrEmpty(e.Metadata.RequiredFeature) || systemInformation.IsFeatureSupported(e.Metadata.RequiredFeature)).ToList();
		}

		/// <summary>
		/// Creates context menu.
		/// </summary>
		/// <param name="selectedNodes">Selected nodes.</param>
		/// <returns>Context menu.</returns>
		public static System.Windows.Controls.ContextMenu CreateMenu(params IBaseNode[] selectedNodes)
		{
			if (Instance == null)
			{
				// Raised only if the getter produced no instance; the message names the license
				// call this provider depends on.
				throw new AccessViolationException("'AssemblyReference.Get.CheckLicense()' method wasn't properly injected.");
			}

			return Instance.CreateContextMenuInternal(selectedNodes);
		}

		/// <summary>
		/// Creates menu items
		/// </summary>
		/// <param name="selectedNodes">Selected nodes.</param>
		/// <returns>Collection of menu items.</returns>
		public static IEnumerable<Control> CreateMenuItems(params IBaseNode[] selectedNodes)
		{
			return Instance.CreateMenuItemsInternal(selectedNodes);
		}

		/// <summary>
		/// Creates context menu internal.
		/// </summary>
		/// <param name="selectedNodes">Selected nodes.</param>
		/// <returns>Context menu.</returns>
		private System.Windows.Controls.ContextMenu CreateContextMenuInternal(params IBaseNode[] selectedNodes)
		{
			var result = new System.Windows.Controls.ContextMenu();

			var items = this.CreateMenuItemsInternal(selectedNodes);

			// Returns null rather than an empty menu, so callers must handle a null result before
			// attaching it.
			if (!items.Any())
			{
				// Don't show the context menu if there is nothing to show.
				return null;
			}

			foreach (var item in items)
			{
				result.Items.Add(item);
			}

			return result;
		}

		/// <summary>
		/// Creates the menu items.
		/// </summary>
		/// <param name="selectedNodes">The selected nodes.</param>
		/// <returns>Collection of menu items.</returns>
		private IEnumerable<Control> CreateMenuItemsInternal(params IBaseNode[] selectedNodes)
		{
			// Sorting by category first keeps GroupBy groups contiguous; within a group, Order
			// sets item position.
			var groups = this.Entries
				.OrderBy(c => c.Metadata.Category).ThenBy(c => c.Metadata.Order).GroupBy(c => c.Metadata.Category);

			List<Control> menuItems = new List<Control>();

			foreach (var group in groups)
			{
				var needSeparator = false;
				var groupInserted = false;
				if (menuItems.Count > 0)
				{
					// A separator goes before every group except the first, added eagerly before
					// knowing whether the group has any visible entry.
					menuItems.Add(new Separator());
					needSeparator = true;
				}

				foreach (var export in group)
				{
					// A fresh entry is created per export on each menu build, so entries hold no
					// state between menus.
					var entry = export.CreateExport().Value;
					if (entry.IsVisible(selectedNodes))
					{
						var metadata = entry.GetInternalMetaData(selectedNodes);
						// Entries may supply per-selection metadata; the exported metadata is only
						// the fallback.
						if (metadata == null)
						{
							metadata = export.Metadata;
						}

						var mi = this.CreateMenuItem(entry, metadata, selectedNodes);
						// With one node selected and header "_Open", the id combines the node text
						// with the converted "Open"; several nodes use "Multiple" instead of node
						// text.
						AutomationProperties.SetAutomationId(mi, string.Format(CultureInfo.CurrentCulture, "{0}-{1}", selectedNodes.Count() == 1 ? selectedNodes[0].Text : "Multiple", Cognex.Designer.UI.Utils.Converters.UiAutomationIdConverter.GetInstance.Convert(metadata.Header.TrimStart('_'), typeof(string), null, CultureInfo.CurrentCulture)));

						menuItems.Add(mi);
						groupInserted = true;
					}
				}

				// Drops the eager separator when no entry of this group was visible, so no two
				// separators sit side by side and none trails.
				if (needSeparator && !groupInserted)
				{
					// Separator has already been added so remove it.
					menuItems.RemoveAt(menuItems.Count - 1);
				}
			}

			return menuItems;
		}

		/// <summary>
		/// Gets or sets the composition host.
		/// </summary>
		/// <value>
		/// The composition host.
		/// </value>
		public static CompositionHost CompositionHost { get; set; }

		/// <summary>
		/// Creates the icon.
		/// </summary>
		/// <param name="uri">The URI.</param>
		/// <returns>Icon.</returns>
		private Image CreateIcon(string uri)
		{
			var icon = new Image();
			icon.Source = new BitmapImage(new Uri(uri));
			icon.Width = 16;
			icon.Height = 16;
			return icon;
		}

		/// <summary>
		/// Creates the menu item.
		/// </summary>
		/// <param name="parentEntry">The parent entry.</param>
		/// <param name="entryMetaData">The entry meta data.</param>
		/// <param name="selectedNodes">The selected nodes.</param>
		/// <returns>Menu item.</returns>
		private MenuItem CreateMenuItem(IBaseNodeContextMenuEntry parentEntry, ContextMenuEntryMetadata entryMetaData, IBaseNode[] selectedNodes)
		{
			var mi = new MenuItem();

			mi.Header = GetHeaderElement(parentEntry, entryMetaData, selectedNodes);

			// Keeps the entry on the item so handlers can reach the command behind it.
			mi.Tag = parentEntry;

			if (!string.IsNullOrEmpty(entryMetaData.Icon))
			{
				mi.Icon = this.CreateIcon(entryMetaData.Icon);
			}

			if (!parentEntry.IsEnabled(selectedNodes))
			{
				mi.IsEnabled = false;
			}
			else
			{
				// Disabled items get no Click handler at all, so a disabled entry can never
				// execute.
				mi.Click += (sender, e) =>
				{
					try
					{
						parentEntry.Execute(selectedNodes);
					}
					catch (Exception ex)
					{
						// Command failures are caught here so an exception from a plug-in reaches
						// the log and the user instead of the dispatcher.
						Logger.ErrorException(ex.Message, ex);
						Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(ex.Message, Resources.Error);
					}
				};
			}

			this.AddSubItems(mi, parentEntry, selectedNodes);

			mi.ToolTip = entryMetaData.Tooltip;

			if (parentEntry is IBaseNodeCheckableContextMenuEntry)
			{
				mi.IsCheckable = true;
				// Checked state is read once when the menu is built and does not refresh while it
				// is open.
				mi.IsChecked = (parentEntry as IBaseNodeCheckableContextMenuEntry).IsChecked(selectedNodes);
			}

			return mi;
		}

		private object GetHeaderElement(IBaseNodeContextMenuEntry parentEntry, ContextMenuEntryMetadata entryMetaData, IBaseNode[] selectedNodes)
		{
			// Bold marks the default action only for a single selection or none; with several
			// nodes the plain header is used.
			if (entryMetaData.IsDefault && (selectedNodes.Length <= 1))
			{
				//set default entries font weight to bold. 
				return new TextBlock { Text = entryMetaData.Header, FontWeight = FontWeights.Bold };
			}

			//the normal usual, normal metadata
			return entryMetaData.Header;
		}

		/// <summary>
		/// Adds the sub items.
		/// </summary>
		/// <param name="currentMenuItem">The mi.</param>
		/// <param name="parentEntry">The parent entry.</param>
		/// <param name="selectedNodes">The selected nodes.</param>
		private void AddSubItems(MenuItem currentMenuItem, IBaseNodeContextMenuEntry parentEntry, IBaseNode[] selectedNodes)
		{
			var subEntries = parentEntry.GetSubItems(selectedNodes);
			if (subEntries == null)
			{
				// A null list means no sub-menu; an empty list also adds nothing.
				return;
			}

			foreach (var subEntry in subEntries)
			{
				if (subEntry.IsVisible(selectedNodes))
				{
					// Sub-entries have no exported metadata, so their own metadata is used
					// directly without the fallback applied to top-level entries.
					var innerMetaData = subEntry.GetInternalMetaData(selectedNodes);
					// Recurses through CreateMenuItem, so sub-items can nest to any depth and get
					// the same enable, click and check handling.
					var subMenuItem = this.CreateMenuItem(subEntry, innerMetaData, selectedNodes);
					currentMenuItem.Items.Add(subMenuItem);
				}
			}
		}
	}
}
