using System;
using System.Collections.Generic;
using System.Composition;
using System.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Explorer
{
    using Resources = Cognex.Designer.IDE.Explorer.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Created a context menu for the given wrapper and/or documents
    /// </summary>
    public class ContextMenuProvider
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ContextMenuProvider));
        /// <summary>
        /// the current singleton instance of the provider
        /// </summary>
        static ContextMenuProvider instance;

        /// <summary>
        /// all known entries, stored as exportFactory to lazy load all items
        /// </summary>
        IEnumerable<ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>> entries;

        /// <summary>
        /// Gets the context menu provider.
        /// </summary>
        /// <value>The instance.</value>
        protected static ContextMenuProvider Instance
        {
            get
            {
                // Created on first access. The feature filter in the constructor runs only then,
                // so later changes in feature support do not reach the menus.
                if (instance == null)
                {
                    instance = new ContextMenuProvider(Locator.Current.GetInstances<ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>>());
                }
                return instance;
            }
        }

        /// <summary>
        /// Gets or sets the composition host which is created to load all extensions.
        /// </summary>
        /// <value>The empty composition host.</value>
        public static CompositionHost CompositionHost { get; set; }

        /// <summary>
        /// Protected initializes a new instance of the <see cref="ContextMenuProvider" /> class.
        /// </summary>
        /// <param name="entries">The entries.</param>
        protected ContextMenuProvider(IEnumerable<ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>> entries)
        {
            var currentEnvironment = Locator.Current.GetInstance<ISystemInformation>();

            // an entry is only kept if it requires no feature or the required feature is supported
            Entries = entries.Where(e => string.IsNullOrEmpty(e.Metadata.RequiredFeature) || currentEnvironment.IsFeatureSupported(e.Metadata.RequiredFeature)).ToList();
        }

        /// <summary>
        /// Gets or sets the entries of the context menu.
        /// </summary>
        /// <value>The entries.</value>
        public IEnumerable<ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>> Entries { get => entries; set => entries = value; }

        /// <summary>
        /// Creates a new context menu
        /// </summary>
        /// <param name="selectedNodes">The selected wrappers on which the context menu should be opened.</param>
        /// <returns>Context menu for the given context or null if no context menu is defined</returns>
        public static System.Windows.Controls.ContextMenu CreateMenu(params IBaseNode[] selectedNodes)
        {
            if (Instance == null)
            {
                throw new AccessViolationException("Found no instance for ContextMenuProvider");
            }

            return Instance.CreateOwnMenu(selectedNodes);
        }


        /// <summary>
        /// Creates the menu items.
        /// </summary>
        /// <param name="selectedNodes">The selected wrappers.</param>
        /// <returns></returns>
        public static IEnumerable<Control> CreateMenuItems(params IBaseNode[] selectedNodes)
        {
            return Instance.CreateOwnMenuItems(selectedNodes);
        }

        /// <summary>
        /// Creates the own menu.
        /// </summary>
        /// <param name="selectedNodes">The selected wrappers.</param>
        /// <returns>System.ContextMenu.</returns>
        System.Windows.Controls.ContextMenu CreateOwnMenu(params IBaseNode[] selectedNodes)
        {
            IEnumerable<Control> menuItems = CreateOwnMenuItems(selectedNodes);

            if (!menuItems.Any())
            {
                // Null instead of an empty menu when no entry is visible.
                return null;
            }

            System.Windows.Controls.ContextMenu result = new System.Windows.Controls.ContextMenu();
            foreach (Control control in menuItems)
            {
                result.Items.Add(control);
            }

            return result;
        }

        /// <summary>
        /// Creates the own menu items.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns>IEnumerable&lt;Control&gt;.</returns>
        IEnumerable<Control> CreateOwnMenuItems(params IBaseNode[] selectedNodes)
        {
            List<Control> menuItemCollection = new List<Control>();

            // GroupBy keeps the order in which each key first appears, so groups come out sorted
            // by category and entries inside a group by Order. For example, entries (B,2), (A,5),
            // (A,1) become group A [1, 5], then group B [2].
            foreach (System.Linq.IGrouping<string, ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata>> group in Entries.OrderBy(item => item.Metadata.Category).ThenBy(item => item.Metadata.Order).GroupBy(item => item.Metadata.Category))
            {
                bool addingSeparator = false;
                bool itemAdded = false;

                // add a separator for every category, except the first
                if (menuItemCollection.Count > 0)
                {
                    // add a separator
                    menuItemCollection.Add(new Separator());
                    // Marks that the last element is now this group's separator. The removal after
                    // the loop depends on nothing being added after it when no entry of the group
                    // is visible.
                    addingSeparator = true;
                }

                foreach (ExportFactory<IBaseNodeContextMenuEntry, ContextMenuEntryMetadata> entry in group)
                {
                    // A new export is created for each entry every time a menu is built, including
                    // entries that turn out not to be visible.
                    IBaseNodeContextMenuEntry value = entry.CreateExport().Value;

                    if (value.IsVisible(selectedNodes))
                    {
                        // Metadata returned by the entry at runtime replaces the declared
                        // metadata. Null falls back to the declared one.
                        ContextMenuEntryMetadata metadata = value.GetInternalMetaData(selectedNodes) ?? entry.Metadata;

                        MenuItem newItem = this.CreateMenuItem(value, metadata, selectedNodes);

                        // With exactly one node the id uses its Text; with none or several it uses
                        // "MultSelection". Leading underscores, the WPF access key marker, are
                        // trimmed from the header first. A header of "_Open" on node "Cam1" gives
                        // "ContextMenu_Cam1_" followed by the converted "Open".
                        AutomationProperties.SetAutomationId(newItem, $"ContextMenu_{(selectedNodes.Count() == 1 ? selectedNodes[0].Text : "MultSelection")}_{UiAutomationIdConverter.GetInstance.Convert(metadata.Header.TrimStart('_'), typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)}");

                        menuItemCollection.Add(newItem);

                        itemAdded = true;
                    }
                }

                //if the adding of the category created to an empty category (perhaps it is only a collection or all other entries are not visible anyway) => remove the separator
                if (addingSeparator && !itemAdded)
                {
                    // Drops the separator added for this group, which is still the last element.
                    menuItemCollection.RemoveAt(menuItemCollection.Count - 1);
                }
            }

            return menuItemCollection;
        }

        /// <summary>
        /// Creates the image by the icon uri.
        /// </summary>
        /// <param name="icon">The icon.</param>
        /// <returns></returns>
        Image CreateImageByIconUri(string icon)
        {
            // new Uri(string) accepts only an absolute URI, so a relative icon path throws here.
            var iconImage = new Image()
            {
                Source = new BitmapImage(new Uri(icon)),
                Width = 16
            };
            // Keeps the icon square at 16 by 16.
            iconImage.SetValue(Image.HeightProperty, iconImage.Width);

            return iconImage;
        }

        /// <summary>
        /// Creates the menu item.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <param name="metadata">The metadata.</param>
        /// <param name="selectedNodes">The selected wrappers.</param>
        /// <returns>MenuItem.</returns>
        MenuItem CreateMenuItem(IBaseNodeContextMenuEntry entry, ContextMenuEntryMetadata metadata, IBaseNode[] selectedNodes)
        {
            // Create the menu item
            var menuItem = CreateBasicMenuItem(entry, metadata, selectedNodes);

            // An entry with sub-items acts as a submenu and never gets a click handler, even if it
            // is enabled.
            var subItems = entry.GetSubItems(selectedNodes);
            if (subItems != null)
            {
                foreach (var childItem in subItems)
                {
                    if (childItem.IsVisible(selectedNodes))
                    {
                        // Unlike top-level entries, there is no fallback to declared metadata, so
                        // a child must return its own metadata here.
                        ContextMenuEntryMetadata childMetadata = childItem.GetInternalMetaData(selectedNodes);

                        var childMenuItem = CreateMenuItem(childItem, childMetadata, selectedNodes);

                        menuItem.Items.Add(childMenuItem);
                    }
                }
            }
            else if (entry.IsEnabled(selectedNodes))
            {
                // Specify what should happen when the item is clicked
                menuItem.Click += (sender, e) =>
                {
                    // Errors from the action are caught here so they do not escape the click
                    // event. They are logged and shown to the user instead.
                    try
                    {
                        // Uses the selection captured when the menu was built, not the selection
                        // at click time.
                        entry.Execute(selectedNodes);
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(ex.Message, ex);

                        MessageBoxHelper.ShowError(ex.Message, Resources.Error);
                    }
                };
            }

            return menuItem;
        }

        /// <summary>
        /// Creates the menu item without sub items and click handling.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <param name="metadata">The metadata.</param>
        /// <param name="selectedNodes">The selected wrappers.</param>
        /// <returns>MenuItem.</returns>
        MenuItem CreateBasicMenuItem(IBaseNodeContextMenuEntry entry, ContextMenuEntryMetadata metadata, IBaseNode[] selectedNodes)
        {
            var menuItem = new MenuItem();
            // Keeps the entry reachable from the menu item.
            menuItem.Tag = entry;

            // Bind the header
            menuItem.Header = CreateHeader(metadata, selectedNodes);

            // Bind the tooltip
            menuItem.ToolTip = metadata.Tooltip;

            // If the icon is defined, bind it
            if (!string.IsNullOrEmpty(metadata.Icon))
            {
                menuItem.Icon = CreateImageByIconUri(metadata.Icon);
            }

            // Bind the isEnabled property
            if (!entry.IsEnabled(selectedNodes))
            {
                // Disabled items get no click handler in CreateMenuItem either.
                menuItem.IsEnabled = false;
            }

            if (entry is IBaseNodeCheckableContextMenuEntry entryAsCheck)
            {
                menuItem.IsCheckable = true;
                menuItem.IsChecked = entryAsCheck.IsChecked(selectedNodes);
            }

            return menuItem;
        }

        object CreateHeader(ContextMenuEntryMetadata metadata, IBaseNode[] selectedNodes)
        {
            // With several nodes selected the header stays plain text, and IsDefault is ignored.
            if (selectedNodes.Length > 1)
            {
                return metadata.Header;
            }
            else if (metadata.IsDefault)
            {
                return new TextBlock() { Text = metadata.Header, FontWeight = System.Windows.FontWeights.Bold };
            }
            else
            {
                return metadata.Header;
            }
        }
    }
}
