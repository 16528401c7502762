namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    using MivaNix;
using ArgumentOutOfRangeException = System.ArgumentOutOfRangeException;
using InvalidCastException = System.InvalidCastException;
    using EventArgs = System.EventArgs;
    using Cognex.VisionProUI.Controls.Properties;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Combo box that shows a popup menu instead of a drop-down list.
    /// </summary>
    public class PopupMenu : ComboBox
    {
        /// <summary>
        /// X-coordinate of the last point pointed to when pressing the mouse
        /// </summary>
        private int _mouseDownX;

        /// <summary>
        /// Y-coordinate of the last point pointed to when pressing the mouse
        /// </summary>
        private int _mouseDownY;

        /// <summary>
        /// Context menu list.
        /// </summary>
        private ContextMenuStrip _contextMenuVideoFormats;

        /// <summary>
        /// Context menu list.
        /// </summary>
        private ContextMenuStrip _contextMenuCopy;

        /// <summary>
        /// Copy menu item.
        /// </summary>
        private ToolStripMenuItem _menuItemCopy;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the PopupMenu class.
        /// </summary>
        public PopupMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The delegate for the Selected event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public delegate void PopupMenuEventHandler(object sender, EventArgs args);

        /// <summary>
        /// Gets or sets the string of the selected item.
        /// </summary>
        public string SelectedVideoFormat
        {
            get
            {
                // This returns null when nothing is selected.
                return (string)this.SelectedItem;
            }

            set
            {
                // The item list is replaced by a single entry so the box can only ever show the
                // value that was set.
                this.Items.Clear();
                this.Items.Add(value);
                this.SelectedItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        /// <returns>
        /// The text associated with this control.
        /// </returns>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Method that adds the main menu.
        /// </summary>
        /// <param name="menuTitle">Menu title name</param>
        public void AddMainMenus(string menuTitle)
        {
            // Top-level items added by the AddMainMenus overloads get no click handler. Only
            // submenus added through AddMenus or AddSubMenus raise Selected.
            _contextMenuVideoFormats.Items.Add(new ToolStripMenuItem(menuTitle));
        }

        /// <summary>
        /// Method that adds the main menu.
        /// </summary>
        /// <param name="menuTitles">Menu title name</param>
        public void AddMainMenus(string[] menuTitles)
        {
            for (int i = 0; i < menuTitles.Length; i++)
            {
                _contextMenuVideoFormats.Items.Add(new ToolStripMenuItem(menuTitles[i]));
            }
        }

        /// <summary>
        /// Method that adds the main menu.
        /// </summary>
        /// <param name="menuTitles">Menu title name</param>
        public void AddMainMenus(ArrayList menuTitles)
        {
            for (int i = 0; i < menuTitles.Count; i++)
            {
                // Each element is cast to string, so a non-string element throws
                // InvalidCastException.
                _contextMenuVideoFormats.Items.Add(new ToolStripMenuItem((string)menuTitles[i]));
            }
        }

        /// <summary>
        /// Method that adds the menu.
        /// </summary>
        /// <param name="mainMenuTitle">Main menu title name</param>
        /// <param name="subMenus">Collection of submenu format names</param>
        public void AddMenus(string mainMenuTitle, StringCollection subMenus)
        {
            // The main item is built completely before it is added, so its submenus already exist
            // when it appears in the menu.
            var newMenuItem = new ToolStripMenuItem
            {
                Text = mainMenuTitle
            };

            foreach (string subMenu in subMenus)
            {
                newMenuItem.DropDownItems.Add(subMenu, null, this.menu_Click);
            }

            _contextMenuVideoFormats.Items.Add(newMenuItem);
        }

        /// <summary>
        /// Adds the submenu to the specified index.
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="subMenus">Collection of submenu format names</param>
        public void AddSubMenus(int index, StringCollection subMenus)
        {
            if ((index < 0) || (index >= _contextMenuVideoFormats.Items.Count))
            {
                throw new ArgumentOutOfRangeException(nameof(index), Resources.RkMenuBounds);
            }

            // The submenus are appended after any that the top-level item at index already has.
            foreach (string subMenu in subMenus)
            {
                ((ToolStripMenuItem)_contextMenuVideoFormats.Items[index]).DropDownItems.Add(subMenu, null, this.menu_Click);
            }
        }

        /// <summary>
        /// Deletes all menu items.
        /// </summary>
        public void ClearMenus()
        {
            try
            {
                // OfType skips top-level entries that are not menu items, such as separators. The
                // Click handlers are detached before clearing so that removed items no longer hold
                // a delegate to this control.
                foreach (ToolStripMenuItem mainMenu in _contextMenuVideoFormats.Items.OfType<ToolStripMenuItem>())
                {
                    foreach (ToolStripItem subMenu in mainMenu.DropDownItems)
                    {
                        subMenu.Click -= this.menu_Click;
                    }
                }

                _contextMenuVideoFormats.Items.Clear();
            }
            catch (Exception ex)
            {
                // A failure while clearing is reported to the user rather than thrown to the
                // caller.
                MessageBox.Show(@"Unexpected error: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the main menu.
        /// </summary>
        /// <param name="menuItem">Menu item</param>
        internal int AddMainMenus(ToolStripMenuItem menuItem)
        {
            // This returns the new item's position, which can be passed as the index to
            // AddSubMenus.
            return _contextMenuVideoFormats.Items.Add(menuItem);
        }

        /// <summary>
        /// Event called when pressing the list box.
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);

            MethodInvoker mi = delegate ()
            {
                this.DroppedDown = false;
            };

            // Closing the native list is deferred until the current drop-down message has
            // finished. Setting DroppedDown to false directly inside OnDropDown would run before
            // the list finished opening. Together with DropDownHeight of 1, only the cascading
            // menu is seen.
            this.BeginInvoke(mi);
        }

        /// <summary>
        /// Called when a key is pressed while there is focus.
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Every key is swallowed by default so the shown format cannot be edited. Only cursor
            // movement, Tab and Ctrl+C pass through.
            e.Handled = true;

            //// Do not disable keys that move the cursor
            if ((e.KeyCode == Keys.Right) ||
               (e.KeyCode == Keys.Left) ||
               (e.KeyCode == Keys.Home) ||
               (e.KeyCode == Keys.End) ||
               (e.KeyCode == Keys.Tab))
            {
                e.Handled = false;
            }
            else if ((e.KeyCode == Keys.C) && (e.Control))
            {
                e.Handled = false;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Called if the key is pressed while there is focus.
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = true;

            // Ctrl+C arrives in KeyPress as character 3, so that character must pass for copying
            // to work while all typed characters are blocked.
            if (e.KeyChar == 3)
            {
                e.Handled = false;
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Called when the mouse button is pressed in the area of the control.
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // Only the left-button press is recorded, matching the left-button check in
                // OnMouseUp.
                _mouseDownX = e.X;
                _mouseDownY = e.Y;
            }
        }

        /// <summary>
        /// Called when the mouse button is released within the area of the control.
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)
            {
                // The menu opens only when the left button is released at the same client point
                // where it was pressed, so a drag across the control does not open it.
                if ((e.X == _mouseDownX) && (e.Y == _mouseDownY))
                {
                    // The cursor position is converted to client coordinates because Show(control,
                    // point) places the menu relative to this control.
                    _contextMenuVideoFormats.Show(this, PointToClient(Cursor.Position));
                }
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                _contextMenuVideoFormats.Dispose();
                _contextMenuCopy.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Triggered when a submenu is selected.
        /// </summary>
        [Description("Event fired when a menu is selected.")]
        public event PopupMenuEventHandler Selected;

        /// <summary>
        /// Processes the Copy menu.
        /// </summary>
        /// <param name="sender">Object receiving events</param>
        /// <param name="e">Event argument</param>
        private void menuItemCopy_Click(object sender, EventArgs e)
        {
            // This copies the displayed text, which is the chosen format set through
            // SelectedVideoFormat.
            Clipboard.SetDataObject(this.Text);
        }

        /// <summary>
        /// Handles the menu being clicked.
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event that occurred</param>
        private void menu_Click(object sender, EventArgs e)
        {
            try
            {
                // Listeners receive the clicked submenu item as sender, so its Text is the chosen
                // format name.
                this.Selected?.Invoke(sender as ToolStripMenuItem, new EventArgs());
                this.DroppedDown = false;
            }
            catch (Exception ex)
            {
                // Any exception from a Selected listener is caught here and shown in a message
                // box, so it never reaches the menu's click dispatch.
                MessageBox.Show(string.Format(Resources.RkMenu_ClickCogPopupMenu, ex.Message));
            }
        }

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PopupMenu));
            this._contextMenuVideoFormats = new ContextMenuStrip();
            this._contextMenuCopy = new ContextMenuStrip();
            this._menuItemCopy = new ToolStripMenuItem();
            this.SuspendLayout();

            // _contextMenuCopy
            this._contextMenuCopy.Items.AddRange(new ToolStripItem[] { this._menuItemCopy });

            // _menuItemCopy
            this._menuItemCopy.MergeIndex = 0;
            resources.ApplyResources(this._menuItemCopy, "_menuItemCopy");
            this._menuItemCopy.Click += this.menuItemCopy_Click;

            // PopupMenu
            this.ContextMenuStrip = this._contextMenuCopy;
            this.Cursor = Cursors.Arrow;
            this.DropDownHeight = 1;
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Secondary event from ContextMenu.Collapse handler.
        /// </summary>
        /// <param name="sender">Control that sent the event</param>
        /// <param name="e">Event that occurred</param>
        private void contextMenuVideoFormats_Collapse(object sender, EventArgs e)
        {
            this.DroppedDown = false;
        }
    }
}
