/*
 * Presents a fixed-height, drop-down-like picker: a bordered label shows the current choice and a
 * small arrow label sits beside it. Pressing the left mouse button on either label opens a
 * two-level context menu that callers build with the AddMainMenus, AddSubMenus and AddMenus
 * overloads. The right button opens a one-item copy menu. Only second-level items are wired to
 * menu_Click, which raises Selected with the clicked MenuItem as sender, and selectedVideoFormat
 * reads and writes the shown text. ClearMenus detaches those handlers and empties the menu so it
 * can be rebuilt.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
	/// Summary description for CogPopupMenu.
	/// </summary>
	/// <exclude/>
	[
	System.ComponentModel.DesignTimeVisible(true),
	System.ComponentModel.ToolboxItem(true),
	System.Drawing.ToolboxBitmap(typeof(CogPopupMenu)),
	System.ComponentModel.Designer(typeof(Cognex.VisionPro.QuickBuild.Implementation.Internal.CogPopupMenuDesigner))
	]
	public class CogPopupMenu : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblDown;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Two-level menu: top-level items act as groups, and only their child items raise
		/// Selected.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenuVideoFormats;
		/// <summary>
		/// Right-click menu holding the single copy item.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenuCopy;
		private System.Windows.Forms.MenuItem menuItemCopy;
		private System.Windows.Forms.Label lblVideoFormat;
		private System.ComponentModel.IContainer components;
		
		/// <exclude/>
		public CogPopupMenu()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <exclude/>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Both context menus are created without the components container, so disposing
				// components does not reach them and they are disposed here explicitly.
				contextMenuVideoFormats.Dispose();
				contextMenuCopy.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary/>
		public delegate void CogPopupMenuEventHandler(object sender, System.EventArgs args);

		/// <summary>Event fired when a menu is selected.</summary>
		[System.ComponentModel.Description("Event fired when a menu is selected.")]
		public event CogPopupMenuEventHandler Selected;

		#region Component Designer generated code
		/// <exclude/>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogPopupMenu));
			this.lblDown = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenuVideoFormats = new System.Windows.Forms.ContextMenu();
			this.contextMenuCopy = new System.Windows.Forms.ContextMenu();
			this.menuItemCopy = new System.Windows.Forms.MenuItem();
			this.lblVideoFormat = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblDown
			// 
			this.lblDown.AccessibleDescription = resources.GetString("lblDown.AccessibleDescription");
			this.lblDown.AccessibleName = resources.GetString("lblDown.AccessibleName");
			this.lblDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDown.Anchor")));
			this.lblDown.AutoSize = ((bool)(resources.GetObject("lblDown.AutoSize")));
			this.lblDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDown.Dock")));
			this.lblDown.Enabled = ((bool)(resources.GetObject("lblDown.Enabled")));
			this.lblDown.Font = ((System.Drawing.Font)(resources.GetObject("lblDown.Font")));
			this.lblDown.ForeColor = System.Drawing.SystemColors.Control;
			this.lblDown.Image = ((System.Drawing.Image)(resources.GetObject("lblDown.Image")));
			this.lblDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDown.ImageAlign")));
			this.lblDown.ImageIndex = ((int)(resources.GetObject("lblDown.ImageIndex")));
			this.lblDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDown.ImeMode")));
			this.lblDown.Location = ((System.Drawing.Point)(resources.GetObject("lblDown.Location")));
			this.lblDown.Name = "lblDown";
			this.lblDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDown.RightToLeft")));
			this.lblDown.Size = ((System.Drawing.Size)(resources.GetObject("lblDown.Size")));
			this.lblDown.TabIndex = ((int)(resources.GetObject("lblDown.TabIndex")));
			this.lblDown.Text = resources.GetString("lblDown.Text");
			this.lblDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDown.TextAlign")));
			this.toolTip1.SetToolTip(this.lblDown, resources.GetString("lblDown.ToolTip"));
			this.lblDown.Visible = ((bool)(resources.GetObject("lblDown.Visible")));
			this.lblDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDown_MouseDown);
			// 
			// contextMenuVideoFormats
			// 
			this.contextMenuVideoFormats.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuVideoFormats.RightToLeft")));
			// 
			// contextMenuCopy
			// 
			this.contextMenuCopy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemCopy});
			this.contextMenuCopy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuCopy.RightToLeft")));
			// 
			// menuItemCopy
			// 
			this.menuItemCopy.Enabled = ((bool)(resources.GetObject("menuItemCopy.Enabled")));
			this.menuItemCopy.Index = 0;
			this.menuItemCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemCopy.Shortcut")));
			this.menuItemCopy.ShowShortcut = ((bool)(resources.GetObject("menuItemCopy.ShowShortcut")));
			this.menuItemCopy.Text = resources.GetString("menuItemCopy.Text");
			this.menuItemCopy.Visible = ((bool)(resources.GetObject("menuItemCopy.Visible")));
			this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
			// 
			// lblVideoFormat
			// 
			this.lblVideoFormat.AccessibleDescription = resources.GetString("lblVideoFormat.AccessibleDescription");
			this.lblVideoFormat.AccessibleName = resources.GetString("lblVideoFormat.AccessibleName");
			this.lblVideoFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblVideoFormat.Anchor")));
			this.lblVideoFormat.AutoSize = ((bool)(resources.GetObject("lblVideoFormat.AutoSize")));
			this.lblVideoFormat.BackColor = System.Drawing.SystemColors.Window;
			this.lblVideoFormat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblVideoFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblVideoFormat.Dock")));
			this.lblVideoFormat.Enabled = ((bool)(resources.GetObject("lblVideoFormat.Enabled")));
			this.lblVideoFormat.Font = ((System.Drawing.Font)(resources.GetObject("lblVideoFormat.Font")));
			this.lblVideoFormat.ForeColor = System.Drawing.SystemColors.MenuText;
			this.lblVideoFormat.Image = ((System.Drawing.Image)(resources.GetObject("lblVideoFormat.Image")));
			this.lblVideoFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVideoFormat.ImageAlign")));
			this.lblVideoFormat.ImageIndex = ((int)(resources.GetObject("lblVideoFormat.ImageIndex")));
			this.lblVideoFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblVideoFormat.ImeMode")));
			this.lblVideoFormat.Location = ((System.Drawing.Point)(resources.GetObject("lblVideoFormat.Location")));
			this.lblVideoFormat.Name = "lblVideoFormat";
			this.lblVideoFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblVideoFormat.RightToLeft")));
			this.lblVideoFormat.Size = ((System.Drawing.Size)(resources.GetObject("lblVideoFormat.Size")));
			this.lblVideoFormat.TabIndex = ((int)(resources.GetObject("lblVideoFormat.TabIndex")));
			this.lblVideoFormat.Text = resources.GetString("lblVideoFormat.Text");
			this.lblVideoFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVideoFormat.TextAlign")));
			this.toolTip1.SetToolTip(this.lblVideoFormat, resources.GetString("lblVideoFormat.ToolTip"));
			this.lblVideoFormat.Visible = ((bool)(resources.GetObject("lblVideoFormat.Visible")));
			this.lblVideoFormat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblVideoFormat_MouseDown);
			// 
			// CogPopupMenu
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblVideoFormat);
			this.Controls.Add(this.lblDown);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CogPopupMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Resize += new System.EventHandler(this.pickVideoFormat_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Runs on every resize and keeps the width while pinning the height at 24, so a resize to
		/// 200x50 ends as 200x24.
		/// </summary>
		private void pickVideoFormat_Resize(object sender, System.EventArgs e)
		{
			// Keep a fixed height, like a combo box
			this.Size = new System.Drawing.Size(this.Width, 24);
		}
		
		/// <exclude/>
		public string selectedVideoFormat
		{
			get
			{
				return this.lblVideoFormat.Text;
			}
			set
			{
				this.lblVideoFormat.Text = value;
				// The tooltip mirrors the text, so the full value can be read on hover.
				this.toolTip1.SetToolTip(this.lblVideoFormat, this.lblVideoFormat.Text);
			}
		}

		/// <exclude/>
		public void ClearMenus()
		{
			try
			{
				// Handlers are matched by delegate equality, so a new EventHandler for the same
				// method and target removes the one added earlier. Only second-level items are
				// walked because top-level items never get menu_Click.
				foreach(MenuItem item in this.contextMenuVideoFormats.MenuItems)
					foreach(MenuItem item1 in item.MenuItems)
						item1.Click -= new System.EventHandler(this.menu_Click);
			
				this.contextMenuVideoFormats.MenuItems.Clear();
			}
			catch(Exception ex)
			{
				// Errors are shown to the user instead of propagating, so callers never see an
				// exception from ClearMenus.
				MessageBox.Show("Unexpected error: " + ex.Message);
			}
		}

		// This is for designer usage only -- do not make public
		internal int AddMainMenus(System.Windows.Forms.MenuItem menuItem)
		{
			// Returns the new item's position in the top-level list, which is the index
			// AddSubMenus expects.
			return this.contextMenuVideoFormats.MenuItems.Add(menuItem);
		}
		
		/// <exclude/>
		public void AddMainMenus(string menuTitle)
		{
			// Top-level items get no Click handler; they only open their submenus.
			this.contextMenuVideoFormats.MenuItems.Add(new System.Windows.Forms.MenuItem(menuTitle));
		}
		
		/// <exclude/>
		public void AddMainMenus(string[] menuTitles)
		{
			for (int i=0; i<menuTitles.Length; i++)
			{
				this.contextMenuVideoFormats.MenuItems.Add(new System.Windows.Forms.MenuItem(menuTitles[i]));
			}
		}
		
		/// <exclude/>
		public void AddMainMenus(ArrayList menuTitles)
		{
			for (int i=0; i<menuTitles.Count; i++)
			{
				// Each element is cast to string, so a non-string element throws
				// InvalidCastException partway through and leaves the earlier items already added.
				this.contextMenuVideoFormats.MenuItems.Add(new System.Windows.Forms.MenuItem((string)menuTitles[i]));
			}
		}

		/// <exclude/>
		public void AddSubMenus(Int32 index, string menuTitle)
		{
			// The index must name an existing top-level item: with two added, 0 and 1 are valid
			// and 2 throws with a localized message.
			if (index < 0 || index >= this.contextMenuVideoFormats.MenuItems.Count)
			{
				throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuBounds));
			}

			System.Windows.Forms.MenuItem subMenuItem = new System.Windows.Forms.MenuItem(menuTitle);
			this.contextMenuVideoFormats.MenuItems[index].MenuItems.Add(subMenuItem);
			// Clicking this item routes through menu_Click and raises Selected.
			subMenuItem.Click += new System.EventHandler(this.menu_Click);
		}
		
		/// <exclude/>
		public void AddSubMenus(Int32 index, string[] menuTitles)
		{
			if (index < 0 || index >= this.contextMenuVideoFormats.MenuItems.Count)
			{
				throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuBounds));
			}

			for (int i=0; i<menuTitles.Length; i++)
			{
				System.Windows.Forms.MenuItem subMenuItem = new System.Windows.Forms.MenuItem(menuTitles[i]);
				this.contextMenuVideoFormats.MenuItems[index].MenuItems.Add(subMenuItem);
				subMenuItem.Click += new System.EventHandler(this.menu_Click);
			}
		}
		
		/// <exclude/>
		public void AddSubMenus(Int32 index, ArrayList menuTitles)
		{
			if (index < 0 || index >= this.contextMenuVideoFormats.MenuItems.Count)
			{
				throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuBounds));
			}

			for (int i=0; i<menuTitles.Count; i++)
			{
				System.Windows.Forms.MenuItem subMenuItem = new System.Windows.Forms.MenuItem((string)menuTitles[i]);
				this.contextMenuVideoFormats.MenuItems[index].MenuItems.Add(subMenuItem);
				subMenuItem.Click += new System.EventHandler(this.menu_Click);
			}
		}

		/// <exclude/>
		public void AddSubMenus(Int32 index, CogStringCollection subMenus)
		{
			if (index < 0 || index >= this.contextMenuVideoFormats.MenuItems.Count)
			{
				throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuBounds));
			}

			foreach (string menuItem in subMenus)
			{
				// Add(string, EventHandler) creates the item and attaches menu_Click in one call,
				// matching the three-step form in the other overloads.
				this.contextMenuVideoFormats.MenuItems[index].MenuItems.Add(menuItem, new System.EventHandler(this.menu_Click));
			}
		}

		/// <exclude/>
		public void AddMenus(string mainMenuTitle, CogStringCollection subMenus)
		{
			System.Windows.Forms.MenuItem menu = new System.Windows.Forms.MenuItem(mainMenuTitle);
			// Add returns the new item's position, so the submenus go under this item however many
			// groups already exist.
			int index = this.contextMenuVideoFormats.MenuItems.Add(menu);

			foreach (string subMenu in subMenus)
			{
				this.contextMenuVideoFormats.MenuItems[index].MenuItems.Add(subMenu, new System.EventHandler(this.menu_Click));
			}
		}

		private void lblDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Left button opens the format menu and right button opens the copy menu; other
			// buttons do nothing.
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				this.contextMenuVideoFormats.Show(
					this.lblVideoFormat
					, this.PointToClient(Cursor.Position)
					);
			else
				if(e.Button == System.Windows.Forms.MouseButtons.Right)
					this.contextMenuCopy.Show(
						this.lblVideoFormat
						, this.PointToClient(Cursor.Position)
						);
		}

		/// <summary>
		/// Mirrors lblDown_MouseDown, so a press on either label behaves the same.
		/// </summary>
		private void lblVideoFormat_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				this.contextMenuVideoFormats.Show(
					this.lblVideoFormat
					, this.PointToClient(Cursor.Position)
					);
			else
				if(e.Button == System.Windows.Forms.MouseButtons.Right)
					this.contextMenuCopy.Show(
						this.lblVideoFormat
						, this.PointToClient(Cursor.Position)
						);
		}

		private void menuItemCopy_Click(object sender, System.EventArgs e)
		{
			// Copies the currently shown value, not the text of any menu item.
			Clipboard.SetDataObject(this.lblVideoFormat.Text);
		}

		private void menu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Raising is skipped when nobody subscribes. The sender is the clicked submenu
				// item, so handlers read its Text to learn the choice.
				if (Selected != null)
					Selected(sender as MenuItem, new EventArgs());
			}
			catch(Exception ex)
			{
				// An exception thrown by a subscriber is caught here and shown in a localized
				// message box instead of escaping the click dispatch.
				MessageBox.Show(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenu_ClickCogPopupMenu),ex.Message));
			}
		}
	}
	
	/// <exclude/>
	internal class CogPopupMenuDesigner : ControlDesigner
	{
		/// <exclude/>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				// Allows only moving and horizontal sizing in the designer, which matches the
				// fixed height enforced by the Resize handler.
				return SelectionRules.LeftSizeable | SelectionRules.RightSizeable | SelectionRules.Moveable | SelectionRules.Visible;
			}
		}
	}
}
