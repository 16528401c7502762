using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Read-only drop-down that shows its choices in a context menu.
	/// </summary>
	public class CogPopupMenu : System.Windows.Forms.ComboBox
	{
		private System.Windows.Forms.ContextMenu contextMenuVideoFormats;
		private System.Windows.Forms.ContextMenu contextMenuCopy;
		private System.Windows.Forms.MenuItem menuItemCopy;
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (contextMenuVideoFormats != null)
				{
					contextMenuVideoFormats.Dispose();
				}
				if (contextMenuCopy != null)
				{
					contextMenuCopy.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private int mouseDownX;
		private int mouseDownY;
		
		/// <summary>
		/// Event fired from COGPopupMenu to user
		/// </summary>
		[ Description("Event fired when a menu is selected.") ]
		public event CogPopupMenuEventHandler Selected;

		/// <summary>
		/// Event handler delegate
		/// </summary>
		public delegate void CogPopupMenuEventHandler(object sender, EventArgs args);

		/// <summary>
		/// public Selected Video Format
		/// </summary>
		public string selectedVideoFormat
		{
			get
			{
				// Null when nothing is selected.
				return (string)this.SelectedItem;
			}
			set
			{
				// The list only ever holds the one value being shown; the real choices live in the
				// context menu.
				Items.Clear();
				Items.Add(value);
				this.SelectedItem = value;
			}
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public CogPopupMenu()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogPopupMenu));
			this.contextMenuVideoFormats = new System.Windows.Forms.ContextMenu();
			this.contextMenuCopy = new System.Windows.Forms.ContextMenu();
			this.menuItemCopy = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// contextMenuCopy
			// 
			this.contextMenuCopy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemCopy});
			// 
			// menuItemCopy
			// 
			this.menuItemCopy.Index = 0;
			resources.ApplyResources(this.menuItemCopy, "menuItemCopy");
			this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
			// 
			// CogPopupMenu
			// 
			this.ContextMenu = this.contextMenuCopy;
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.DropDownHeight = 1;
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		#endregion

		#region VideoFormats Context Menu Items

		private void contextMenuVideoFormats_Collapse(object sender, System.EventArgs e)
		{
			DroppedDown = false;
		}
		#endregion

		/// <summary>
		/// Remove all menu item
		/// </summary>
		public void ClearMenus()
		{
			try
			{
				// plucking off all click handlers
				foreach (MenuItem menu in contextMenuVideoFormats.MenuItems)
				{
					// Only second-level items carry the click handler, so only those are unhooked.
					foreach (MenuItem subMenu in menu.MenuItems)
					{
						subMenu.Click -= new System.EventHandler(menu_Click);
					}
				}
				contextMenuVideoFormats.MenuItems.Clear();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unexpected error: " + ex.Message);
			}
		}

		/// <summary>
		/// MainMenus add to context menu
		/// </summary>
		/// <param name="menuItem"></param>
		internal int AddMainMenus( MenuItem menuItem )
		{
			// Returns the new item's index, usable as the index argument of AddSubMenus.
			return contextMenuVideoFormats.MenuItems.Add( menuItem );
		}

		/// <summary>
		/// Add MainMenu only.
		/// </summary>
		/// <param name="menuTitle">String</param>
		public void AddMainMenus( string menuTitle )
		{
			contextMenuVideoFormats.MenuItems.Add( new MenuItem( menuTitle ) );
		}

		/// <summary>
		/// Add MainMenu only.
		/// </summary>
		/// <param name="menuTitles">Array of Strings</param>
		public void AddMainMenus( string[] menuTitles )
		{
			for( int i = 0; i < menuTitles.Length; i ++ )
				contextMenuVideoFormats.MenuItems.Add( new MenuItem( menuTitles[i] ) );
		}

		/// <summary>
		/// Add MainMenu only.
		/// </summary>
		/// <param name="menuTitles">ArrayList</param>
		public void AddMainMenus( System.Collections.ArrayList menuTitles )
		{
			for( int i = 0; i < menuTitles.Count; i ++ )
				contextMenuVideoFormats.MenuItems.Add( new MenuItem( ( string )menuTitles[i] ) );
		}

		/// <summary>
		/// Add MainMenu and SubMenu.
		/// </summary>
		/// <param name="index">int</param>
		/// <param name="menuTitle"></param>
		public void AddSubMenus( int index, string menuTitle )
		{
			// The index must name an existing top-level item, so main menus have to be added
			// first.
			if (index<0 || index>=contextMenuVideoFormats.MenuItems.Count) 
				throw new ArgumentOutOfRangeException("index", 
					CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), 
					"RkMenuBounds"));
			MenuItem menuItemSubMenu = new MenuItem(menuTitle);
			contextMenuVideoFormats.MenuItems[index].MenuItems.Add( menuItemSubMenu );
			// Only sub items are wired to menu_Click; top-level items act as headings and raise
			// nothing.
			menuItemSubMenu.Click +=new System.EventHandler(this.menu_Click);
		}

		/// <summary>
		/// Add MainMenu and SubMenu.
		/// </summary>
		/// <param name="index">int</param>
		/// <param name="menuTitles">String Array</param>
		public void AddSubMenus( int index, string[] menuTitles )
		{
			if (index<0 || index>=contextMenuVideoFormats.MenuItems.Count) 
				throw new ArgumentOutOfRangeException("index", 
					CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), 
					"RkMenuBounds"));
			for( int i = 0; i < menuTitles.Length; i ++ )
			{
				MenuItem menuItemSubMenu = new MenuItem( menuTitles[i] );
				contextMenuVideoFormats.MenuItems[index].MenuItems.Add( menuItemSubMenu );
				menuItemSubMenu.Click +=new System.EventHandler(this.menu_Click);
			}
		}

		/// <summary>
		/// Add MainMenu and SubMenu.
		/// </summary>
		/// <param name="index">int</param>
		/// <param name="menuTitles">ArrayList</param>
		public void AddSubMenus( int index, System.Collections.ArrayList menuTitles )
		{
			if (index<0 || index>=contextMenuVideoFormats.MenuItems.Count) 
				throw new ArgumentOutOfRangeException("index", 
					CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), 
					"RkMenuBounds"));
			for( int i = 0; i < menuTitles.Count; i ++ )			
			{
				MenuItem menuItemSubMenu = new MenuItem( ( string )menuTitles[i] );
				contextMenuVideoFormats.MenuItems[index].MenuItems.Add( menuItemSubMenu );
				menuItemSubMenu.Click +=new System.EventHandler(this.menu_Click);
			}
		}

		/// <summary>
		/// Add MainMenu and SubMenu.
		/// </summary>
		/// <param name="index">int</param>
		/// <param name="subMenus">CogStringCollection</param>
		public void AddSubMenus( int index, Cognex.VisionPro.CogStringCollection subMenus )
		{
			if (index<0 || index>=contextMenuVideoFormats.MenuItems.Count) 
				throw new ArgumentOutOfRangeException("index", 
					CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), 
					"RkMenuBounds"));
			foreach( string subMenu in subMenus )
				contextMenuVideoFormats.MenuItems[index].MenuItems.Add(subMenu, new System.EventHandler(this.menu_Click));
		}

		/// <summary>
		/// Main menu and subMenus added
		/// </summary>
		/// <param name="mainMenuTitle">Menu name</param>
		/// <param name="subMenus">Sub menu list</param>
		public void AddMenus(string mainMenuTitle, Cognex.VisionPro.CogStringCollection subMenus)
		{
			MenuItem menuItem = new MenuItem(mainMenuTitle);
			int index = contextMenuVideoFormats.MenuItems.Add(menuItem);			
			foreach(string subMenu in subMenus)				
				contextMenuVideoFormats.MenuItems[index].MenuItems.Add(subMenu, new System.EventHandler(this.menu_Click));
		}

		/// <summary>
		/// Copy video format to Copyboard
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void menuItemCopy_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject( this.Text );
		}

		/// <summary>
		/// Video format was changed.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void menu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The clicked MenuItem is passed as sender so handlers can read its text. Any
				// exception from a handler is shown in a message box instead of leaving this
				// method.
				if (Selected != null)
					Selected(sender as MenuItem, new EventArgs());
				DroppedDown = false;
			} 
			catch(Exception exception)
			{
				MessageBox.Show(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),
					"RkMenu_ClickCogPopupMenu"), 
					exception.Message));
			}
		}

		/// <summary>mousedown event </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			if (e.Button == MouseButtons.Left)
			{
				// Recorded only for the left button, so OnMouseUp compares against the last left
				// press.
				mouseDownX = e.X;
				mouseDownY = e.Y;
			}
		}

		/// <summary>mouseup event 
		/// will show a context menu to display menu. </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			// The menu opens only for a left click that did not move between press and release.
			if (e.Button == MouseButtons.Left && e.X == mouseDownX && e.Y == mouseDownY)
			{
				// Call the context menu
				contextMenuVideoFormats.Show(this, PointToClient(Cursor.Position));
			}
					
		}

		/// <summary>Drop down event</summary>
		protected override void OnDropDown(EventArgs e)
		{
			// DropDownHeight is 1 and the close is posted rather than done here, so it runs after
			// the combo box has finished opening its list.
			base.OnDropDown (e);

			MethodInvoker method = delegate 
			{
				DroppedDown = false;
			};
			
			this.BeginInvoke(method);

		}

		/// <summary>keydown event</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Every key is swallowed except caret movement, Tab and Ctrl+C, which keeps the box
			// read-only while still allowing copy.
			e.Handled = true;

			if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left ||
				e.KeyCode == Keys.Home || e.KeyCode == Keys.End ||
				e.KeyCode == Keys.Tab)
			{
				e.Handled = false;
			}
			else if (e.KeyCode == Keys.C && e.Control)
			{
				e.Handled = false;
			}

			base.OnKeyDown (e);
		}

		/// <summary>keypress event</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Only the character code 3 is let through; every other typed character is dropped so
			// the text cannot be edited.
			e.Handled = true;

			if (e.KeyChar == 3)
			{
				e.Handled = false;
			}

			base.OnKeyPress (e);
		}

		/// <summary>hide text</summary>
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
	}
}
