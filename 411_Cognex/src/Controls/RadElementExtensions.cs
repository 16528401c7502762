using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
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
        /// <summary>Lets the control take the focus or not.</summary>
        public static void SetSelectable(this Control control, bool selectable)
        {
            // The control's Selectable style decides whether it can take the focus.
            typeof(Control).GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { ControlStyles.Selectable, selectable });
        }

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

        /// <summary>
        /// Whether an item of the strip has gone to the strip's overflow: it is one of the strip's items
        /// (<see cref="GetItems(CommandBarStripElement)"/>) but no longer in its Items.
        /// </summary>
        public static bool IsOverflowed(this RadCommandBarBaseItem item, CommandBarStripElement strip)
        {
            return !strip.Items.Contains(item) && strip.GetItems().Contains(item);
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
            NormalizeItems(menu.Items);
        }

        /// <summary>The same for a menu item's sub-items (the explorer's view menu items).</summary>
        public static void Normalize(this RadMenuItemBase item)
        {
            NormalizeItems(item.Items);
        }

        /// <summary>The same for a list of menu items (the main menu's items after a merge).</summary>
        public static void NormalizeItems(RadItemOwnerCollection items)
        {
            RadItem lastShown = null;
            foreach (var item in items)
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

        /// <summary>The command bar's layout: its rows, strips and items in the suite's layout XML.</summary>
        public static string GetLayout(this RadCommandBar commandBar)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                commandBar.CommandBarElement.SaveLayout(writer);
            }
            return text.ToString();
        }

        /// <summary>Puts the command bar's rows, strips and items as a layout of <see cref="GetLayout(RadCommandBar)"/> has them.</summary>
        public static void SetLayout(this RadCommandBar commandBar, string layout)
        {
            using (var reader = XmlReader.Create(new StringReader(layout)))
            {
                commandBar.CommandBarElement.LoadLayout(reader);
            }
        }

        /// <summary>The dock's layout: its windows and their dock states in the suite's layout XML.</summary>
        public static string GetLayout(this RadDock dock)
        {
            var text = new StringWriter();
            dock.SaveToXml(text);
            return text.ToString();
        }

        /// <summary>Gives the dock's windows the states a layout of <see cref="GetLayout(RadDock)"/> has.</summary>
        public static void SetLayout(this RadDock dock, string layout)
        {
            dock.LoadFromXml(new StringReader(layout));
        }

        /// <summary>Repaints every toggle button of the bar, so each shows its current checked state.</summary>
        public static void ToggleAllToggleButtons(this RadCommandBar commandBar)
        {
            foreach (var button in commandBar.GetItems().OfType<CommandBarToggleButton>())
            {
                button.Invalidate();
            }
            commandBar.Invalidate(true);
        }

        /// <summary>Header, row and group header 20 pixels high, whatever the theme sets.</summary>
        public static void UseSmallStyleGridView(this RadGridView gridView)
        {
            gridView.TableElement.TableHeaderHeight = 20;
            gridView.TableElement.RowHeight = 20;
            gridView.TableElement.GroupHeaderHeight = 20;
        }

        /// <summary>A node is disposed when the tree it belongs to is.</summary>
        public static bool IsDisposed(this RadTreeNode node)
        {
            var treeView = node.TreeView;
            return treeView != null && (treeView.IsDisposed || treeView.Disposing);
        }

        /// <summary>Holds the layout of the control and of every control under it.</summary>
        public static void SuspendAll(this Control control)
        {
            control.SuspendLayout();
            foreach (var child in control.IterateAllChildren())
            {
                child.SuspendLayout();
            }
        }

        /// <summary>Releases what <see cref="SuspendAll"/> held, the deepest controls first; the control itself lays out now when executeLayout is set.</summary>
        public static void ResumeAll(this Control control, bool executeLayout = true)
        {
            foreach (var child in control.IterateAllChildren().Reverse())
            {
                child.ResumeLayout(false);
            }
            control.ResumeLayout(executeLayout);
        }

        private const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private static bool HasUser32
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// Stops the control from painting (WM_SETREDRAW) until <see cref="ResumeDrawing"/>; where there is no
        /// window manager to ask, its layout is held instead.
        /// </summary>
        public static void SuspendDrawing(this Control control)
        {
            if (HasUser32)
            {
                SendMessage(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                control.SuspendLayout();
            }
        }

        /// <summary>Lets the control paint again and repaints it with everything under it.</summary>
        public static void ResumeDrawing(this Control control)
        {
            if (HasUser32)
            {
                SendMessage(control.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            }
            else
            {
                control.ResumeLayout();
            }
            control.Refresh();
        }

        /// <summary>The height of a line of the control's font.</summary>
        public static int GetFontHeight(this Control control)
        {
            return control.Font.Height;
        }

        /// <summary>The size of the list's images; empty without a list.</summary>
        public static Size GetImageSize(this ImageList imageList)
        {
            return imageList != null ? imageList.ImageSize : Size.Empty;
        }

        /// <summary>Turns the control's double buffering on or off (a protected setting of every control).</summary>
        public static void SetDoubleBuffered(this Control control, bool doubleBuffered)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, doubleBuffered, null);
        }

        /// <summary>The controls directly in the control.</summary>
        public static IEnumerable<Control> Children(this Control control)
        {
            return control.Controls.Cast<Control>();
        }

        /// <summary>The control's parent, its parent's parent, and so on up to the top.</summary>
        public static IEnumerable<Control> Ancestors(this Control control)
        {
            for (var parent = control.Parent; parent != null; parent = parent.Parent)
            {
                yield return parent;
            }
        }

        /// <summary>
        /// The controls under the control, each before the controls in it, down to the given depth (1: only the
        /// controls directly in it).
        /// </summary>
        public static IEnumerable<Control> IterateAllChildren(this Control control, int depth = int.MaxValue)
        {
            if (depth < 1)
            {
                yield break;
            }
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var descendant in child.IterateAllChildren(depth - 1))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>The controls of the collection and all controls under them.</summary>
        public static IEnumerable<Control> Expand(this Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                yield return control;
                foreach (var descendant in control.IterateAllChildren())
                {
                    yield return descendant;
                }
            }
        }
    }
}
