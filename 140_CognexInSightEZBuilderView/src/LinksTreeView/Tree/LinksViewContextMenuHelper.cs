/*
 * Builds and shows the right-click menus of the links tree. The constructor subscribes to the tree
 * view's ContextMenuOpening event and builds one reusable menu for property selection on tool
 * nodes. For an input property node, a fresh menu is built on each opening: it lists every
 * compatible output of other tools under a link-from entry, plus an unlink entry when that input
 * is already linked. Menu clicks call back into the LinksTreeView to select properties, create a
 * link or remove one. Dispose unsubscribes the handler and disposes both menus.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer.InSight.EZBuilderView.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.TreeViewHelpers;
using Telerik.WinControls.UI;
using TreeView = Cognex.InSight.Controls.UI.TreeView;

namespace Cognex.InSight.EZBuilderView.LinksTreeView.Tree
{
    using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;
    internal class LinksViewContextMenuHelper : IDisposable
    {
        readonly TreeView mTreeView;
        readonly LinksTreeView mView;
        readonly RadContextMenu mSelectPropertiesContextMenu;
        /// <summary>
        /// Rebuilt on each opening over a property node, and held so the previous menu can be
        /// disposed before the next one is made, and again in Dispose.
        /// </summary>
        RadContextMenu mPropertyContextMenu;
        /// <summary>
        /// Loaded once for all instances by the static constructor; link-source entries show
        /// StringImage for string-based outputs and MathImage otherwise.
        /// </summary>
        static readonly Bitmap StringImage;
        static readonly Bitmap MathImage;

        static LinksViewContextMenuHelper()
        {
            StringImage = Cognex.Explorer.IconResources.visiontools_xText_16;
            MathImage = Cognex.Explorer.IconResources.visiontools_xFormula_16;
        }

        public LinksViewContextMenuHelper(TreeView treeView, LinksTreeView view)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }

            mTreeView = treeView;
            mView = view;
            mTreeView.ContextMenuOpening += HandleContextMenuOpening;

            // The property-selection menu does not depend on which tool node was clicked, so it is
            // built once here and reused for every tool node.
            mSelectPropertiesContextMenu = new RadContextMenu();

            var selectMenuItem =
                new RadMenuItem(Strings.SelectPropertiesToLink())
                {
                    Image = Cognex.Explorer.IconResources.ezbv_tlprop_16
                };
            selectMenuItem.Click += (_, __) => view.OnVisiblePropertiesSelected();
            mSelectPropertiesContextMenu.Items.Add(selectMenuItem);
        }

        public void Dispose()
        {
            mTreeView.ContextMenuOpening -= HandleContextMenuOpening;
            mSelectPropertiesContextMenu.Dispose();
            if (mPropertyContextMenu != null)
            {
                mPropertyContextMenu.Dispose();
                mPropertyContextMenu = null;
            }
        }

        void HandleContextMenuOpening(object sender, TreeViewContextMenuOpeningEventArgs e)
        {
            // Cancelling suppresses the tree view's own menu in every case, including clicks on
            // empty space, where no menu is shown at all.
            e.Cancel = true;

            Point loc = Cursor.Position;

            if (e.Node == null)
            {
                return;
            }

            Property property = e.Node.GetFromNode<Property>();
            Tool tool = e.Node.GetFromNode<Tool>();

            RadContextMenu contextMenu = null;

            // A tool match wins over a property match if a node yields both; a node yielding
            // neither, or a property that is not an input, shows nothing.
            if (tool != null)
            {
                contextMenu = mSelectPropertiesContextMenu;
            }
            else if (property != null)
            {
                // The menu from the previous opening is disposed before it is replaced, so at most
                // one property menu exists at a time.
                if (mPropertyContextMenu != null)
                {
                    mPropertyContextMenu.Dispose();
                    mPropertyContextMenu = null;
                }
                contextMenu = mPropertyContextMenu = ConstructPropertyContextMenu(property);
            }

            if (contextMenu != null)
            {
                contextMenu.Show(loc);
            }
        }

        RadContextMenu ConstructPropertyContextMenu(Property property)
        {

            // Only input properties can receive a link, so a null or output property gets no menu
            // and the opening handler shows nothing.
            if (property == null || !property.IsInput)
            {
                return null;
            }

            var contextMenu = new RadContextMenu();

            var item = new RadMenuItem(Strings.LinkFrom())
            {
                Image = Cognex.Explorer.IconResources.image_RelatedTool_16
            };
            contextMenu.Items.Add(item);

            // Each tool contributes a submenu only when it has at least one linkable output; tools
            // that return null are skipped.
            foreach (var tool in mView.Tools)
            {
                var propertyItem = ConstructPossibleLinksToTool(property, tool);

                if (propertyItem != null)
                {
                    item.Items.Add(propertyItem);
                }
            }

            // Looks for an existing link whose input is this property; the separator and Unlink
            // entry are added only when one is found.
            PropertyLink? link = FrameworkExtensions.FirstOrNull(mView.Links, kp => kp.Input.Equals(property));

            if (link.HasValue)
            {
                var removeButton = new RadMenuItem(Strings.Unlink())
                {
                    Image = Cognex.Explorer.IconResources.system_RedXMark_16
                };
                // The lambda captures the found link, so the click removes the link that existed
                // when the menu was built.
                removeButton.Click += (_, __) => mView.OnRemoveLink(link.Value);

                contextMenu.Items.Add(new RadMenuSeparatorItem());
                contextMenu.Items.Add(removeButton);
            }

            return contextMenu;
        }

        RadMenuItem ConstructPossibleLinksToTool(Property inputProperty, Tool tool)
        {
            // Created lazily below, so a tool with no candidate outputs yields null rather than an
            // empty submenu.
            RadMenuItem item = null;

            // The input's own tool and any tool that depends on it are never offered as link sources.
            if (inputProperty.Tool == tool || inputProperty.Tool.IsDependantOn(tool))
            {
                return null;
            }

            foreach (var outputProperty in tool.Properties)
            {
                if (CanLinkBeMade(inputProperty, outputProperty))
                {
                    if (item == null)
                    {
                        item = new RadMenuItem(tool.Name);
                        item.Image = mView.ImageCache[tool.ImageCacheKey];
                    }

                    var propertyItem = new RadMenuItem(outputProperty.Name);
                    propertyItem.Image = outputProperty.IsStringBased ? StringImage : MathImage;
                    // The Tag carries the would-be link so that the single shared click handler
                    // can recover both ends.
                    propertyItem.Tag = new PropertyLink(outputProperty, inputProperty);
                    propertyItem.Click += propertyItem_Click;

                    item.Items.Add(propertyItem);
                }
            }

            return item;
        }

        void propertyItem_Click(object sender, EventArgs e)
        {
            // The casts rely on the sender being one of the output items built above, each tagged
            // with a PropertyLink.
            var propertyLink = (PropertyLink)((RadMenuItem)sender).Tag;

            // Link creation is handed to mTreeView.InvokerLater instead of running inside the
            // menu's click handler.
            mTreeView.InvokerLater(() =>
            {
                mView.OnCreateLink(propertyLink);
            });
        }

        bool CanLinkBeMade(Property inputProperty, Property outputProperty)
        {
            // An output qualifies when it is an output, visible, compatible with the input and not
            // already linked to it. For example, an output already joined to this input is left
            // out, so the same link is never offered twice.
            return outputProperty.IsOutput
                   && outputProperty.IsVisible
                   && outputProperty.IsCompatible(inputProperty)
                   && !mView.Links.Any(kp => kp.Output == outputProperty && kp.Input == inputProperty);
        }
    }
}
