/*
 * Shows a custom context menu for the links tree view in place of the default one. Right-clicking
 * a tool node shows a fixed one-item menu that calls the view's OnVisiblePropertiesSelected.
 * Right-clicking an input property shows a menu rebuilt from the view's Tools and Links: a parent
 * item listing, per tool, the outputs that may feed the input, plus an Unlink item when the input
 * is already linked. Choosing an output stores a PropertyLink in the menu item's Tag, which the
 * click handler hands to the view's OnCreateLink. Dispose unhooks the tree view event and frees
 * both menus.
 */
namespace Cognex.InSight.EZBuilderView.LinksTreeView {
    using System;
    using Telerik.WinControls.UI;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.TreeViewHelpers;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.Explorer;
    using Cognex.Extensions;
    using TreeView = Cognex.InSight.Controls.UI.TreeView;

    // After bringing up a context menu this class sets up the correct context menus
    internal class LinksViewContextMenuHelper : IDisposable {
        private readonly TreeView mTreeView;
        private readonly LinksTreeView mView;
        private readonly RadContextMenu mSelectPropertiesContextMenu;
        private RadContextMenu mPropertyContextMenu;
        private static readonly Bitmap StringImage;
        private static readonly Bitmap MathImage;

        /// <summary>
        /// Loaded once per type so every property menu item shares the same two bitmaps instead of
        /// fetching icons per build.
        /// </summary>
        static LinksViewContextMenuHelper() {
            StringImage = IconResources.visiontools_xText_16;
            MathImage = IconResources.visiontools_xFormula_16;
        }

        // takes a tree view, and a link tree view object
        // When creating the class it automatically hooks up the context menu stuff,
        // and builds the "selected to show" context menu
        public LinksViewContextMenuHelper(TreeView treeView, LinksTreeView view) {
            if (treeView == null) {
                throw new ArgumentNullException("treeView");
            }

            mTreeView = treeView;
            mView = view;
            // The helper only sees right-clicks through this subscription, so Dispose must remove
            // it to stop the tree view keeping the helper alive.
            mTreeView.ContextMenuOpening += HandleContextMenuOpening;
            mSelectPropertiesContextMenu = new RadContextMenu();
            var selectMenuItem = new RadMenuItem(EZBuilderView.SelectPropertiesToLink) {
                Image = IconResources.ezbv_tlprop_16
            };
            // The tool menu never changes, so it is built once here and reused for every tool
            // node.
            selectMenuItem.Click += (_1, _2) => view.OnVisiblePropertiesSelected();
            mSelectPropertiesContextMenu.Items.Add(selectMenuItem);
        }

        public void Dispose() {
            mTreeView.ContextMenuOpening -= HandleContextMenuOpening;
            mSelectPropertiesContextMenu.Dispose();
            if (mPropertyContextMenu != null) {
                mPropertyContextMenu.Dispose();
                mPropertyContextMenu = null;
            }
        }

        private void HandleContextMenuOpening(object sender, TreeViewContextMenuOpeningEventArgs e) {
            // Cancelling first suppresses the built-in menu in every case, including clicks on
            // empty space where nothing is shown.
            e.Cancel = true;
            // The screen position is read before any other work so the menu opens where the click
            // happened.
            Point point = Cursor.Position;

            if (e.Node == null) {
                return;
            }

            Property property = e.Node.GetFromNode<Property>();
            Tool tool = e.Node.GetFromNode<Tool>();
            RadContextMenu menu = null;

            // Tool is tested first, so a node that yields both a tool and a property gets the tool
            // menu.
            if (tool != null) {
                menu = mSelectPropertiesContextMenu;
            } else if (property != null) {
                // Only one property menu is kept alive; the previous one is disposed before it is
                // replaced. For an output property the builder returns null, so the field becomes
                // null and no menu opens.
                if (mPropertyContextMenu != null) {
                    mPropertyContextMenu.Dispose();
                }
                menu = ConstructPropertyContextMenu(property);
                mPropertyContextMenu = menu;
            }
            if (menu != null) {
                menu.Show(point);
            }
        }

        private RadContextMenu ConstructPropertyContextMenu(Property property) {
            // Only inputs can receive a link, so outputs get no menu.
            if (property == null || !property.IsInput) {
                return null;
            }

            var menu = new RadContextMenu();
            // The parent item is added even when no tool offers a candidate, leaving an empty Link
            // From submenu.
            var parentItem = new RadMenuItem { Text = EZBuilderView.LinkFrom, Image = IconResources.image_RelatedTool_16 };
            menu.Items.Add(parentItem);
            foreach (Tool tool in mView.Tools) {
                RadMenuItem toolItem = ConstructPossibleLinksToTool(property, tool);
                if (toolItem != null) {
                    parentItem.Items.Add(toolItem);
                }
            }

            // At most one existing link is looked up for this input; its presence alone decides
            // whether Unlink appears.
            var keyPair = mView.Links.FirstOrNull((kp) => kp.Input.Equals(property));
            if (keyPair != null) {
                var unLinkItem = new RadMenuItem { Text  = EZBuilderView.Unlink, Image = IconResources.system_RedXMark_16 };
                // The lambda captures this link, so Unlink removes exactly the pair found when the
                // menu was built.
                unLinkItem.Click += (_1, _2) => mView.OnRemoveLink(keyPair.Value);
                menu.Items.Add(new RadMenuSeparatorItem());
                menu.Items.Add(unLinkItem);
            }

            return menu;
        }

        private RadMenuItem ConstructPossibleLinksToTool(Property inputProperty, Tool tool)
        {
            // The tool item is created lazily on the first linkable output, so a tool with no
            // candidates yields null and is left out of the submenu.
            RadMenuItem returnItem = null;
            // Offering the input's own tool, or a tool that already depends on it, would create a
            // dependency loop.
            if (inputProperty.Tool == tool || inputProperty.Tool.IsDependantOn(tool)) {
                return null; // Don't allow.  creates loops!
            }

            foreach (Property property in tool.Properties) {
                if (CanLinkBeMade(inputProperty, property)) {
                    if (returnItem == null) {
                        returnItem = new RadMenuItem { Text = tool.Name, Image = mView.ImageCache[tool.ImageCacheKey] };
                    }
                    var propertyItem = new RadMenuItem
                    {
                        Text = property.Name,
                        Image = property.IsStringBased ? StringImage : MathImage,
                        Tag = new PropertyLink(property, inputProperty)
                    };
                    propertyItem.Click += propertyItem_Click;
                    returnItem.Items.Add(propertyItem);
                }
            }
            return returnItem;
        }

        // Creates the link stored in the clicked menu item
        private void propertyItem_Click(object sender, EventArgs e) {
            var menuItem = (RadMenuItem)sender;
            var link = (PropertyLink)menuItem.Tag;
            // OnCreateLink is passed through the tree view's InvokerLater instead of being called
            // directly inside the menu click handler.
            mTreeView.InvokerLater(() => mView.OnCreateLink(link));
        }

        private bool CanLinkBeMade(Property inputProperty, Property outputProperty) {
            if (!outputProperty.IsOutput || !outputProperty.IsVisible || !outputProperty.IsCompatible(inputProperty)) {
                return false;
            }

            // Check to see if we've already made a link
            return !mView.Links.Any((kp) => kp.Output == outputProperty && kp.Input == inputProperty);
        }
    }
}
