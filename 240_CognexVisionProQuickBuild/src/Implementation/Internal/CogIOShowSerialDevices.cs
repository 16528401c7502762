/*
 * A Windows Forms control that lists serial devices in a details list view with a right-click
 * Add/Delete menu. The constructor builds the child controls, fills the hidden combo boxes with
 * serial-setting choices, adds seven column headers, then adds COM1 to COM10 entries under Add.
 * MouseDown hit-tests the list, records the pressed row and column, and clears the shared
 * ActiveListViewItem.MouseUp flag. The next MouseUp sets that flag again and, for a right click,
 * selects the recorded row if nothing is selected, enables Add or Delete, and shows the menu.
 * Column clicks flip the sort order and re-sort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  public class CogIOShowSerialDevices : Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOBaseControl
  {
    CogIOListView cogListView1;
    ComboBox comboBoxPortName;
    ContextMenuStrip contextMenuStrip;
    ToolStripMenuItem addToolStripMenuItem;
    ToolStripMenuItem removeToolStripMenuItem;
    /// <summary>
    /// Bounds both the Add submenu and the port-name combo box, so both run from COM1 to COM10 with
    /// no COM0.
    /// </summary>
    const int MaxPorts = 10;
    ComboBox comboBoxBaudRate;
    ComboBox comboBoxDataBits;
    ComboBox comboBoxStopBits;
    ComboBox comboBoxParity;
    ComboBox comboBoxFlowControl;
    ComboBox comboBoxEncoding;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// InitializeComponent must run before LocalizeGUI, because it creates the combo boxes and list
    /// view that LocalizeGUI fills; the menu handlers are attached only after the menu items exist.
    /// </summary>
    public CogIOShowSerialDevices(CogJobManager manager)
    {
      JobManager = manager;
      ChangeHelpTextMessage = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPCreateDevice");
      InitializeComponent();
      LocalizeGUI();

      cogListView1.Leave += new EventHandler(cogListView1_Leave);
      // The submenu is empty before this loop, so item i lands at index i - 1: for i = 1, "COM1"
      // is added at index 0 and gets its handler there. All ten items share the AddComPort
      // handler.
      for (int i = 1; i <= MaxPorts; i++)
      {
        addToolStripMenuItem.DropDownItems.Add(string.Format("COM{0}", i));
        addToolStripMenuItem.DropDownItems[i - 1].Click += new EventHandler(AddComPort);
      }
      addToolStripMenuItem.Click += new EventHandler(addToolStripMenuItem_Click);
      removeToolStripMenuItem.Click += new EventHandler(removeToolStripMenuItem_Click);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
      this.components = new System.ComponentModel.Container();
      this.cogListView1 = new CogIOListView();
      this.comboBoxPortName = new ComboBox();
      this.contextMenuStrip = new ContextMenuStrip(this.components);
      this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.comboBoxBaudRate = new ComboBox();
      this.comboBoxDataBits = new ComboBox();
      this.comboBoxStopBits = new ComboBox();
      this.comboBoxParity = new ComboBox();
      this.comboBoxFlowControl = new ComboBox();
      this.comboBoxEncoding = new ComboBox();

      this.contextMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // cogListView1
      // 
      this.cogListView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cogListView1.FullRowSelect = true;
      this.cogListView1.GridLines = true;
      this.cogListView1.Location = new System.Drawing.Point(0, 0);
      this.cogListView1.MultiSelect = false;
      this.cogListView1.Name = "cogListView1";
      this.cogListView1.Size = new System.Drawing.Size(292, 266);
      this.cogListView1.TabIndex = 16;
      this.cogListView1.UseCompatibleStateImageBehavior = false;
      this.cogListView1.View = System.Windows.Forms.View.Details;
      this.cogListView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cogListView1_MouseUp);
      this.cogListView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.cogListView1_ColumnClick);
      this.cogListView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cogListView1_MouseDown);
      // 
      // comboBoxPortName
      // 
      this.comboBoxPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxPortName.FormattingEnabled = true;
      this.comboBoxPortName.Items.AddRange(new object[] {
      "Client",
      "Server"});
      this.comboBoxPortName.Location = new System.Drawing.Point(16, 30);
      this.comboBoxPortName.Name = "comboBoxPortName";
      this.comboBoxPortName.Size = new System.Drawing.Size(121, 24);
      this.comboBoxPortName.TabIndex = 18;
      this.comboBoxPortName.Visible = false;
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.removeToolStripMenuItem});
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.Size = new System.Drawing.Size(153, 70);
      // 
      // addToolStripMenuItem
      // 
      this.addToolStripMenuItem.Name = "addToolStripMenuItem";
      this.addToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.addToolStripMenuItem.Text = "&Add";
      // 
      // removeToolStripMenuItem
      // 
      this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
      this.removeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.removeToolStripMenuItem.Text = "&Delete";

      // 
      // comboBoxBaudRate
      // 
      this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxBaudRate.FormattingEnabled = true;
      this.comboBoxBaudRate.Items.AddRange(new object[] {
      "Client",
      "Server"});
      this.comboBoxBaudRate.Location = new System.Drawing.Point(38, 60);
      this.comboBoxBaudRate.Name = "comboBoxBaudRate";
      this.comboBoxBaudRate.Size = new System.Drawing.Size(121, 24);
      this.comboBoxBaudRate.TabIndex = 19;
      this.comboBoxBaudRate.Visible = false;
      // 
      // comboBoxDataBits
      // 
      this.comboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxDataBits.FormattingEnabled = true;
      this.comboBoxDataBits.Items.AddRange(new object[] {
      "Client",
      "Server"});
      this.comboBoxDataBits.Location = new System.Drawing.Point(50, 90);
      this.comboBoxDataBits.Name = "comboBoxDataBits";
      this.comboBoxDataBits.Size = new System.Drawing.Size(121, 24);
      this.comboBoxDataBits.TabIndex = 20;
      this.comboBoxDataBits.Visible = false;
      // 
      // comboBoxStopBits
      // 
      this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxStopBits.FormattingEnabled = true;
      this.comboBoxStopBits.Items.AddRange(new object[] {
      "Client",
      "Server"});
      this.comboBoxStopBits.Location = new System.Drawing.Point(86, 121);
      this.comboBoxStopBits.Name = "comboBoxStopBits";
      this.comboBoxStopBits.Size = new System.Drawing.Size(121, 24);
      this.comboBoxStopBits.TabIndex = 21;
      this.comboBoxStopBits.Visible = false;
      // 
      // comboBoxParity
      // 
      this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxParity.FormattingEnabled = true;
      this.comboBoxParity.Items.AddRange(new object[] {
      "Client",
      "Server"});
      this.comboBoxParity.Location = new System.Drawing.Point(100, 149);
      this.comboBoxParity.Name = "comboBoxParity";
      this.comboBoxParity.Size = new System.Drawing.Size(121, 24);
      this.comboBoxParity.TabIndex = 22;
      this.comboBoxParity.Visible = false;
      // 
      // comboBoxFlowControl
      // 
      this.comboBoxFlowControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxFlowControl.FormattingEnabled = true;
      this.comboBoxFlowControl.Items.AddRange(new object[] {
      "Client",
      "Server"});
      this.comboBoxFlowControl.Location = new System.Drawing.Point(112, 179);
      this.comboBoxFlowControl.Name = "comboBoxFlowControl";
      this.comboBoxFlowControl.Size = new System.Drawing.Size(121, 24);
      this.comboBoxFlowControl.TabIndex = 23;
      this.comboBoxFlowControl.Visible = false;
      // 
      // comboBoxEncoding
      // 
      this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxEncoding.FormattingEnabled = true;
      this.comboBoxEncoding.Items.AddRange(new object[] {
      "Client",
      "Server"});
      this.comboBoxEncoding.Location = new System.Drawing.Point(133, 209);
      this.comboBoxEncoding.Name = "comboBoxEncoding";
      this.comboBoxEncoding.Size = new System.Drawing.Size(121, 24);
      this.comboBoxEncoding.TabIndex = 24;
      this.comboBoxEncoding.Visible = false;    

      this.Controls.Add(comboBoxEncoding);
      this.Controls.Add(comboBoxFlowControl);
      this.Controls.Add(comboBoxParity);
      this.Controls.Add(comboBoxStopBits);
      this.Controls.Add(comboBoxDataBits);
      this.Controls.Add(comboBoxBaudRate);
      this.Controls.Add(comboBoxPortName);
      this.Controls.Add(cogListView1);
      this.Name = "CogIOShowSerialDevices";
      this.Size = new System.Drawing.Size(292, 266);
      this.Controls.SetChildIndex(cogListView1, 0);
      this.Controls.SetChildIndex(msgLabel, 0);
      this.Controls.SetChildIndex(comboBoxPortName, 0);
      this.Controls.SetChildIndex(comboBoxBaudRate, 0);
      this.Controls.SetChildIndex(comboBoxDataBits, 0);
      this.Controls.SetChildIndex(comboBoxStopBits, 0);
      this.Controls.SetChildIndex(comboBoxParity, 0);
      this.Controls.SetChildIndex(comboBoxFlowControl, 0);
      this.Controls.SetChildIndex(comboBoxEncoding, 0);


      this.contextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    protected string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(CogResourceKeys), key);
    }

    /// <summary>
    /// Port names are built from i + 1, so combo box index 0 shows "COM1", the same as the first
    /// Add submenu entry.
    /// </summary>
    void LocalizeGUI()
    {
      comboBoxPortName.Items.Clear();
      // Clears the designer's placeholder items first; the other combo boxes are cleared too,
      // so only the real values remain.
      for (int i = 0; i < MaxPorts; i++)
        comboBoxPortName.Items.Add(string.Format("COM{0}", i + 1));
      comboBoxParity.Items.Clear();
      comboBoxParity.Items.AddRange(new object[] { "None", "Even", "Odd", "Mark", "Space" });
      comboBoxBaudRate.Items.Clear();
      comboBoxBaudRate.Items.AddRange(new object[] { "300", "600", "1200", "1800", "2400", "3600", "4800", "7200", "9600", "14400", "19200", "28800", "38400", "57600" });
      comboBoxDataBits.Items.Clear();
      comboBoxDataBits.Items.AddRange(new object[] { "5", "6", "7", "8" });
      comboBoxEncoding.Items.Clear();
      comboBoxEncoding.Items.AddRange(new object[] { "UTF16", "UTF16BE", "UTF8", "ASCII", "RAW8BIT" });
      comboBoxFlowControl.Items.Clear();
      comboBoxFlowControl.Items.AddRange(new object[] { "None", "RequestToSend", "RequestToSendXOnXOff", "XOnXOff" });
      comboBoxStopBits.Items.Clear();
      comboBoxStopBits.Items.AddRange(new object[] { "1", "1.5", "2" });
      AddColumnHeaders();
    }

    /// <summary>
    /// Adds seven centered columns, each 100 pixels wide; their order sets the column index that
    /// ColumnSorter receives on a header click.
    /// </summary>
    void AddColumnHeaders()
    {
      cogListView1.Columns.Add(LocalizeString("RkCogIOShowTCPIPPortNumber"), 100, HorizontalAlignment.Center);
      cogListView1.Columns.Add(LocalizeString("RkBaudRate"), 100, HorizontalAlignment.Center);
      cogListView1.Columns.Add(LocalizeString("RkDataBits"), 100, HorizontalAlignment.Center);
      cogListView1.Columns.Add(LocalizeString("RkStopBits"), 100, HorizontalAlignment.Center);
      cogListView1.Columns.Add(LocalizeString("RkParity"), 100, HorizontalAlignment.Center);
      cogListView1.Columns.Add(LocalizeString("RkCogIOShowDiscreteBoardsEnabled"), 100, HorizontalAlignment.Center);
      cogListView1.Columns.Add(LocalizeString("RkCogIOShowDiscreteBoardsBoardDeviceStatusGUI"), 100, HorizontalAlignment.Center);
    }
    #endregion

    #region Public and Protected members

    /// <summary>
    /// Always returns the private menu, and the setter discards any assigned value, so callers
    /// cannot replace it.
    /// </summary>
    public override ContextMenuStrip ContextMenuStrip
    {
      get
      {
        return contextMenuStrip;
      }
      set
      {
      }
    }

    protected override void SubjectChanging()
    {
    }

    protected override void UpdateView()
    {
    }

    protected override void SubjectChanged()
    {
    }

    public override void LostControlFocus()
    {
    }

    public override void JobManagerChanging()
    {
    }

    public override void JobManagerChanged()
    {
    }

    #endregion

    #region Private member

    private void AddComPort(object sender, EventArgs e)
    {
    }

    void addToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    void removeToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Closes the context menu as soon as focus leaves the list.
    /// </summary>
    void cogListView1_Leave(object sender, EventArgs e)
    {
      this.LostControlFocus();
      contextMenuStrip.Visible = false;
    }

    void cogListView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // MouseDown clears this flag only for a click on an item or a right click below all
      // rows, so a second MouseUp from the same press returns here without reopening the menu.
      if (cogListView1.ActiveListViewItem.MouseUp == true)
        return;

      // The flag is set before the menu is shown, so a repeated MouseUp from the same press
      // returns early. With nothing selected, the row recorded by MouseDown is used; IndexOf gives
      // -1 if that row is no longer in the list, and then nothing is selected.
      if (e.Button == MouseButtons.Right)
      {
        Point coordinates;
        coordinates = cogListView1.PointToClient(Cursor.Position);
        cogListView1.ActiveListViewItem.MouseUp = true;
        if (cogListView1.SelectedItems.Count == 0)
        {
          if (cogListView1.ActiveListViewItem.ViewItem != null)
          {
            int idx = cogListView1.Items.IndexOf(cogListView1.ActiveListViewItem.ViewItem);
            if (idx >= 0)
              cogListView1.Items[idx].Selected = true;
          }
        }
        // A selected row offers only Delete; an empty selection offers only Add.
        if (cogListView1.SelectedItems.Count > 0)
        {
          removeToolStripMenuItem.Enabled = true;
          addToolStripMenuItem.Enabled = false;
        }
        else
        {
          addToolStripMenuItem.Enabled = true;
          removeToolStripMenuItem.Enabled = false;
        }
        // The menu is placed at the current cursor position, converted to list-view client
        // coordinates, rather than at e.X and e.Y.
        contextMenuStrip.Show(cogListView1, coordinates);
        if (cogListView1.ActiveListViewItem.ViewItem != null)
          cogListView1.Invalidate(cogListView1.ActiveListViewItem.ViewItem.Bounds);
      }
      else
      {
        // Other buttons only set the flag and repaint the recorded row; no menu is shown.
        this.cogListView1.ActiveListViewItem.MouseUp = true;
        if (cogListView1.ActiveListViewItem.ViewItem != null)
          cogListView1.Invalidate(cogListView1.ActiveListViewItem.ViewItem.Bounds);
        return;
      }
    }

    void cogListView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        // Any embedded editor is removed first, so it closes even when the control is disabled or
        // the view is not Details and the method returns early.
        cogListView1.RemoveEmbeddedControl();

        if (!this.Enabled)
          return;

        if (cogListView1.View != View.Details)
          return;

        // Cleared before the hit test, so a miss leaves no recorded row for MouseUp.
        cogListView1.ActiveListViewItem.ViewItem = null;
        cogListView1.FullRowSelect = true;

        int column, index;
        CogIOListViewItem hitListViewItem;
        if (cogListView1.HitTest(e.X, e.Y, out index, out column, out hitListViewItem))
        {
          // Returning here leaves the MouseUp flag as it was, so the matching MouseUp may return
          // early.
          if (index < 0)
            return;
          // A right click records the row but not the column.
          if (e.Button == MouseButtons.Right)
          {
            cogListView1.ActiveListViewItem.ViewItem = hitListViewItem;
            cogListView1.ActiveListViewItem.MouseUp = false;
            return;
          }
          cogListView1.ActiveListViewItem.MouseUp = false;
          cogListView1.ActiveListViewItem.Column = column;
          cogListView1.ActiveListViewItem.ViewItem = hitListViewItem;
        }
        else
        {
          if (e.Button == MouseButtons.Right)
          {
            // Probes at x = 1, so a click to the right of the last column on an existing row still
            // finds that row. The flag is cleared only when no row exists at that height, so the
            // menu opens with Add; beside a row, MouseUp returns early and shows no menu.
            ListViewItem viewItem = this.cogListView1.GetItemAt(1, e.Y);
            if (viewItem == null)
              cogListView1.ActiveListViewItem.MouseUp = false;
          }
          comboBoxPortName.SelectedIndex = -1;
        }
      }
      catch (Exception ex)
      {
        // Errors are shown in an OK message box and are not rethrown.
        CogQBMessages.CogShowOKMessage(ex.Message, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerTitleGUI"));
      }
    }

    private void cogListView1_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      cogListView1.RemoveEmbeddedControl();
      cogListView1.ClearSortIcons(2, this.BaseImageList.Handle);
      // The order flips on every header click, whichever column is clicked. For example, if column
      // 0 is sorted Ascending, clicking column 2 sorts column 2 Descending. Icon 0 marks ascending
      // and icon 1 marks descending.
      this.ColumnSorter.Order = (this.ColumnSorter.Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
      cogListView1.ShowSortIcon(e.Column, (this.ColumnSorter.Order == SortOrder.Ascending) ? 0 : 1, true, this.BaseImageList.Handle);
      this.ColumnSorter.SortColumn = e.Column;
      cogListView1.Sort();
    }

    #endregion
  }
}
