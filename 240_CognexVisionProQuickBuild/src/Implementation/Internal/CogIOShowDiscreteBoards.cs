/*
 * Shows every discrete IO device in the job manager's IO device list as one row of a details list
 * view, followed by a trailing "add" row, and lets the user add, remove and edit those devices.
 * AddNewRow builds a row from a device, RefreshAllLines rewrites existing rows in place, and
 * UpdateView chooses between rebuilding and refreshing by comparing the row count with the device
 * count. A mouse-down hit test picks an embedded editor for the clicked cell and records the
 * active item and column; the SelectionChangeCommitted handlers and the list view's Removed event
 * then write the edited value back to the device. Each row's Tag holds a status code that
 * IsMissing, IsMissingBoard and IsInvalidIOConfig read back. The device-list and Removed
 * subscriptions are attached in JobManagerChanged and detached in JobManagerChanging, so those two
 * calls must stay paired.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.ResultsAnalysis;

#endregion Using Directives

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// This class is logical control
    /// that implements a bridge between the GUI and internal CogIODeviceList. 
    /// It lets the user add Discrete IO Devices and edit their data members.
    /// </summary>

    public class CogIOShowDiscreteBoards : CogIOBaseControl
    {
        /// <summary>
        /// Column indexes of a row. They must match the order in which AddColumnHeaders adds
        /// headers and AddNewRow adds sub-items; index 0 is the item's own Text.
        /// </summary>
        private const int DeviceNameField = 0;
        private const int DeviceIndexField = 1;
        private const int EnabledField = 2;
        private const int IOConfigField = 3;
        private const int PollRateField = 4;
        private const int StatusField = 5;

        /// <summary>
        /// Status codes kept in each row's Tag. They are compared with Equals against the Tag
        /// object, so a Tag must hold one of these exact strings to be recognised; healthy rows and
        /// the add row get Pass.
        /// </summary>
        private const string Pass = "0";
        private const string MissingBoard = "1";
        private const string BadIOConfig = "2";

        /// <summary>
        /// Localized text of the trailing add row; handlers recognise that row by testing whether a
        /// row's Text starts with this string.
        /// </summary>
        private readonly string addMessage;
        /// <summary>
        /// Signature IODeviceList_Changed uses to queue itself onto the control's thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void ChangedEventHandler(object sender, CogChangedEventArgs e);


        private CogIOListView cogListView1;
        protected System.Windows.Forms.ComboBox deviceNameComboBox;
        protected System.Windows.Forms.ComboBox enabledComboBox;
        protected System.Windows.Forms.ComboBox ioConfigComboBox;
        /// <summary>
        /// Built in the constructor rather than in InitializeComponent, and not added to Controls
        /// here; it only serves as the embedded editor of the poll-rate cell of board rows.
        /// </summary>
        protected System.Windows.Forms.NumericUpDown pollRateNumericUpDown;

        #region Designer
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shown by the right-click path of cogListView1_MouseUp; the Add submenu items add devices
        /// and menuItemRemove deletes the selected one.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenuDiscreteDevices;
        private System.Windows.Forms.MenuItem menuItemAdd;
        private System.Windows.Forms.MenuItem menuItem8501;
        private System.Windows.Forms.MenuItem menuItem8500Le;
        private System.Windows.Forms.MenuItem menuItem8511;
        private System.Windows.Forms.MenuItem menuItem8511e;
        private System.Windows.Forms.MenuItem menuItem8504;
        private System.Windows.Forms.MenuItem menuItem8504e;
        private System.Windows.Forms.MenuItem menuItem8514;
        private System.Windows.Forms.MenuItem menuItem8514e;
        private System.Windows.Forms.MenuItem menuItem8601;
        private System.Windows.Forms.MenuItem menuItem8602;
        private System.Windows.Forms.MenuItem menuItem8602e;
        private System.Windows.Forms.MenuItem menuItemMCBS;
        private System.Windows.Forms.MenuItem menuItemMCUSB;
        private System.Windows.Forms.MenuItem menuItemRemove;

        #endregion Designer
    
        // Constructor for this control
        public CogIOShowDiscreteBoards(CogJobManager manager)
        {
            // InitializeComponent must run first so every control exists before the code below
            // touches it.
            InitializeComponent();
            addMessage = CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOShowDiscreteBoardsAdd");
            // Headers must exist before any row is built, because AddEmptyRow sizes the add row
            // from Columns.Count.
            AddColumnHeaders();
            JobManager = manager;
            // Unsorted, so the items keep the order they are added in below, which is also the
            // order of the Add submenu.
            deviceNameComboBox.Sorted = false;
            // Frame grabber names carry the "Cognex " prefix that menuItemFrameGrabber_Click
            // prepends to its menu text, so both ways of adding give the same device name. Later
            // code reads these names: the IO configuration editor looks for "86" or "85" in them,
            // and the poll-rate editor looks for a "PCI-DIO" or "USB-" prefix.
            deviceNameComboBox.Items.Add("Cognex 8501");
            deviceNameComboBox.Items.Add("Cognex 8500Le");
            deviceNameComboBox.Items.Add("Cognex 8511");
            deviceNameComboBox.Items.Add("Cognex 8511e");
            deviceNameComboBox.Items.Add("Cognex 8504");
            deviceNameComboBox.Items.Add("Cognex 8504e");
            deviceNameComboBox.Items.Add("Cognex 8514");
            deviceNameComboBox.Items.Add("Cognex 8514e");
            deviceNameComboBox.Items.Add("Cognex 8601");
            deviceNameComboBox.Items.Add("Cognex 8602");
            deviceNameComboBox.Items.Add("Cognex 8602e");
            deviceNameComboBox.Items.Add("PCI-DIO24/S");
            deviceNameComboBox.Items.Add("USB-1024LS");
            // The same localized strings that ReturnTrueFalseString writes into the Enabled cell,
            // so setting SelectedItem to that cell's text selects the matching entry.
            enabledComboBox.Items.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsTrue"));
            enabledComboBox.Items.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsFalse"));
            this.menuItemAdd.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsMenuItemAdd");
            this.menuItemRemove.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsMenuItemRemove");
            // Lets the Delete key remove the selected device.
            this.cogListView1.KeyDown += new KeyEventHandler(this.CogIOShowDiscreteBoards_KeyDown);
            // InitializeComponent also subscribes this handler, so it runs twice per release. The
            // first call always sets ActiveListViewItem.MouseUp, so the second call returns at its
            // opening check.
            this.cogListView1.MouseUp += new MouseEventHandler(this.cogListView1_MouseUp);
            // The decimal built from { 5, 0, 0, 0 } is the value 5, so the poll rate runs from 5
            // to 1000 in steps of 5.
            this.pollRateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.pollRateNumericUpDown.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.pollRateNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.pollRateNumericUpDown.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.pollRateNumericUpDown.TextAlign = HorizontalAlignment.Center;
            // Return and Escape close the poll-rate editor; Escape closes the three combo boxes.
            this.pollRateNumericUpDown.KeyDown += new KeyEventHandler(this.pollRateNumericUpDown_KeyDown);
            this.deviceNameComboBox.KeyDown += new KeyEventHandler(this.ComboBox_KeyDown);
            this.enabledComboBox.KeyDown += new KeyEventHandler(this.ComboBox_KeyDown);
            this.ioConfigComboBox.KeyDown += new KeyEventHandler(this.ComboBox_KeyDown);
        }
        /// <summary>
        /// Both Return and Escape only remove the embedded editor; this handler itself writes no
        /// value to the device.
        /// </summary>
        private void pollRateNumericUpDown_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Escape))
            {
                cogListView1.RemoveEmbeddedControl();
            }
        }
        /// <summary>
        /// Whenever a valid edit occurs on a subcell in the list view, this method puts the edited value in the device. 
        /// </summary>
        private void cogListView1SubControl_Removed(object sender, EventArgs e)
        {
            // The sender carries the editor that was removed, the row it edited and the column it
            // edited.
            CogIOSubControlData obj = sender as CogIOSubControlData;
            NumericUpDown numericUpDown1 = obj.ViewControl as NumericUpDown;
            if (numericUpDown1 != null)
            {
                // Takes back the Leave subscription that cogListView1_MouseDown adds each time it
                // opens the poll-rate editor, so opening and closing the editor leaves one
                // subscription fewer than before, not one more.
                numericUpDown1.Leave -= new EventHandler(cogListView1.ViewControl_LostFocus);
            }
            CogIOListViewItem item = obj.ViewItem as CogIOListViewItem;
            // Only poll-rate edits are committed here; the combo-box edits are committed in their
            // own SelectionChangeCommitted handlers.
            if ((numericUpDown1 != null) && (obj.Column == PollRateField))
            {
                int num1 = Convert.ToInt32(numericUpDown1.Value);
                // The cell is updated first, and the loop below then reads the new value back from
                // that cell.
                obj.ViewItem.SubItems[obj.Column].Text = numericUpDown1.Value.ToString();
                // A device matches when its name equals cell 0 and its index equals cell 1; the
                // loop does not stop at the first match, so every matching device gets the new
                // polling period.
                for (int i1 = 0; i1 < JobManager.IODeviceList.DiscreteDeviceCount; i1++)
                {
                    CogIODiscreteDevice discreteDevice1 = JobManager.IODeviceList.GetDiscreteDevice(i1);
                    if ((discreteDevice1.DeviceName == item.SubItems[0].Text) && (discreteDevice1.DeviceIndex == Convert.ToInt32(item.SubItems[1].Text)))
                    {
                        ((CogIOMCB)discreteDevice1).InputPollingPeriod = Convert.ToInt32(item.SubItems[4].Text);
                    }
                }
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components before the base class disposes the control
            // itself.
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
            this.cogListView1 = new Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOListView();
            this.deviceNameComboBox = new System.Windows.Forms.ComboBox();
            this.enabledComboBox = new System.Windows.Forms.ComboBox();
            this.ioConfigComboBox = new System.Windows.Forms.ComboBox();
            this.contextMenuDiscreteDevices = new System.Windows.Forms.ContextMenu();
            this.menuItemAdd = new System.Windows.Forms.MenuItem();
            this.menuItem8501 = new System.Windows.Forms.MenuItem();
            this.menuItem8500Le = new System.Windows.Forms.MenuItem();
            this.menuItem8511 = new System.Windows.Forms.MenuItem();
            this.menuItem8511e = new System.Windows.Forms.MenuItem();
            this.menuItem8504 = new System.Windows.Forms.MenuItem();
            this.menuItem8504e = new System.Windows.Forms.MenuItem();
            this.menuItem8514 = new System.Windows.Forms.MenuItem();
            this.menuItem8514e = new System.Windows.Forms.MenuItem();
            this.menuItem8601 = new System.Windows.Forms.MenuItem();
            this.menuItem8602 = new System.Windows.Forms.MenuItem();
            this.menuItem8602e = new System.Windows.Forms.MenuItem();
            this.menuItemMCBS = new System.Windows.Forms.MenuItem();
            this.menuItemMCUSB = new System.Windows.Forms.MenuItem();
            this.menuItemRemove = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // cogListView1
            // 
            this.cogListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogListView1.FullRowSelect = true;
            this.cogListView1.GridLines = true;
            this.cogListView1.HideSelection = false;
            this.cogListView1.Location = new System.Drawing.Point(0, 0);
            this.cogListView1.MultiSelect = false;
            this.cogListView1.Name = "cogListView1";
            this.cogListView1.Size = new System.Drawing.Size(254, 214);
            this.cogListView1.TabIndex = 15;
            this.cogListView1.UseCompatibleStateImageBehavior = false;
            this.cogListView1.View = System.Windows.Forms.View.Details;
            this.cogListView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.cogListView1_ColumnClick);
            this.cogListView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cogListView1_MouseDown);
            this.cogListView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cogListView1_MouseUp);
            // 
            // deviceNameComboBox
            // 
            this.deviceNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceNameComboBox.Location = new System.Drawing.Point(67, 97);
            this.deviceNameComboBox.Name = "deviceNameComboBox";
            this.deviceNameComboBox.Size = new System.Drawing.Size(121, 21);
            this.deviceNameComboBox.TabIndex = 19;
            this.deviceNameComboBox.Visible = false;
            this.deviceNameComboBox.SelectionChangeCommitted += new System.EventHandler(this.deviceNameComboBox_SelectionChangeCommitted);
            // 
            // enabledComboBox
            // 
            this.enabledComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.enabledComboBox.Location = new System.Drawing.Point(69, 46);
            this.enabledComboBox.Name = "enabledComboBox";
            this.enabledComboBox.Size = new System.Drawing.Size(121, 21);
            this.enabledComboBox.TabIndex = 20;
            this.enabledComboBox.Visible = false;
            this.enabledComboBox.SelectionChangeCommitted += new System.EventHandler(this.enabledComboBox_SelectionChangeCommitted);
            // 
            // ioConfigComboBox
            // 
            this.ioConfigComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ioConfigComboBox.Location = new System.Drawing.Point(69, 142);
            this.ioConfigComboBox.Name = "ioConfigComboBox";
            this.ioConfigComboBox.Size = new System.Drawing.Size(121, 21);
            this.ioConfigComboBox.TabIndex = 21;
            this.ioConfigComboBox.Visible = false;
            this.ioConfigComboBox.SelectionChangeCommitted += new System.EventHandler(this.ioConfigComboBox_SelectionChangeCommitted);
            // 
            // contextMenuDiscreteDevices
            // 
            this.contextMenuDiscreteDevices.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAdd,
            this.menuItemRemove});
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Index = 0;
            this.menuItemAdd.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem8501,
            this.menuItem8500Le,
            this.menuItem8511,
            this.menuItem8511e,
            this.menuItem8504,
            this.menuItem8504e,
            this.menuItem8514,
            this.menuItem8514e,
            this.menuItem8601,
            this.menuItem8602,
            this.menuItem8602e,
            this.menuItemMCBS,
            this.menuItemMCUSB});
            this.menuItemAdd.Text = "Add";
            // 
            // menuItem8501
            // 
            this.menuItem8501.Index = 0;
            this.menuItem8501.Text = "8501";
            this.menuItem8501.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8500Le
            // 
            this.menuItem8500Le.Index = 1;
            this.menuItem8500Le.Text = "8500Le";
            this.menuItem8500Le.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8511
            // 
            this.menuItem8511.Index = 0;
            this.menuItem8511.Text = "8511";
            this.menuItem8511.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8511e
            // 
            this.menuItem8511e.Index = 1;
            this.menuItem8511e.Text = "8511e";
            this.menuItem8511e.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8504
            // 
            this.menuItem8504.Index = 2;
            this.menuItem8504.Text = "8504";
            this.menuItem8504.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8504e
            // 
            this.menuItem8504e.Index = 3;
            this.menuItem8504e.Text = "8504e";
            this.menuItem8504e.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8514
            // 
            this.menuItem8514.Index = 2;
            this.menuItem8514.Text = "8514";
            this.menuItem8514.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8514e
            // 
            this.menuItem8514e.Index = 3;
            this.menuItem8514e.Text = "8514e";
            this.menuItem8514e.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8601
            // 
            this.menuItem8601.Index = 4;
            this.menuItem8601.Text = "8601";
            this.menuItem8601.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8602
            // 
            this.menuItem8602.Index = 5;
            this.menuItem8602.Text = "8602";
            this.menuItem8602.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItem8602e
            // 
            this.menuItem8602e.Index = 6;
            this.menuItem8602e.Text = "8602e";
            this.menuItem8602e.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
            // 
            // menuItemMCBS
            // 
            this.menuItemMCBS.Index = 7;
            this.menuItemMCBS.Text = "PCI-DIO24/S";
            this.menuItemMCBS.Click += new System.EventHandler(this.menuItemMCB_Click);
            // 
            // menuItemMCUSB
            // 
            this.menuItemMCUSB.Index = 8;
            this.menuItemMCUSB.Text = "USB-1024LS";
            this.menuItemMCUSB.Click += new System.EventHandler(this.menuItemMCB_Click);
            // 
            // menuItemRemove
            // 
            this.menuItemRemove.Index = 1;
            this.menuItemRemove.Text = "Delete";
            this.menuItemRemove.Click += new System.EventHandler(this.menuItemRemove_Click);
            // 
            // CogIOShowDiscreteBoards
            // 
            this.Controls.Add(this.cogListView1);
            this.Controls.Add(this.enabledComboBox);
            this.Controls.Add(this.deviceNameComboBox);
            this.Controls.Add(this.ioConfigComboBox);
            this.Name = "CogIOShowDiscreteBoards";
            this.Size = new System.Drawing.Size(254, 214);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds the six columns, each 100 wide, in the order of the Field constants, then shows the
        /// sort icon on the device-name column and attaches the shared column sorter.
        /// </summary>
        private void AddColumnHeaders()
        {
            this.cogListView1.Columns.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsDeviceNameGUI"), 100, HorizontalAlignment.Center);
            this.cogListView1.Columns.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsBoardIndexGUI"), 100, HorizontalAlignment.Center);
            this.cogListView1.Columns.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsEnabled"), 100, HorizontalAlignment.Center);
            this.cogListView1.Columns.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsBoardIOConfigGUI"), 100, HorizontalAlignment.Center);
            this.cogListView1.Columns.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsPollRate"), 100, HorizontalAlignment.Center);
            this.cogListView1.Columns.Add(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsBoardDeviceStatusGUI"), 100, HorizontalAlignment.Center);
            this.cogListView1.ClearSortIcons(2, BaseImageList.Handle);
            // Image 0 marks ascending order and image 1 descending, the same choice
            // cogListView1_ColumnClick makes.
            this.cogListView1.ShowSortIcon(DeviceNameField, ((this.ColumnSorter.Order == SortOrder.Ascending) ? 0 : 1), true, BaseImageList.Handle);
            this.cogListView1.ListViewItemSorter = this.ColumnSorter;
        }
        #endregion Component Designer generated code

        /// <summary>
        /// This method reports whether the list view item of the given frame grabber is tagged
        /// as having an IO configuration that does not match the expected one, and returns
        /// the expected configuration and a message describing the problem.
        /// </summary>
        internal bool IsInvalidIOConfig(string name, string index, out CogIOFrameGrabberConfigType configType, out string msg)
        {
            // With no matching row, or a row not tagged BadIOConfig, the outputs stay empty and 0.
            msg = "";
            configType = 0;
            // Only the first row whose name and index texts match is examined; the method returns
            // for it whatever its Tag holds.
            for (int i1 = 0; i1 < cogListView1.Items.Count; i1++)
            {
                if (name.Equals(cogListView1.Items[i1].SubItems[0].Text) && (index.Equals(cogListView1.Items[i1].SubItems[1].Text)))
                {
                    bool flag1 = (BadIOConfig.Equals(cogListView1.Items[i1].Tag));
                    if (flag1)
                    {
                        // SearchForMissingFrameGrabber appends the localized missing-configuration
                        // suffix when no expected configuration is known; in that case no type can
                        // be reported, so configType stays 0.
                        if (cogListView1.Items[i1].SubItems[IOConfigField].Text.EndsWith(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsIOConfigMissing")))
                        {
                            string[] text1 = cogListView1.Items[i1].SubItems[IOConfigField].Text.Split(' ');
                            msg = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOValidateMissingIOConfig");
                            configType = 0;
                        }
                        else
                        {
                            // Otherwise the cell holds the current configuration, a space, and the
                            // appended expected text. The first space-separated token is taken as
                            // the current configuration, and the last token minus its final
                            // character as the expected one; for example, a last token of "Split)"
                            // gives "Split".
                            string[] text2 = cogListView1.Items[i1].SubItems[IOConfigField].Text.Split(' ');
                            string text3 = text2[text2.Length - 1].Substring(0, text2[text2.Length - 1].Length - 1);
                            msg = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOValidateUnmatchingIOConfig"), text2[0], text3);
                            configType = CogIOFrameGrabber.GetIOConfigTypeFromString(text3);
                        }
                    }
                    // True only when the first matching row is tagged BadIOConfig.
                    return flag1;
                }
            }
            return false;
        }

        /// <summary>
        /// Reports a row as missing when its Tag is either MissingBoard or BadIOConfig, since
        /// SearchForMissingFrameGrabber shows both as missing in the status cell. Only the first
        /// row with matching name and index texts counts.
        /// </summary>
        internal bool IsMissing(string name, string index)
        {
            for (int i1 = 0; i1 < cogListView1.Items.Count; i1++)
            {
                if (name.Equals(cogListView1.Items[i1].SubItems[0].Text) && (index.Equals(cogListView1.Items[i1].SubItems[1].Text)))
                {
                    return (MissingBoard.Equals(cogListView1.Items[i1].Tag) || BadIOConfig.Equals(cogListView1.Items[i1].Tag));
                }
            }
            return false;
        }
        /// <summary>
        /// This method indicates a missing board
        /// by a string value in the tag of the list view item corresponding to the board that is 
        /// not found in the system.
        /// </summary>
        internal bool IsMissingBoard(string name, string index)
        {
            // Unlike IsMissing, a row tagged BadIOConfig is not reported here; only MissingBoard
            // counts.
            for (int i1 = 0; i1 < cogListView1.Items.Count; i1++)
            {
                if (name.Equals(cogListView1.Items[i1].SubItems[0].Text) && (index.Equals(cogListView1.Items[i1].SubItems[1].Text)))
                {
                    return (MissingBoard.Equals(cogListView1.Items[i1].Tag));
                }
            }
            return false;
        }

        /// <summary>
        /// Nothing happens on a subject change; the view is updated through JobManagerChanged and
        /// IODeviceList_Changed instead.
        /// </summary>
        protected override void SubjectChanging()
        {
        }

        protected override void SubjectChanged()
        {
        }

        /// <summary>
        /// Marks a frame grabber row as missing (red, missing status), then compares the device's
        /// configuration with the expected one. A mismatch tags the row BadIOConfig and appends a
        /// note to the IO configuration cell; a match tags it MissingBoard. create is true from
        /// AddNewRow, where the status sub-item does not exist yet and is added here as index 5. It
        /// is false from RefreshAllLines, where cell 5 already exists and is overwritten.
        /// </summary>
        private void SearchForMissingFrameGrabber(CogIOListViewItem itmp, CogIOFrameGrabber fg, bool create)
        {
            
            if (create)
            {
                itmp.SubItems.Add(new CogIOListViewSubItem(itmp, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsMissingGUI"), null));
            } 
            else
            {
                itmp.SubItems[5].Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsMissingGUI");
            }
            itmp.ForeColor = System.Drawing.Color.Red;
            
            // The expected configuration as returned by GetIOConfigFromVisionProINI for this
            // device name and index.
            CogIOFrameGrabberConfigType ioPortConfig = CogIOFrameGrabber.GetIOConfigFromVisionProINI(fg.DeviceName, fg.DeviceIndex);

            if (fg.IOConfig != ioPortConfig)
            {
                itmp.Tag = BadIOConfig;

                // NotSupported means no expected configuration is available, so the
                // missing-configuration suffix is appended instead. IsInvalidIOConfig detects that
                // case through EndsWith.
                if (ioPortConfig != CogIOFrameGrabberConfigType.NotSupported)
                {
                    // Appended after a space; IsInvalidIOConfig and cogListView1_MouseDown both
                    // parse the cell by that layout. RefreshAllLines resets the cell text before
                    // calling here, so the note appears only once per refresh.
                    itmp.SubItems[3].Text += " " + string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsExpected"), ioPortConfig);
                } 
                else  //use missing IOConfig message on the list control
                {
                    itmp.SubItems[3].Text += " " + CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsIOConfigMissing");
                }
            }
            else
            {
                itmp.Tag = MissingBoard;
            }
        }

        /// <summary>
        /// Blanks every cell, including the item's own text, which is sub-item 0.
        /// </summary>
        private void ClearRow(CogIOListViewItem item)
        {
            for (int i1 = 0; i1 < item.SubItems.Count; i1++)
            {
                item.SubItems[i1].Text = "";
            }
        }
        /// <summary>
        /// Rewrites each device row from its device without adding or removing rows. Rows whose
        /// device is no longer found in the list are left as they are.
        /// </summary>
        private void RefreshAllLines()
        {
            
            for (int i1 = 0; i1 < cogListView1.Items.Count; i1++)
            {
                // The add row has an empty index cell (see AddEmptyRow), so it is skipped.
                if (!(cogListView1.Items[i1].SubItems[1].Text == ""))
                {                   
                    CogIOListViewItem item1 = cogListView1.Items[i1] as CogIOListViewItem;
                    // Name and index are read from the row before ClearRow blanks it; doing it the
                    // other way round would lose the lookup key.
                    CogIODevice device1 = JobManager.IODeviceList.GetDiscreteDevice(item1.Text, Convert.ToInt32(item1.SubItems[1].Text));
                    if (device1 != null)
                    {
                        ClearRow(item1);
                        item1.Text = device1.DeviceName;
                        // Status starts as Pass and black; the checks below may turn it red and
                        // retag it.
                        item1.Tag = Pass;
                        item1.ForeColor = System.Drawing.Color.Black;
                        CogIOFrameGrabber frameGrabber1 = device1 as CogIOFrameGrabber;
                        item1.SubItems[1].Text = (device1 as CogIODiscreteDevice).DeviceIndex.ToString();
                        if (frameGrabber1 != null)
                        {
                            item1.SubItems[2].Text = ReturnTrueFalseString(frameGrabber1.Enabled);
                            CogIOFrameGrabberConfigType ioPortConfig1 = CogIOFrameGrabber.GetIOConfigFromVisionProINI(frameGrabber1.DeviceName, (frameGrabber1 as CogIODiscreteDevice).DeviceIndex);
                            CogIOListViewSubItem item2 = item1.SubItems[3] as CogIOListViewSubItem;
                            // Resetting the text to the plain configuration name also drops any
                            // expected or missing note appended by an earlier
                            // SearchForMissingFrameGrabber call.
                            item2.Text = CogIOFrameGrabber.GetStringFromIOConfigType(frameGrabber1.IOConfig);
                            if (!ReferenceEquals(item2.control, this.ioConfigComboBox))
                            {
                                item2.control = this.ioConfigComboBox;
                            }
                            
                            // Frame grabbers have no poll rate, so that cell shows NA and gets no
                            // editor.
                            item2 = item1.SubItems[4] as CogIOListViewSubItem;
                            item2.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsNAGUI");
                            if (item2.control != null)
                            {
                                item2.control = null;
                            }
                            // Any exception raised while checking the device marks the row missing
                            // or bad instead of breaking the refresh.
                            try
                            {
                                if (frameGrabber1.IsDeviceOpen)
                                {
                                    item1.SubItems[5].Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsReadyGUI");
                                } 
                                else 
                                {
                                    // flag1 stays true unless the board is found among the
                                    // installed frame grabbers with a matching configuration. A
                                    // board that is found but has a mismatched configuration
                                    // breaks out with flag1 still true, so it is still treated as
                                    // missing or bad.
                                    bool flag1 = true;
                                    // A fresh enumeration of the installed frame grabbers on every
                                    // check of a closed device.
                                    CogFrameGrabbers fgList1 = new CogFrameGrabbers();
                                    for (int j1 = 0; j1 < fgList1.Count; j1++)
                                    {
                                        if ((fgList1[j1].Name == frameGrabber1.DeviceName) &&  fgList1[j1].Index == (frameGrabber1 as CogIODiscreteDevice).DeviceIndex)
                                        {
                                            
                                            if (frameGrabber1.IOConfig != ioPortConfig1)
                                            {
                                                break;
                                            } 
                                            else
                                            {
                                                item1.SubItems[5].Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsReadyGUI");
                                                flag1 = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (flag1)
                                    {
                                        SearchForMissingFrameGrabber(item1, frameGrabber1, false);
                                    }
                                }
                            } catch
                            {
                                SearchForMissingFrameGrabber(item1, frameGrabber1, false);
                            }
                        } 
                        else
                        {
                            // Any device that is not a frame grabber is treated as a board here:
                            // IO configuration is NA and not editable, while the poll rate gets
                            // the numeric editor.
                            CogIOMCB mcb1 = device1 as CogIOMCB;
                            item1.SubItems[2].Text = ReturnTrueFalseString(mcb1.Enabled);
                            CogIOListViewSubItem item2 = item1.SubItems[3] as CogIOListViewSubItem;
                            item2.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsNAGUI");
                            if (item2.control != null)
                            {
                                item2.control = null;
                            }
                            item2 = item1.SubItems[4] as CogIOListViewSubItem;
                            item2.Text = mcb1.InputPollingPeriod.ToString();
                            if (!ReferenceEquals(item2.control, this.pollRateNumericUpDown))
                            {
                                item2.control = this.pollRateNumericUpDown;
                            }
                            // An open board is ready. A closed one is ready only if IsMCBPresent
                            // accepts its index and IsAnotherDeviceNamePresent returns false;
                            // every other case shows missing, colours the row red and tags it
                            // MissingBoard.
                            if (mcb1.IsDeviceOpen)
                            {
                                item1.SubItems[5].Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsReadyGUI");
                            } else
                            {
                                if (CogIOMCB.IsMCBPresent((mcb1 as CogIODiscreteDevice).DeviceIndex))
                                {
                                    // Check if another MCB like USB-1024 board is in the system....
                                    if (JobManager.IODeviceList.IsAnotherDeviceNamePresent(mcb1.DeviceName, (mcb1 as CogIODiscreteDevice).DeviceIndex))
                                    {
                                        item1.SubItems[5].Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsMissingGUI");
                                        item1.ForeColor = System.Drawing.Color.Red;
                                        item1.Tag = MissingBoard;
                                    } 
                                    else //  No other MCB is in the system...
                                    {
                                        item1.SubItems[5].Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsReadyGUI");
                                    }
                                } 
                                else
                                {
                                    item1.SubItems[5].Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsMissingGUI");
                                    item1.ForeColor = System.Drawing.Color.Red;
                                    item1.Tag = MissingBoard;                                    
                                }
                            }
                        }
                    }
                }
            }
            
        }
        // Rebuilds the list under many specific conditions. Rebuilds the whole list
        // if the jobmanager has changed.
        // Updates the list if the device has been added/removed from the list.
        // Clears all devices in the list from the list then refreshes the list.
        protected override void UpdateView()
        {
            // Without a job manager, the rows already shown are left untouched.
            if (JobManager == null)
            {
                return;
            }
            // Any open editor is closed before rows change, so it cannot stay attached to a row
            // that is cleared or rewritten.
            cogListView1.RemoveEmbeddedControl();
            // The counts match when there is one row per device plus the add row, or, with at
            // least one device and one row, when rows equal devices. For example, 3 devices with 4
            // rows, or no devices with only the add row, are refreshed in place; 3 devices with 2
            // rows are cleared and rebuilt. The refresh branch never adds or removes rows.
            try
            {
                //When sync is used and the user added or removed the board, then we call RefreshAllLines(), but if it is
                // not, then we have to call AddNewRow completely...
                bool isSameNumDevice = 
                    (cogListView1.Items.Count == (JobManager.IODeviceList.DiscreteDeviceCount + 1)) ||
                    ((JobManager.IODeviceList.DiscreteDeviceCount > 0) && (cogListView1.Items.Count > 0) &&
                    (cogListView1.Items.Count == JobManager.IODeviceList.DiscreteDeviceCount));
                // if the jobmanager were different, we need to clear all items in the cogIOListView1 (the list of devices.)

                if (!isSameNumDevice)
                {
                    cogListView1.Items.Clear();
                }

                // If the jobmanager has no device, we just need an empty line with arrow in the list.
                if (JobManager.IODeviceList.DiscreteDeviceCount == 0 && !isSameNumDevice)
                {
                    // No devices: only the add row is shown.
                    AddEmptyRow();
                }
                // if jobmanager is same but just its config (no deviceChanged) changed, update all rows of the list individually here.
                else if (isSameNumDevice)
                {
                    RefreshAllLines();
                }
                //if the jobmanager were different, and there are >0 items in the list.
                else
                {
                    // Serially add all devices in the jobmanager
                    for (int i1 = 0; i1 < JobManager.IODeviceList.DiscreteDeviceCount; i1++)
                    {
                        // Rebuild: one row per device in list order, then the add row.
                        AddNewRow(JobManager.IODeviceList.GetDiscreteDevice(i1));
                    }
                    AddEmptyRow();
                }
            } catch (Exception ex)
            {
                // Any failure while building the view is reported in a message box instead of
                // being passed on.
                CogQBMessages.CogQBShowOKMessage(ex.Message);
            }
        }


        /// <summary>
        /// Removes only the first row whose text and index match, then stops. The device list
        /// itself is not changed.
        /// </summary>
        internal void RemoveRow(string devName, int devIndex)
        {
            for (int i1 = 0; i1 < cogListView1.Items.Count; i1++)
            {
                if ((cogListView1.Items[i1].Text == devName) && (Convert.ToInt32(cogListView1.Items[i1].SubItems[1].Text) == devIndex))
                {
                    cogListView1.Items.RemoveAt(i1);
                    return;
                }
            }
        }
        // Returns a string True or False depending on the enabled state of the device.
        private string ReturnTrueFalseString(bool enabled)
        {
            // Returns the same localized strings used for the Enabled combo box items.
            if (false == enabled)
            {
                return CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsFalse");
            }
            else
            {
                return CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsTrue");
            }
        }
        // Adding a new row of list view and set the subitems accordingly.
        internal void AddNewRow(CogIODiscreteDevice device)
        {
            // Builds the cells in column order. Each sub-item carries the editor control for that
            // cell, or null when the cell is read-only. The row starts tagged Pass and may be
            // retagged by the status checks below.
            CogIOListViewItem item1 = new CogIOListViewItem(device.DeviceName, null);
            item1.Tag = Pass;
            CogIOFrameGrabber frameGrabber1 = device as CogIOFrameGrabber;
            item1.SubItems.Add(new CogIOListViewSubItem(item1, device.DeviceIndex.ToString(), null));
            if (frameGrabber1 != null)
            {
                item1.SubItems.Add(new CogIOListViewSubItem(item1, ReturnTrueFalseString(frameGrabber1.Enabled), enabledComboBox));
                // The expected configuration is read once here and compared inside the
                // installed-board loop below.
                CogIOFrameGrabberConfigType ioPortConfig1 = CogIOFrameGrabber.GetIOConfigFromVisionProINI(frameGrabber1.DeviceName, (frameGrabber1 as CogIODiscreteDevice).DeviceIndex);
                item1.SubItems.Add(new CogIOListViewSubItem(item1, CogIOFrameGrabber.GetStringFromIOConfigType(frameGrabber1.IOConfig), this.ioConfigComboBox));
                item1.SubItems.Add(new CogIOListViewSubItem(item1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsNAGUI"), null));


                // Every path below adds exactly one status sub-item, either directly or through
                // SearchForMissingFrameGrabber with create set to true, so the row ends with six
                // cells.
                try
                {
                    if (frameGrabber1.IsDeviceOpen)
                    {
                        item1.SubItems.Add(new CogIOListViewSubItem(item1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsReadyGUI"), null));
                    } 
                    else 
                    {
                        // Same test as in RefreshAllLines: only a board that is installed and has
                        // a matching configuration is ready; anything else goes to
                        // SearchForMissingFrameGrabber.
                        bool flag1 = true;
                        CogFrameGrabbers fgList1 = new CogFrameGrabbers();
                        for (int j1 = 0; j1 < fgList1.Count; j1++)
                        {
                            if ((fgList1[j1].Name == frameGrabber1.DeviceName) && fgList1[j1].Index == (frameGrabber1 as CogIODiscreteDevice).DeviceIndex)
                            {
                                
                                if (frameGrabber1.IOConfig != ioPortConfig1)
                                {
                                    break;
                                }
                                else
                                {
                                    item1.SubItems.Add(new CogIOListViewSubItem(item1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsReadyGUI"), null));
                                    flag1 = false;
                                    break;
                                }
                            }
                        }
                        if (flag1)
                        {
                            SearchForMissingFrameGrabber(item1, frameGrabber1, true);
                        }
                    }
                }
                catch
                {
                    SearchForMissingFrameGrabber(item1, frameGrabber1, true);
                }
            } 
            else  // This is a MCB board of some kind: USB-Dio24 or PCI-Dio24/S.
            {
                // Board branch: Enabled is editable, IO configuration is NA, and the poll rate is
                // edited with the numeric editor.
                CogIOMCB mcb1 = device as CogIOMCB;
                item1.SubItems.Add(new CogIOListViewSubItem(item1, ReturnTrueFalseString(mcb1.Enabled), this.enabledComboBox));
                item1.SubItems.Add(new CogIOListViewSubItem(item1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsNAGUI"), null));
                item1.SubItems.Add(new CogIOListViewSubItem(item1, mcb1.InputPollingPeriod.ToString(), this.pollRateNumericUpDown));
                // Same status rules as the board branch of RefreshAllLines, except that the status
                // cell is added here rather than overwritten.
                if (mcb1.IsDeviceOpen)
                {
                    item1.SubItems.Add(new CogIOListViewSubItem(item1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsReadyGUI"), null));
                } else
                {
                    if (CogIOMCB.IsMCBPresent((mcb1 as CogIODiscreteDevice).DeviceIndex))
                    {
                        // Check if another MCB like USB-1024 board is in the system....
                        if (JobManager.IODeviceList.IsAnotherDeviceNamePresent(mcb1.DeviceName, (mcb1 as CogIODiscreteDevice).DeviceIndex))
                        {
                            item1.SubItems.Add(new CogIOListViewSubItem(item1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsMissingGUI"), null));
                            item1.ForeColor = System.Drawing.Color.Red;
                            item1.Tag = MissingBoard;
                        } 
                        else // No other same type board is present...
                        {
                            item1.SubItems.Add(new CogIOListViewSubItem(item1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsReadyGUI"), null));
                        }
                    } 
                    else
                    {
                        item1.SubItems.Add(new CogIOListViewSubItem(item1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsMissingGUI"), null));
                        item1.ForeColor = System.Drawing.Color.Red;
                        item1.Tag = MissingBoard;
                    }
                }
            }
            // The finished row is added to the list view once all six cells are set.
            cogListView1.Items.Add(item1);
        }
        /// <summary>
        /// Losing focus needs no action in this control.
        /// </summary>
        public override void LostControlFocus()
        {
        }
        /// <summary>
        /// Must run while JobManager still refers to the outgoing manager, so the handlers are
        /// removed from the same device list they were added to.
        /// </summary>
        public override void JobManagerChanging()
        {
            // To prevent unnecessary repeated calls to UpdateView() method,
            // base.JobManagerChanging method, where UpdateView is called, is not called.
            if (JobManager != null)
            {
                cogListView1.Removed -= new CogIOListView.SubControlRemoved(cogListView1SubControl_Removed);
                JobManager.IODeviceList.Changed -= new CogChangedEventHandler(this.IODeviceList_Changed);
            }
        }
        // Add the changed event handler for the device. To prevent unnecessary repeated calls to UpdateView() method,
        // base.JobManagerChanged method, where UpdateView is called, is not called.
        public override void JobManagerChanged()
        {
            // Subscribes to the new manager before rebuilding the view. With a null manager
            // nothing is subscribed, and UpdateView returns at once.
            if (JobManager != null)
            {
                cogListView1.Removed += new CogIOListView.SubControlRemoved(cogListView1SubControl_Removed);
                JobManager.IODeviceList.Changed += new CogChangedEventHandler(this.IODeviceList_Changed);
            }
            UpdateView();
        }
    
        // Adding an empty row at the end of the list view so to represent the starting of its associated dialog box.
        private void AddEmptyRow()
        {
            // The add row uses the device-name combo box as the editor of its first cell; choosing
            // a name in it adds a device.
            CogIOListViewItem item1 = new CogIOListViewItem(addMessage, this.deviceNameComboBox);
            item1.Tag = Pass;
            // One blank sub-item per remaining column; the empty index cell is what
            // RefreshAllLines uses to skip this row.
            for (int i1 = 1; i1 < cogListView1.Columns.Count; i1++)
            {
                item1.SubItems.Add(new CogIOListViewSubItem(item1, "", null));
            }
            cogListView1.Items.Add(item1);
        }

        /// <summary>
        /// ActiveListViewItem.MouseUp is cleared by cogListView1_MouseDown only when a press needs
        /// this handler. A right-click on the add row sets it, so no context menu appears there,
        /// while a right-click on a device row or on empty space clears it.
        /// </summary>
        private void cogListView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (cogListView1.ActiveListViewItem.MouseUp)
            {
                return;
            }

            //Context menu
            if (e.Button == MouseButtons.Right)
            {
                // The cursor position is taken before the menu opens and is used to place the
                // menu.
                System.Drawing.Point p1 = cogListView1.PointToClient(System.Windows.Forms.Cursor.Position);
                // Setting the flag here makes the second subscribed call of this handler return at
                // its first check.
                cogListView1.ActiveListViewItem.MouseUp = true;
                // If nothing is selected, the row recorded by cogListView1_MouseDown is selected,
                // so the Remove item can act on it.
                if (cogListView1.SelectedItems.Count == 0) // Just right clicked, not left clicked earlier to select any item in the list.
                {
                    if (cogListView1.ActiveListViewItem.ViewItem != null)
                    {
                        int i1 = cogListView1.Items.IndexOf(cogListView1.ActiveListViewItem.ViewItem);
                        if (i1 >= 0)
                        {
                            cogListView1.Items[i1].Selected = true;
                        }
                    }
                }
                // With a selection only Delete is enabled; with none only Add is.
                // RemoveSelectedDevice relies on this, since it reads SelectedItems[0].
                if (cogListView1.SelectedItems.Count > 0 )
                {
                    menuItemRemove.Enabled = true;
                    menuItemAdd.Enabled = false;
                } 
                else
                {
                    menuItemRemove.Enabled = false;
                    menuItemAdd.Enabled = true;
                }
                contextMenuDiscreteDevices.Show(cogListView1, p1);
                // Reset the selection so that the user can repeatedly access the item in the list view for right click
                if (cogListView1.ActiveListViewItem.ViewItem != null)
                {
                    // Repaints the row so that it can be clicked again.
                    cogListView1.Invalidate(cogListView1.ActiveListViewItem.ViewItem.Bounds);
                }
                return;
            }
            
            // Left-click path: marks the press as handled and repaints the active row.
            cogListView1.ActiveListViewItem.MouseUp = true;
            if (cogListView1.ActiveListViewItem.ViewItem != null)
            {
                // Sets a flag so that the user can repeatedly access the item in the list view
                cogListView1.Invalidate(cogListView1.ActiveListViewItem.ViewItem.Bounds);

            }
        }

        private void cogListView1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Any editor left open from an earlier click is closed before the new click is
                // handled.
                cogListView1.RemoveEmbeddedControl();
                if (!Enabled)
                {
                    return;
                }
                if (cogListView1.View != View.Details)
                {
                    return;
                }
                // The active row is cleared first; it is set again below only when a cell is to be
                // edited or a right-click hits a row.
                cogListView1.ActiveListViewItem.ViewItem = null;
                cogListView1.FullRowSelect = true;
                int row;
                int subItem;
                CogIOListViewItem item;

                // Calling cogListView1.HitTest will Select an item in the list as well so that later when we get to 
                // right click menu event, we know which row we are dealing with.
                if (cogListView1.HitTest(e.X, e.Y, out row, out subItem, out item))
                {
                    // A negative row means the hit test found no row, so there is nothing to edit.
                    if (row < 0)
                    {
                        return;
                    }
                    // A right-click records the row for the context menu and opens no editor. The
                    // flag is true only for the add row, which makes cogListView1_MouseUp skip the
                    // menu there.
                    if (e.Button == MouseButtons.Right)
                    {
                        cogListView1.ActiveListViewItem.ViewItem = item;
                        cogListView1.ActiveListViewItem.MouseUp =
                            cogListView1.Items[row].Text.StartsWith(addMessage);
                        return;
                    }
                    //No control for Status Column!
                    if (subItem == StatusField)
                    {
                        return;
                    }
                    // Clicking at the row count resets the device-name combo box and opens no
                    // editor.
                    if (row == cogListView1.Items.Count)
                    {
                        this.deviceNameComboBox.SelectedIndex = -1;
                        return;
                    }
                    // The device-name cell can be edited only on the add row; an existing device
                    // keeps its name.
                    if (subItem == DeviceNameField)
                    {
                        // This is executed only for "Click here to add device." string in the list.
                        if (item.SubItems[subItem].Text.StartsWith(addMessage))
                        {
                            // Changes the combo box to be fresh for the list.
                            this.deviceNameComboBox.SelectedIndex = -1;
                        }
                        else
                        {
                            // Disables the access to the DeviceName selection for already added board.
                            return;
                        }
                    }
                    else if (subItem == EnabledField)
                    {
                        // Preselects the cell's current localized True or False value.
                        this.enabledComboBox.SelectedItem = item.SubItems[subItem].Text;
                    }
                    else if (subItem == DeviceIndexField)
                    {
                        // The device index is never edited here.
                        return;
                    }
                    else if (subItem == IOConfigField)
                    {
                        // The choices are rebuilt on every click from the device name. For
                        // example, "Cognex 8602e" has "86" at position 7 and gets the LVDS and TTL
                        // choices, while "Cognex 8501" has no "86" but has "85" at position 7 and
                        // gets the External, Split and Standard choices. Other names leave the
                        // list empty.
                        this.ioConfigComboBox.Items.Clear();
                        if (item.SubItems[DeviceNameField].Text.IndexOf("86") > 1)
                        {
                            this.ioConfigComboBox.Items.Add("DualLVDS");
                            this.ioConfigComboBox.Items.Add("LVDS");
                            this.ioConfigComboBox.Items.Add("TTL");
                        } else if (item.SubItems[DeviceNameField].Text.IndexOf("85") > 1)
                        {
                            this.ioConfigComboBox.Items.Add("External");
                            this.ioConfigComboBox.Items.Add("Split");
                            this.ioConfigComboBox.Items.Add("Standard");
                        } 
                        // When a note was appended to the cell, only the text before the space
                        // that precedes "(" is preselected. For example, "Standard (..." has "("
                        // at position 9, so Substring(0, 8) gives "Standard".
                        int statusIndex1 = item.SubItems[IOConfigField].Text.IndexOf("(", 0);
                        if (statusIndex1 > 1)
                        {
                            this.ioConfigComboBox.SelectedItem = item.SubItems[IOConfigField].Text.Substring(0, statusIndex1 - 1);
                        }
                        else
                        {
                            this.ioConfigComboBox.SelectedItem = item.SubItems[IOConfigField].Text;
                        }
                    }
                    else if (subItem == PollRateField)
                    {
                        // Only board names starting with "PCI-DIO" or "USB-" get the poll-rate
                        // editor; frame grabber rows return without one.
                        if (item.SubItems[DeviceNameField].Text.IndexOf("PCI-DIO") == 0 || item.SubItems[DeviceNameField].Text.IndexOf("USB-") == 0) 
                        {
                            // This Leave subscription is removed again in
                            // cogListView1SubControl_Removed.
                            this.pollRateNumericUpDown.Leave += new EventHandler(cogListView1.ViewControl_LostFocus);
                            // The cell text comes from InputPollingPeriod. A value outside the
                            // editor's 5 to 1000 range makes the NumericUpDown setter throw, and
                            // the catch at the end of this method reports it.
                            this.pollRateNumericUpDown.Value= Convert.ToInt32(item.SubItems[PollRateField].Text);
                        } 
                        else
                        {
                            return;
                        }
                    }
                    // Records the pending edit. The commit handlers find the device through
                    // ActiveListViewItem.ViewItem's name and index cells.
                    cogListView1.ActiveListViewItem.MouseUp = false;
                    cogListView1.ActiveListViewItem.Column = subItem;
                    cogListView1.ActiveListViewItem.ViewItem = item;
                }
                else
                {
                    // Outside any cell, a right-click looks up the row at x = 1, the first column
                    // at the same height, so a click past the last column still finds that row.
                    if (e.Button == MouseButtons.Right)
                    {
                        ListViewItem item1 = cogListView1.GetItemAt(1, e.Y);
                        if (item1 != null)
                        {
                            cogListView1.ActiveListViewItem.ViewItem = item1;
                            cogListView1.ActiveListViewItem.MouseUp =
                                cogListView1.Items[cogListView1.Items.IndexOf(item1)].Text.StartsWith(addMessage);
                            return;
                        } 
                        else
                        {
                            cogListView1.ActiveListViewItem.MouseUp = false;
                        }
                    }
                    // Resets the device-name combo box so the next choice made in it counts as a
                    // new commit.
                    this.deviceNameComboBox.SelectedIndex = -1;
                }
            }
            catch (Exception except)
            {
                // Errors raised while opening an editor are shown in a message box under the IO
                // explorer title.
                CogQBMessages.CogShowOKMessage(except.Message, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerTitleGUI"));
            }
        }

        // Function that sorts the subitems automatically once header cell clicked.
        private void cogListView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Closes any editor, flips the sort order, moves the icon to the clicked column and
            // re-sorts. The order flips whichever column is clicked; for example, ascending on
            // column 0 followed by a click on column 3 sorts column 3 descending.
            cogListView1.RemoveEmbeddedControl();
            cogListView1.ClearSortIcons(2, BaseImageList.Handle);
            this.ColumnSorter.Order = ((this.ColumnSorter.Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending);
            cogListView1.ShowSortIcon(e.Column, ((this.ColumnSorter.Order == SortOrder.Ascending) ? 0 : 1), true, BaseImageList.Handle);
            this.ColumnSorter.SortColumn = e.Column;
            cogListView1.Sort();
        }

        // Changing the combo box values in the subitem...
        private void deviceNameComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // cogListView1_MouseDown resets SelectedIndex to -1, so even picking the same name
            // again counts as a selection. An index of -1 means nothing was chosen.
            if (this.deviceNameComboBox.SelectedIndex < 0)
            {
                return;
            }
            string devName1 = (string)(this.deviceNameComboBox.SelectedItem);
            // The new device gets the next free index for that name, as returned by
            // CogIOHelper.GetNextAvailableDiscreteDeviceIndex.
            int devIndex1 = CogIOHelper.GetNextAvailableDiscreteDeviceIndex(devName1, JobManager);
            // No row is added here; rows for new devices come from IODeviceList_Changed.
            JobManager.IODeviceList.AddDiscreteDevice(devName1, devIndex1);
            cogListView1.RemoveEmbeddedControl();
        }

        private void enabledComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.enabledComboBox.SelectedIndex < 0 || this.enabledComboBox.SelectedItem == null) return;

            // The device is found by the active row's name and index cells recorded by
            // cogListView1_MouseDown.
            CogIODevice device1 = JobManager.IODeviceList.GetDiscreteDevice(cogListView1.ActiveListViewItem.ViewItem.Text, Convert.ToInt32(cogListView1.ActiveListViewItem.ViewItem.SubItems[1].Text));
            // Enabled is true only when the chosen text equals the localized True string.
            device1.Enabled = ((string)(this.enabledComboBox.SelectedItem) == CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsTrue")) ? true : false;
            // Only this cell is updated; the rest of the row is left unchanged.
            cogListView1.ActiveListViewItem.ViewItem.SubItems[EnabledField].Text = (string)(this.enabledComboBox.SelectedItem);

            cogListView1.RemoveEmbeddedControl();
        }

        private void ioConfigComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.ioConfigComboBox.SelectedIndex < 0 || this.ioConfigComboBox.SelectedItem == null) return;

            string newConfigName1 = (string)(this.ioConfigComboBox.SelectedItem);
            // IO configuration is editable only on frame grabber rows, so the device is taken as a
            // CogIOFrameGrabber.
            CogIOFrameGrabber frameGrabber1 = JobManager.IODeviceList.GetDiscreteDevice(cogListView1.ActiveListViewItem.ViewItem.Text, Convert.ToInt32(cogListView1.ActiveListViewItem.ViewItem.SubItems[1].Text)) as CogIOFrameGrabber;
            // The editor is closed before the confirmation dialog is shown.
            cogListView1.RemoveEmbeddedControl();
            // Nothing happens if the same configuration is chosen again or the user answers No. A
            // change removes the device's IO lines, closes the device if it is open, sets the new
            // configuration and refreshes all rows.
            if (frameGrabber1.IOConfig != CogIOFrameGrabber.GetIOConfigTypeFromString(newConfigName1))
            {
                if (CogQBMessages.CogQBShowYesNoMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsIOConfigChange"), newConfigName1, CogIOFrameGrabber.GetStringFromIOConfigType(frameGrabber1.IOConfig))) == DialogResult.Yes)
                {
                    // Removes any IO Line related to this device.
                    CogIOHelper.RemoveAllLinesForDevice(JobManager, frameGrabber1.DeviceName, (frameGrabber1 as CogIODiscreteDevice).DeviceIndex, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerTitleGUI"));

                    if (frameGrabber1.IsDeviceOpen)
                    {
                        frameGrabber1.Close();
                    }
                    frameGrabber1.IOConfig = CogIOFrameGrabber.GetIOConfigTypeFromString(newConfigName1);
                    // The refresh recomputes every row's status and clears any
                    // expected-configuration note left in this row.
                    RefreshAllLines();
                    
                }
            }
        }
        /// <summary>
        /// Only state flag 1 is handled; removals are not redrawn here, because
        /// RemoveSelectedDevice removes the row itself.
        /// </summary>
        private void IODeviceList_Changed(object sender, CogChangedEventArgs e)
        {
            // State flag 1 signals that a device was added to the CogIODeviceList.
            if (e.StateFlags == 1)
            {
                // When raised on another thread, the handler is queued onto the control's thread
                // with the same arguments and checks the flag again there.
                if (InvokeRequired)
                {
                    BeginInvoke(new ChangedEventHandler(IODeviceList_Changed), new object[] { sender, e });
                    return;
                }
                AddNewRow((e as CogIODeviceChangedEventArgs).Sender as CogIODiscreteDevice);
            }

        }


        /// <summary>
        /// Adds a device of the given name under the next free index. The row appears through
        /// IODeviceList_Changed.
        /// </summary>
        private void AddDiscreteDevice(string devName)
        {
            // Get a valid index for a discrete device of this type and add it to the list.
            JobManager.IODeviceList.AddDiscreteDevice(devName, CogIOHelper.GetNextAvailableDiscreteDeviceIndex(devName, JobManager));
        }
        // right click context menu's events for adding a device
        private void menuItemFrameGrabber_Click(object sender, EventArgs e)
        {
            // The menu text "8501" becomes "Cognex 8501", the same name the device-name combo box
            // uses.
            AddDiscreteDevice("Cognex " + (sender as MenuItem).Text);
        }
        private void menuItemMCB_Click(object sender, EventArgs e)
        {
            // Board menu texts are used as device names unchanged.
            AddDiscreteDevice((sender as MenuItem).Text);
        }
        // right click context menu's event for removing a device
        private void menuItemRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedDevice();
        }
        /// <summary>
        /// Callers make sure a row is selected: the Delete key checks the selection count, and the
        /// context menu enables Delete only when a row is selected.
        /// </summary>
        private void RemoveSelectedDevice()
        {
            cogListView1.ActiveListViewItem.ViewItem = cogListView1.SelectedItems[0];
            // The add row is never removed.
            if (!cogListView1.ActiveListViewItem.ViewItem.Text.StartsWith(addMessage))
            {
                if (CogQBMessages.CogQBShowYesNoMessage(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsRemoveDevice"),
                    cogListView1.ActiveListViewItem.ViewItem.Text, cogListView1.ActiveListViewItem.ViewItem.SubItems[1].Text)) == DialogResult.Yes)
                {
                    // Name and index are read before the row is removed, since they come from its
                    // cells.
                    string devName1 = cogListView1.ActiveListViewItem.ViewItem.Text;
                    int devIndex1 = Convert.ToInt32(cogListView1.ActiveListViewItem.ViewItem.SubItems[1].Text);
                    // Removes any IO Line related to this device.
                    CogIOHelper.RemoveAllLinesForDevice(JobManager, devName1, devIndex1, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerTitleGUI"));
                    // The device's IO lines are removed first, then the row, then the device in
                    // the list.
                    cogListView1.Items.Remove(cogListView1.ActiveListViewItem.ViewItem);
                    JobManager.IODeviceList.RemoveDiscreteDevice(devName1, devIndex1);
                }
            }
        }
        private void CogIOShowDiscreteBoards_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Delete acts only when a row is selected and its text does not start with
                    // "(".
                    if (cogListView1.SelectedItems.Count > 0 && !cogListView1.SelectedItems[0].Text.StartsWith("("))
                    {
                        RemoveSelectedDevice();
                    }

                    break;
            }
            // Every key, not only Delete, closes any open editor.
            cogListView1.RemoveEmbeddedControl();
        }
        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Escape closes the combo-box editor; other keys are left to the combo box.
                case Keys.Escape:
                    cogListView1.RemoveEmbeddedControl();
                    break;
                default:
                    break;
            }
        }
    }
}
