/*
 * Maps controls to context menus and opens the mapped menu when Shift+F12 is pressed while one of
 * those controls has focus. Each call to OnShortcutsChanged adds the provider to the global
 * shortcut manager when its collection has shortcuts, and removes it when the collection is empty.
 * The menu opens at the focused control's top-left corner unless a handler can place it at the
 * selected node, current row or current item. Entries are added or cleared through Set and drop
 * out when their control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Internal
{
    public sealed class ContextMenuGlobalShortcutProvider : IShortcutProvider, IDisposable
    {
        #region GetLocationHandlers

        /// <summary>
        /// Base for strategies that place the menu next to a control's selected element instead of
        /// at the control's corner.
        /// </summary>
        private abstract class GetLocationHandler
        {
            public abstract bool CanHandle(Control control);
            protected abstract Point? InternalGetLocation(Control control);
            /// <summary>
            /// Any exception from the subclass is swallowed and turned into null, so the caller
            /// falls back to the control's own location.
            /// </summary>
            public Point? GetLocation(Control control)
            {
                try
                {
                    return InternalGetLocation(control);
                }
                catch
                {
                }
                return null;
            }
        }

        private sealed class GetLocationTreeView : GetLocationHandler
        {
            public override bool CanHandle(Control control)
            {
                return control is TreeView;
            }
            protected override Point? InternalGetLocation(Control control)
            {
                var treeView = (TreeView)control;
                var selectedNode = treeView.SelectedNode;
                Point? retVal = null;
                if (selectedNode != null)
                {
                    // The bounds are in the control's client coordinates, so they are converted to
                    // screen coordinates before use; with no selection, null makes the caller use
                    // the default location.
                    var rect = selectedNode.GetBounds();
                    var location = rect.Location;
                    retVal = control.PointToScreen(location);
                }
                return retVal;
            }
        }

        private sealed class GetLocationGridView : GetLocationHandler
        {
            public override bool CanHandle(Control control)
            {
                return control is GridView;
            }
            protected override Point? InternalGetLocation(Control control)
            {
                var gridView = (GridView)control;
                var curRow = gridView.CurrentRow;
                Point? retVal = null;
                if (curRow != null)
                {
                    var rect = curRow.GetBounds();
                    var location = rect.Location;
                    retVal = control.PointToScreen(location);
                }
                return retVal;
            }
        }

        private sealed class GetLocationListView : GetLocationHandler
        {
            public override bool CanHandle(Control control)
            {
                return control is ListView;
            }
            protected override Point? InternalGetLocation(Control control)
            {
                var listView = (ListView)control;
                var item = listView.CurrentItem;
                Point? retVal = null;
                if (item != null)
                {
                    var rect = item.GetBounds();
                    var location = rect.Location;
                    retVal = control.PointToScreen(location);
                }
                return retVal;
            }
        }

        #endregion

        /// <summary>
        /// Filled once by reflection with one instance of every concrete handler subclass in this
        /// assembly, so a new handler class is picked up without being registered.
        /// </summary>
        private static readonly List<GetLocationHandler> sHandlers;

        static ContextMenuGlobalShortcutProvider()
        {
            var type = typeof(GetLocationHandler);
            var asm = type.Assembly;
            sHandlers = asm
                .GetTypes()

                .Where(t => t.IsSubclassOf(type) && !t.IsAbstract)
                .Select(t => ((GetLocationHandler)Activator.CreateInstance(t)))
                .ToList();
        }


        /// <summary>
        /// Controls that currently have a context menu; each key has the provider's Disposed
        /// handler attached so the entry is removed with the control.
        /// </summary>
        private readonly Dictionary<Control, RadContextMenu> keys = new Dictionary<Control, RadContextMenu>();
        private readonly RadShortcutCollection shortcuts;
        /// <summary>
        /// Tracks whether the provider is in the global shortcut manager, so it is never added or
        /// removed twice.
        /// </summary>
        private bool registered;

        public ContextMenuGlobalShortcutProvider()
        {
            shortcuts = new RadShortcutCollection(this);
            shortcuts.Add(new RadShortcut(Keys.Shift, Keys.F12));
        }

        /// <summary>
        /// Detaches the Disposed handler from every mapped control before forgetting them, so
        /// disposed controls no longer call back into this instance.
        /// </summary>
        public void Dispose()
        {
            foreach (var control in keys.Keys)
            {
                control.Disposed -= control_Disposed;
            }

            keys.Clear();
            shortcuts.Clear();
        }

        void IShortcutProvider.OnPartialShortcut(PartialShortcutEventArgs e)
        {
            // Marks partial key sequences as handled so they are not passed on while the shortcut
            // is being typed.
            e.Handled = true;
        }

        void IShortcutProvider.OnShortcut(ShortcutEventArgs e)
        {
            var control = e.FocusedControl;

            if (keys.TryGetValue(control, out RadContextMenu contextMenu))
            {
                var parent = control.Parent;
                if (parent != null)
                {
                    // Control.Location is relative to the parent, so the parent converts it to
                    // screen coordinates; a control without a parent gets no menu.
                    var location = parent.PointToScreen(control.Location);

                    // is there a custom location?
                    var handler = sHandlers.SingleOrDefault(h => h.CanHandle(control));
                    if (handler != null)
                    {
                        var newLocation = handler.GetLocation(control);
                        if (newLocation != null)
                        {
                            location = newLocation.Value;
                        }
                    }

                    contextMenu.Show(location);
                }
            }

            // The shortcut is marked handled even when the focused control has no menu or no
            // parent.
            e.Handled = true;
        }

        void IShortcutProvider.OnShortcutsChanged()
        {
            if (shortcuts.Count > 0)
            {
                if (!registered)
                {
                    RadShortcutManager.Instance.AddShortcutProvider(this);
                    registered = true;
                }
            }
            else if (registered)
            {
                RadShortcutManager.Instance.RemoveShortcutProvider(this);
                registered = false;
            }
        }

        RadShortcutCollection IShortcutProvider.Shortcuts
        {
            get
            {
                return shortcuts;
            }
        }

        private void control_Disposed(object sender, EventArgs e)
        {
            if (sender is Control control)
            {
                keys.Remove(control);
                control.Disposed -= control_Disposed;
            }
        }

        public void Set(Control control, RadContextMenu contextMenu)
        {
            if (contextMenu == null)
            {
                control.Disposed -= control_Disposed;
                keys.Remove(control);
            }
            else
            {
                // Removing before adding keeps exactly one subscription when Set is called again
                // for the same control.
                control.Disposed -= control_Disposed;
                control.Disposed += control_Disposed;
                keys[control] = contextMenu;
            }
        }
    }
}
