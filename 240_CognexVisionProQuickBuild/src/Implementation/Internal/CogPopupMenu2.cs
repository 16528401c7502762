/*
 * Offers the same menu-based picker as CogPopupMenu but is built on a ComboBox, whose own Text
 * holds the current value. The native drop-down height is set to 1 and key input is flagged as
 * handled. OnMouseDown opens the context menus instead: the left button opens the two-level format
 * menu and the right button opens the copy menu. Menu building, ClearMenus and the Selected event
 * follow the same rules as in CogPopupMenu: only second-level items raise Selected, with the
 * clicked MenuItem as sender.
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
	/// Summary description for CogPopupMenu2.
	/// </summary>
	/// <exclude/>
	[
	System.ComponentModel.DesignTimeVisible(true),
	System.ComponentModel.ToolboxItem(true),
	System.Drawing.ToolboxBitmap(typeof(CogPopupMenu2)),
	System.ComponentModel.Designer(typeof(Cognex.VisionPro.QuickBuild.Implementation.Internal.CogPopupMenuDesigner))
	]
	public class CogPopupMenu2 : System.Windows.Forms.ComboBox
	{
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Two-level menu; only the children of its top-level items are wired to menu_Click.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenuVideoFormats;
		/// <summary>
		/// Right-click menu containing only the copy item.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenuCopy;
		private System.Windows.Forms.MenuItem menuItemCopy;
		private System.ComponentModel.IContainer components;
		
		/// <exclude/>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				// These menus are not added to components, so they need their own Dispose calls.
				contextMenuVideoFormats.Dispose();
				contextMenuCopy.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <exclude/>
		public CogPopupMenu2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenuVideoFormats = new System.Windows.Forms.ContextMenu();
			this.contextMenuCopy = new System.Windows.Forms.ContextMenu();
			this.menuItemCopy = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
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
			// CogPopupMenu
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CogPopupMenu";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.DropDownHeight = 1;
			this.Resize += new System.EventHandler(this.pickVideoFormat_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Pins the height at 24 on every resize while keeping the width, so 150x40 ends as 150x24.
		/// </summary>
		private void pickVideoFormat_Resize(object sender, System.EventArgs e)
		{
			// Since we can't change the vertical size of a combo box, force the size
			this.Size = new System.Drawing.Size(this.Width, 24);
		}
		
		/// <exclude/>
		public string selectedVideoFormat
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
				// The tooltip is attached to the whole control and repeats the value for hover.
				this.toolTip.SetToolTip(this, Text);
			}
		}

		/// <exclude/>
		public void ClearMenus()
		{
			try
			{
				// Removes menu_Click from each second-level item by delegate equality before the
				// list is emptied; top-level items carry no handler.
				foreach(MenuItem item in contextMenuVideoFormats.MenuItems)
					foreach(MenuItem item1 in item.MenuItems)
						item1.Click -= new System.EventHandler(this.menu_Click);
			
				contextMenuVideoFormats.MenuItems.Clear();
			}
			catch(Exception ex)
			{
				// Failures are reported in a message box and swallowed.
				MessageBox.Show("Unexpected error: " + ex.Message);
			}
		}

		// This is for designer usage only -- do not make public
		internal int AddMainMenus(System.Windows.Forms.MenuItem menuItem)
		{
			// The returned position is what the AddSubMenus overloads take as index.
			return this.contextMenuVideoFormats.MenuItems.Add(menuItem);
		}
		
		/// <exclude/>
		public void AddMainMenus(string menuTitle)
		{
			// Top-level items only open their submenus and never raise Selected.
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
				this.contextMenuVideoFormats.MenuItems.Add(new System.Windows.Forms.MenuItem((string)menuTitles[i]));
			}
		}

		/// <exclude/>
		public void AddSubMenus(Int32 index, string menuTitle)
		{
			// Valid indexes run from 0 to Count-1; with three groups, 3 throws
			// ArgumentOutOfRangeException.
			if (index < 0 || index >= this.contextMenuVideoFormats.MenuItems.Count)
			{
				throw new ArgumentOutOfRangeException("index", CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenuBounds));
			}

			System.Windows.Forms.MenuItem subMenuItem = new System.Windows.Forms.MenuItem(menuTitle);
			this.contextMenuVideoFormats.MenuItems[index].MenuItems.Add(subMenuItem);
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
				// A non-string element fails the cast and stops the loop with earlier items
				// already added.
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
				// Creates each item and attaches menu_Click in one call.
				this.contextMenuVideoFormats.MenuItems[index].MenuItems.Add(menuItem, new System.EventHandler(this.menu_Click));
			}
		}

		/// <exclude/>
		public void AddMenus(string mainMenuTitle, CogStringCollection subMenus)
		{
			System.Windows.Forms.MenuItem menu = new System.Windows.Forms.MenuItem(mainMenuTitle);
			// Uses the returned position so the submenus land under the group just added.
			int index = this.contextMenuVideoFormats.MenuItems.Add(menu);

			foreach (string subMenu in subMenus)
			{
				this.contextMenuVideoFormats.MenuItems[index].MenuItems.Add(subMenu, new System.EventHandler(this.menu_Click));
			}
		}

		private void menuItemCopy_Click(object sender, System.EventArgs e)
		{
			// Copies the control's current Text to the clipboard.
			Clipboard.SetDataObject(Text);
		}

		private void menu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Skipped when nobody subscribes. Handlers receive the clicked submenu item and
				// read its Text.
				if (Selected != null)
					Selected(sender as MenuItem, new EventArgs());
			}
			catch(Exception ex)
			{
				// A subscriber's exception is shown in a localized message box rather than
				// propagated.
				MessageBox.Show(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkMenu_ClickCogPopupMenu),ex.Message));
			}
		}

		/// <exclude/>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Only defers to the base; nothing extra is drawn.
			base.OnPaint(pe);
		}

		/// <exclude/>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Left button shows the format menu and right button shows the copy menu, both at the
			// cursor in client coordinates.
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
				this.contextMenuVideoFormats.Show(
					this
					, this.PointToClient(Cursor.Position)
					);
			else
				if(e.Button == System.Windows.Forms.MouseButtons.Right)
					this.contextMenuCopy.Show(
						this
						, this.PointToClient(Cursor.Position)
						);
		}

		/// <exclude/>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Every key except Tab is flagged as handled before the base raises KeyDown.
			if(e.KeyCode != Keys.Tab)
				e.Handled = true;
			base.OnKeyDown (e);
		}

		/// <exclude/>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// All characters are flagged as handled, including ones that would otherwise be typed
			// into the edit portion.
			e.Handled = true;
			base.OnKeyPress (e);
		}

		/// <exclude/>
		public override string Text 
		{
			get
			{
				// Plain pass-through to the base; selectedVideoFormat and the copy item both read
				// through it.
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
	}
}
