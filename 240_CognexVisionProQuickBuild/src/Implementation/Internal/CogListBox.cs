using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.Controls.Resources;


namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers", Justification = "ICollection is stongly typed they just don't know it until they see CopyTo()", Scope = "Namespace", Target = "Cognex.VisionPro.QuickBuild.Implementation.Internal")]
    /// <summary>
    /// List of strings with a toolbar for adding, deleting, moving, sorting and clearing items.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
    public class CogListBox : System.Windows.Forms.UserControl
    {
        #region ICogListBox Members
        #region Controls
        /// <summary>
        /// Displays the list of items.
        /// </summary>
        protected System.Windows.Forms.ListBox listBox1;
        /// <summary>
        /// Toolbar holds Multiple buttons.  Messages are fired when buttons are pressed.
        /// </summary>
        protected System.Windows.Forms.ToolBar toolBar1;
        /// <summary>
        /// Delete Button.  When pressed a Delete toolbar event fires and the selected items are removed.
        /// </summary>
        protected System.Windows.Forms.ToolBarButton btnDelete;
        /// <summary>
        /// Move-up Button.  When pressed the selected items move up.
        /// </summary>
        protected System.Windows.Forms.ToolBarButton btnMoveUp;
        /// <summary>
        /// Move-Down Button.  When pressed the selected items move down.
        /// </summary>
        protected System.Windows.Forms.ToolBarButton btnMoveDown;
        #region Non Visible Controls
        /// <summary>
        /// Holds the icons for the toolbar buttons.
        /// </summary>
        protected System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Sort Button.  When pressed the list is sorted.
        /// </summary>
        protected System.Windows.Forms.ToolBarButton btnSort;

        #endregion
        #endregion
        /// <summary>
        /// New Button.  When pressed a New toolbar event fires.
        /// </summary>
        private System.Windows.Forms.ToolBarButton btnNew;
        /// <summary>
        /// Clear Button.  When pressed a Clear toolbar event fires.
        /// </summary>
        private System.Windows.Forms.ToolBarButton btnClear;
        private ContextMenuStrip contextMenuStrip1;
        private System.ComponentModel.IContainer components;

        // Listbox specific events
        /// <summary>
        /// Eventhandler for the toggle button
        /// </summary>
        /// <param name="sender">CogListBox.</param>
        /// <param name="args">the button info.</param>
        public delegate void CogListboxEventHandler(object sender, CogJobEditToolbarEventArgs args);
        /// <summary>
        /// Event fired when a toggle button is pressed.
        /// </summary>
        [System.ComponentModel.Description("Event fired when a toggle button is pressed.")]
        public event CogListboxEventHandler ToolbarEvents;
        #region Protected Members
        /// <summary>
        /// Called when the toolbar buttons are pushed.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="pushed">if set to <c>true</c> [pushed].</param>
        protected virtual void OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs button, bool pushed)
        {
            if (ToolbarEvents != null)
            {
                CogJobEditToolbarEventArgs x = new CogJobEditToolbarEventArgs(button, pushed);
                ToolbarEvents(this, x);
            }
        }
        #endregion

        #endregion

        // Protected Data
        #region Constructors & Destructors
        /// <summary>
        /// Creates the list box control.  Could be used to display a list for adding or selecting from it.
        /// </summary>
        public CogListBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Runs before any items exist, so the move, delete and sort buttons start disabled.
            CheckButtonStates();

            // Tool tips
            btnNew.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkBtnNewCogListBox");
            btnMoveUp.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkBtnMoveUpCogListBox");
            btnMoveDown.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkBtnMoveDownCogListBox");
            btnDelete.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkBtnDeleteCogListBox");
            btnSort.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkBtnSortCogListBox");
            btnClear.ToolTipText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkBtnClearCogListBox");

            // Context menus
            contextMenuStrip1.ShowImageMargin = false;
            contextMenuStrip1.Items.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCpToClipBrd"));

            contextMenuStrip1.ItemClicked += contextMenuStrip1_ItemClicked;
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;

            // ListBox shortcut keys ( crtl + "C")
            listBox1.KeyDown += ListBoxKeyDown;

            // turn control key off.
            listBox1.KeyUp += ListBoxKeyUp;
            TurnOnContextMenu = true;
            AllowMultipleSelection = true;
        }

        /// <summary>
        /// The Ctrl state tracked by hand from KeyDown and KeyUp is only correct while the list box
        /// has focus for both events, so the copy shortcut reads the key event's own modifier.
        /// </summary>
        private bool ctrl;
        void ListBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey) ctrl = false;
        }

        void ListBoxKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.ControlKey:
                    ctrl = true;
                    break;
                case Keys.C:
                    if (e.Control) CopyToClipboard();
                    break;
            }
        }

        void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            foreach (ToolStripItem item in contextMenuStrip1.Items)
            {
                // Every menu item is enabled only when the list has items; selection is not
                // checked here, so copy may do nothing.
                item.Enabled = listBox1.Items.Count > 0;
            }
        }

        void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            // Resource string
            if (item.Text == CogLocalizer.GetString(typeof(CogResourceKeys), "RkCpToClipBrd")) CopyToClipboard();
        }

        /// <summary>
        /// Copy items in list box to clipboard
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2103:ReviewImperativeSecurity", Justification = "<Pending>")]
        private void CopyToClipboard()
        {
            // Only the selected items are copied, in selection order, one per line; with no
            // selection nothing is copied.
            if (listBox1.SelectedIndex > -1)
            {
                string txt = string.Empty;
                foreach (string item in listBox1.SelectedItems)
                {
                    // A newline is put in front of every item except the first.
                    txt = string.Format("{0}{1}{2}", txt, txt != string.Empty ? Environment.NewLine : txt, item);
                }
                Clipboard.SetDataObject(txt);
            }
        }

        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Buttons are routed by Tag, which InitializeComponent sets; a button without a Tag
            // would throw here.
            string curTab = e.Button.Tag.ToString();

            switch (curTab)
            {
                case "New":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.NewButton, e.Button.Pushed);
                    break;
                case "Delete":
                    // Listeners are told first and the items are removed afterwards, so a handler
                    // still sees the selection.
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.DeleteButton, e.Button.Pushed);
                    Delete();
                    break;
                case "MoveUp":
                    {
                        // The selected indices are copied first because MoveUp changes the
                        // selection while the loop runs.
                        List<int> indx = new List<int>();
                        foreach (int i in listBox1.SelectedIndices)
                        {
                            indx.Add(i);
                        }
                        foreach (int i in indx)
                        {
                            // Indices run in ascending order, so a selected run such as 2,3 moves
                            // to 1,2 without the items passing each other.
                            MoveUp(i);
                        }
                    }
                    break;
                case "MoveDown":
                    {
                        List<int> indx = new List<int>();
                        foreach (int i in listBox1.SelectedIndices)
                        {
                            indx.Add(i);
                        }
                        indx.Reverse();
                        foreach (int i in indx)
                        {
                            // Indices run in descending order here, so adjacent selected items
                            // move down together without passing each other.
                            MoveDown(i);
                        }
                    }
                    break;
                case "Sort":
                    Sort();
                    break;
                case "Clear":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.ClearButton, e.Button.Pushed);
                    break;
            }

        }

        #endregion

        #region Private Members
        /// <summary>
        /// User needs to be able to manually remove the new and delete buttons.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="show">if set to <c>true</c> [show].</param>
        public void ShowButton(CogJobEditToolbarEventArgs.ToolbarIDs id, bool show)
        {
            switch (id)
            {
                case CogJobEditToolbarEventArgs.ToolbarIDs.NewButton:
                    btnNew.Visible = show;
                    break;
                case CogJobEditToolbarEventArgs.ToolbarIDs.UpButton:
                    btnMoveUp.Visible = show;
                    break;
                case CogJobEditToolbarEventArgs.ToolbarIDs.DownButton:
                    btnMoveDown.Visible = show;
                    break;
                case CogJobEditToolbarEventArgs.ToolbarIDs.DeleteButton:
                    btnDelete.Visible = show;
                    break;
                case CogJobEditToolbarEventArgs.ToolbarIDs.SortButton:
                    btnSort.Visible = show;
                    break;
                case CogJobEditToolbarEventArgs.ToolbarIDs.ClearButton:
                    btnClear.Visible = show;
                    break;
            }
        }
        #endregion

        #region ICogListBox Members
        #region Add Remove and Search Strings
        /// <summary>
        /// Adds a string to the list.
        /// </summary>
        /// <param name="str">string to add.</param>
        public void AddString(string str)
        {
            // this can cause a flicker if deleted in a non-dispose loop.
            listBox1.Items.Add(str);
            // The first item added to an empty selection becomes selected, which also updates the
            // buttons through SelectedIndexChanged.
            if (listBox1.SelectedIndex == -1)
                listBox1.SelectedIndex = 0;
            else
                CheckButtonStates();
        }

        /// <summary>
        /// Removes a string from the list.
        /// </summary>
        /// <param name="str">string to remove.</param>
        public void RemoveString(string str)
        {
            listBox1.Items.Remove(str);
            CheckButtonStates();
        }

        /// <summary>
        /// Clears the list.
        /// </summary>
        public void Clear()
        {
            listBox1.Items.Clear();
            CheckButtonStates();
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <value>The list.</value>
        public ListBox list
        {
            get { return listBox1; }
        }

        /// <summary>
        /// returns true if item is found.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// 	<c>true</c> if the specified name contains name; otherwise, <c>false</c>.
        /// </returns>
        public bool Search(string name)
        {
            // IndexOf uses Equals, so the match is exact and case sensitive.
            return (listBox1.Items.IndexOf(name) > -1);
        }

        /// <summary>
        /// Setting to true allows for context menu to be shown
        /// </summary>
        /// <value><c>true</c> if [turn on context menu]; otherwise, <c>false</c>.</value>
        public bool TurnOnContextMenu
        {
            set
            {
                if (value) listBox1.ContextMenuStrip = contextMenuStrip1;
                else listBox1.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Turns ON/OFF the Multiple Selection Mode of the control
        /// </summary>
        /// <value><c>true</c> if [allow multiple selection]; otherwise, <c>false</c>.</value>
        public bool AllowMultipleSelection
        {
            set
            {
                if (value) listBox1.SelectionMode = SelectionMode.MultiExtended;
                else listBox1.SelectionMode = SelectionMode.One;
            }
        }
        #endregion

        #endregion

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogListBox));
            listBox1 = new System.Windows.Forms.ListBox();
            toolBar1 = new System.Windows.Forms.ToolBar();
            btnNew = new System.Windows.Forms.ToolBarButton();
            btnDelete = new System.Windows.Forms.ToolBarButton();
            btnMoveUp = new System.Windows.Forms.ToolBarButton();
            btnMoveDown = new System.Windows.Forms.ToolBarButton();
            btnSort = new System.Windows.Forms.ToolBarButton();
            btnClear = new System.Windows.Forms.ToolBarButton();
            imageList1 = new System.Windows.Forms.ImageList(components);
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            SuspendLayout();
            // 
            // listBox1
            // 
            resources.ApplyResources(listBox1, "listBox1");
            listBox1.Name = "listBox1";
            listBox1.SelectedIndexChanged += new System.EventHandler(listBox1_SelectedIndexChanged);
            // 
            // toolBar1
            // 
            toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            btnNew,
            btnDelete,
            btnMoveUp,
            btnMoveDown,
            btnSort,
            btnClear});
            resources.ApplyResources(toolBar1, "toolBar1");
            toolBar1.ImageList = imageList1;
            toolBar1.Name = "toolBar1";
            toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(toolBar1_ButtonClick);
            // 
            // btnNew
            // 
            resources.ApplyResources(btnNew, "btnNew");
            btnNew.Name = "btnNew";
            btnNew.Tag = "New";
            // 
            // btnDelete
            // 
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.Name = "btnDelete";
            btnDelete.Tag = "Delete";
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(btnMoveUp, "btnMoveUp");
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Tag = "MoveUp";
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(btnMoveDown, "btnMoveDown");
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Tag = "MoveDown";
            // 
            // btnSort
            // 
            resources.ApplyResources(btnSort, "btnSort");
            btnSort.Name = "btnSort";
            btnSort.Tag = "Sort";
            // 
            // btnClear
            // 
            resources.ApplyResources(btnClear, "btnClear");
            btnClear.Name = "btnClear";
            btnClear.Tag = "Clear";
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "");
            imageList1.Images.SetKeyName(1, "");
            imageList1.Images.SetKeyName(2, "");
            imageList1.Images.SetKeyName(3, "");
            imageList1.Images.SetKeyName(4, "");
            imageList1.Images.SetKeyName(5, "");
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            // 
            // CogListBox
            // 
            Controls.Add(listBox1);
            Controls.Add(toolBar1);
            Name = "CogListBox";
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private void Delete()
        {
            // Items are removed by index, from the last selected to the first, so the selected
            // entries are removed even when a string appears more than once.
            if (listBox1.Items.Count == 0 || listBox1.SelectedIndex < 0) return;
            List<int> items = new List<int>(); // selected indices
            foreach (int i in listBox1.SelectedIndices)
            {
                items.Add(i);
            }
            items.Sort();
            items.Reverse();
            foreach (int i in items)
            {
                listBox1.Items.RemoveAt(i);
            }
            // After deleting, the last item is selected so that there is still a selection while
            // the list has items.
            if (listBox1.SelectedIndex == -1 && listBox1.Items.Count > 0) listBox1.SelectedIndex = listBox1.Items.Count - 1;
            CheckButtonStates();
        }

        private void MoveUp(int index)
        {
            if (listBox1.Items.Count == 0 || listBox1.SelectedIndex < 0) return;
            // Index 0 cannot move up.
            if (index <= 0 || index >= listBox1.Items.Count) return; // nothing to move if the item is at the top or not there.
            string s = (string)listBox1.Items[index];
            listBox1.Items.RemoveAt(index);
            listBox1.Items.Insert(index - 1, s);
            // Setting SelectedIndex in a MultiExtended list adds to the selection and does not
            // replace it.
            listBox1.SelectedIndex = index - 1 > 0 ? index - 1 : 0;
            CheckButtonStates();
        }

        private void MoveDown(int index)
        {
            if (listBox1.Items.Count == 0 || listBox1.SelectedIndex < 0) return;
            // The last index cannot move down.
            if (index < 0 || index >= listBox1.Items.Count - 1) return; // nothing to move if the item is at the bottom or not there.
            string s = (string)listBox1.Items[index];
            listBox1.Items.RemoveAt(index);
            listBox1.Items.Insert(index + 1, s);
            listBox1.SelectedIndex = index + 1 < listBox1.Items.Count ? index + 1 : listBox1.Items.Count - 1;
            CheckButtonStates();

        }

        private void Sort()
        {
            // Setting Sorted to true sorts the current items once; setting it back to false keeps
            // that order and lets later additions append at the end.
            listBox1.Sorted = true;
            CheckButtonStates();
            listBox1.Sorted = false; // added items not sorted.
        }

        private void CheckButtonStates()
        {
            // first check for a valid selection
            if (listBox1.Items.Count == 0)
            {
                btnMoveDown.Enabled = false;
                btnMoveUp.Enabled = false;
                btnDelete.Enabled = false;
                btnSort.Enabled = false;
            }
            else
            {
                // With one item, delete stays enabled while sort and both moves follow the index
                // checks below.
                if (listBox1.Items.Count > 0) btnDelete.Enabled = true;
                if (listBox1.Items.Count > 1)
                    btnSort.Enabled = true;
                else if (listBox1.Items.Count < 2) btnSort.Enabled = false;
                // Only SelectedIndex, the first selected item, is checked, so with a multiple
                // selection the move buttons show the state of that item alone.
                if (listBox1.SelectedIndex == 0) // first?
                {
                    btnMoveUp.Enabled = false;
                    btnMoveDown.Enabled = listBox1.Items.Count > 1 ? true : false;
                }
                else if (listBox1.SelectedIndex == listBox1.Items.Count - 1) // last?
                {
                    btnMoveUp.Enabled = true;
                    btnMoveDown.Enabled = false;
                }
                else if (listBox1.Items.Count > 1 && listBox1.SelectedIndex > 0 && listBox1.SelectedIndex < listBox1.Items.Count - 1)
                {
                    btnMoveUp.Enabled = true;
                    btnMoveDown.Enabled = true;
                }
                // if 1 item, don't allow up/down
            }
        }
        #endregion

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtonStates();
        }

    }
}
