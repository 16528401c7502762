using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace Cognex
{
    /// <summary>
    /// Short forms for the settings of the suite's elements and controls that the screens change often:
    /// visibility, checked state, column widths, menu separators, bounds and docking.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>Shows the element, or collapses it so that it takes no room.</summary>
        public static void SetVisible(this RadElement element, bool visible)
        {
            element.Visibility = visible ? ElementVisibility.Visible : ElementVisibility.Collapsed;
        }

        public static bool GetVisible(this RadElement element)
        {
            return element.Visibility == ElementVisibility.Visible;
        }

        public static void SetIsChecked(this CommandBarToggleButton button, bool isChecked)
        {
            button.ToggleState = isChecked ? ToggleState.On : ToggleState.Off;
        }

        public static bool GetIsChecked(this CommandBarToggleButton button)
        {
            return button.ToggleState == ToggleState.On;
        }

        public static void SetIsChecked(this RadMenuItem item, bool isChecked)
        {
            item.IsChecked = isChecked;
        }

        public static bool IsDropDownOpen(this RadMenuItem item)
        {
            return item.IsPopupShown;
        }

        /// <summary>Gives the column a width that the user cannot change.</summary>
        public static void LockColumnWidth(this GridViewColumn column, int width)
        {
            column.MinWidth = width;
            column.MaxWidth = width;
            column.Width = width;
            column.AllowResize = false;
        }

        /// <summary>Sets the width of the named column; with fixedWidth the user cannot change it. A missing column is left alone.</summary>
        public static void LockColumnWidth(this GridViewColumnCollection columns, string name, int width, bool fixedWidth)
        {
            var column = columns[name];
            if (column == null)
            {
                return;
            }
            if (fixedWidth)
            {
                column.LockColumnWidth(width);
            }
            else
            {
                column.Width = width;
            }
        }

        /// <summary>Shows only the named columns.</summary>
        public static void HideAllExcept(this GridViewColumnCollection columns, params string[] names)
        {
            foreach (var column in columns)
            {
                column.IsVisible = names.Contains(column.Name);
            }
        }

        public static IEnumerable<RadCommandBarBaseItem> GetItems(this CommandBarStripElement strip)
        {
            return strip.Items;
        }

        public static IEnumerable<RadCommandBarBaseItem> GetItems(this RadCommandBar commandBar)
        {
            return commandBar.Rows.SelectMany(r => r.Strips).SelectMany(s => s.Items);
        }

        /// <summary>Sets each item's image again from the strip's image list (after the list changed).</summary>
        public static void UpdateImageIndexes(this CommandBarStripElement strip)
        {
            foreach (var item in strip.Items)
            {
                item.ImageIndex = item.ImageIndex;
            }
        }

        public static void SetToolTip(this CommandBarDropDownList dropDownList, string toolTipText)
        {
            dropDownList.ToolTipText = toolTipText;
        }

        /// <summary>Hides the separators that would show first, last or next to another separator.</summary>
        public static void NormalizeItems(this RadContextMenu menu)
        {
            RadItem lastShown = null;
            foreach (var item in menu.Items)
            {
                if (item is RadMenuSeparatorItem separator)
                {
                    bool show = lastShown != null && !(lastShown is RadMenuSeparatorItem);
                    separator.SetVisible(show);
                    if (show)
                    {
                        lastShown = separator;
                    }
                }
                else if (item.GetVisible())
                {
                    lastShown = item;
                }
            }
            if (lastShown is RadMenuSeparatorItem trailing)
            {
                trailing.SetVisible(false);
            }
        }

        /// <summary>Removes all entries of a list, leaving the list with no selection.</summary>
        public static void SafeClear(this RadListDataItemCollection items)
        {
            if (items.Count > 0)
            {
                items.Clear();
            }
        }

        public static void SetSelected(this ListViewDataItem item, bool selected)
        {
            item.Selected = selected;
        }

        public static void SetChecked(this ListViewDataItem item, bool isChecked)
        {
            item.CheckState = isChecked ? ToggleState.On : ToggleState.Off;
        }

        public static Rectangle GetBounds(this ListViewDataItem item)
        {
            return item.ListView == null || item.Index < 0 ? Rectangle.Empty : ((System.Windows.Forms.ListView)item.ListView).GetItemRect(item.Index);
        }

        public static void SetForegroundColor(this RadLabelElement label, Color color)
        {
            label.ForeColor = color;
        }

        public static void SetBackgroundColor(this RadLabelElement label, Color color)
        {
            label.BackColor = color;
            label.DrawFill = color != Color.Empty;
        }

        /// <summary>The row's area in the grid's client area (empty while the row is not shown).</summary>
        public static Rectangle GetBounds(this GridViewRowInfo row)
        {
            return row.GridView == null || row.Index < 0 ? Rectangle.Empty : row.GridView.GetRowDisplayRectangle(row.Index, false);
        }

        /// <summary>The stand-in grid shows its rows flat, without parent rows, so every row is a root row.</summary>
        public static bool IsRootRow(this GridViewRowInfo row)
        {
            return true;
        }

        public static Rectangle GetBounds(this RadTreeNode node)
        {
            return node.Bounds;
        }

        /// <summary>True when the node or one of the nodes under it is selected.</summary>
        public static bool HasSelectedNodeInHierarchy(this RadTreeNode node)
        {
            return node.Selected || node.Nodes.Any(n => n.HasSelectedNodeInHierarchy());
        }

        /// <summary>Removes all nodes at once, with the tree's drawing held until it is done.</summary>
        public static void FullClear(this RadTreeNodeCollection nodes, RadTreeView treeView)
        {
            treeView.BeginUpdate();
            try
            {
                nodes.Clear();
            }
            finally
            {
                treeView.EndUpdate();
            }
        }

        public static bool WasPreviouslyDocked(this DockWindow window)
        {
            return window.PreviousDockState == DockState.Docked;
        }

        /// <summary>The window's top left corner in the dock's client area.</summary>
        public static Point GetLocation(this DockWindow window, RadDock dock)
        {
            return dock.PointToClient(window.PointToScreen(Point.Empty));
        }

        /// <summary>Takes the given states from what the dock's tool windows may be put in.</summary>
        public static void DissallowToolDockState(this RadDock dock, params AllowedDockState[] states)
        {
            foreach (var window in dock.DockWindows.ToolWindows)
            {
                foreach (var state in states)
                {
                    window.AllowedDockState &= ~state;
                }
            }
        }

        /// <summary>The opposite side: left and right, top and bottom change places.</summary>
        public static DockPosition Flip(this DockPosition position)
        {
            switch (position)
            {
                case DockPosition.Left: return DockPosition.Right;
                case DockPosition.Right: return DockPosition.Left;
                case DockPosition.Top: return DockPosition.Bottom;
                case DockPosition.Bottom: return DockPosition.Top;
                default: return position;
            }
        }
    }
}
