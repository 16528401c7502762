/*
 * Provides a settings page for one TCP/IP output device. It shows the device's read-only
 * connection fields and lets the user edit the encoding, delimiter, terminator and timeout. It
 * also edits the ordered list of stream elements (prefix, property path, format, suffix) that the
 * selected owning job keeps for this device. A new Subject builds a wrapper and selects the first
 * job in the owner combo. Setting SelectedOwner looks up that job's TCP/IP info by the device's
 * mode, host and port and assigns ElementList, which fills the list view. Later list edits reach
 * the view through the list's Changed event, marshalled to the UI thread. UpdateView recomputes
 * button states and a preview of the output string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  /// <summary>
  /// Subject, JobManager, VisualIndicator, IsOnlineOrRunning, ToolTipsEnabled and msgLabel are not
  /// declared here and are inherited. The protected overrides below are the hooks this page
  /// answers.
  /// </summary>
  public class CogIOConfigTCPIPDevice : CogIOBaseControl
  {
    /// <summary>
    /// Used with Invoke so that the add and remove handlers can re-enter themselves on the UI
    /// thread when the element list changes from another thread.
    /// </summary>
    private delegate void SafeAddRemove(CogIOStreamElement element);
    /// <summary>
    /// Same purpose as SafeAddRemove, for the insert and replace handlers, which also carry the
    /// element's index.
    /// </summary>
    private delegate void SafeInsertReplace(int atIndex, CogIOStreamElement element);
    /// <summary>
    /// Passed as the title argument every time this page adds or removes a real-time queue link on
    /// the owner job.
    /// </summary>
    private readonly string _titleString;
    /// <summary>
    /// Shown in the delimiter and terminator combos instead of an entry's display text when the
    /// device value is the empty string.
    /// </summary>
    private readonly string _noneSelectedString;
    /// <summary>
    /// Backing field for ElementList; assign it only through that property so the Changed
    /// subscription stays paired with the list being shown.
    /// </summary>
    private CogIOStreamElementList elementList = null;

    /// <summary>
    /// The floating field selector window, or null when none is open; _toolBrowser_FormClosed
    /// resets it to null.
    /// </summary>
    CogIOConfigTCPIPDeviceFieldSelector _toolBrowser = null;
    /// <summary>
    /// Rebuilt on every SubjectChanged; UpdateData reads the host, IP, port and mode display
    /// strings from it, and the combo handlers write settings through its Device.
    /// </summary>
    private CogIOTCPIPWraper wraper = null;

    /// <summary>
    /// Order matters: InitializeComponent must create the controls before LocalizeGUI measures and
    /// moves them. InitializeControls fills the combos, and InitializeListView adds the columns
    /// that AddSubItems relies on.
    /// </summary>
    public CogIOConfigTCPIPDevice()
    {
      InitializeComponent();
      _titleString = CogLocalizer.GetString(typeof(CogResourceKeys), "Rk_titleString");
      _noneSelectedString = CogLocalizer.GetString(typeof(CogResourceKeys), "RkUpdateOwnerComboBoxNone");
      LocalizeGUI();
      InitializeControls();
      InitializeListView();
    }

    private void LocalizeGUI()
    {
      lblEncoder.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatEncoder");
      lblTerminator.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatTerminator");
      lblDelimiter.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatDelimiter");
      lblTimeout.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatTimeout");
      lblAckMs.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatAckMs");
      lblDeviceType.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatDeviceType");
      lblHostName.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatHostName");
      lblIPAddress.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatIPAddress");
      lblPortNumber.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPortNumber");
      lblFomatting.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatFomatting");
      lblOutputString.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatOutputString");
      lblOwner.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatOwner");
      addToolStripMenuItem.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatAddToolStrip");
      insertToolStripMenuItem.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatInsertToolStrip");
      removeToolStripMenuItem.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatRemoveToolStrip");
      moveUpToolStripMenuItem.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatMoveUpToolStrip");
      moveDownToolStripMenuItem.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatMoveDownToolStrip");
      btnAdd.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatBtnAdd");
      btnDelete.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatBtnDelete");
      btnMoveUp.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatBtnMoveUp");
      btnMoveDown.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatBtnMoveDown");
      btnReset.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatBtnReset");
      chkFailedInspectionOnly.Text = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatFailedInspectionOnly");

      // The wider of the terminator and delimiter label text widths is used. If it exceeds the
      // delimiter label's maximum width, the inputs and the right hand labels are moved right by
      // the overflow plus 4 pixels, so long localized labels do not overlap them.
      int colonLeft = TextRenderer.MeasureText(lblTerminator.Text, lblTerminator.Font).Width;
      int delimiterWidth = TextRenderer.MeasureText(lblDelimiter.Text, lblDelimiter.Font).Width;
      colonLeft = colonLeft > delimiterWidth ? colonLeft : delimiterWidth;
      if (lblDelimiter.MaximumSize.Width < colonLeft)
      {
        // Worked example: if the wider label measures 200 px against the 180 px maximum, diff is
        // 200 - 180 + 4 = 24, and every listed control moves 24 px right; at 170 px nothing moves.
        int diff = colonLeft - lblDelimiter.MaximumSize.Width + 4;
        cboDelimiter.Left += diff;
        cboTerminator.Left += diff;
        cboEncoder.Left += diff;
        numTimeout.Left += diff;
        lblAckMs.Left += diff;
        lblDeviceType.Left += diff;
        lblHostName.Left += diff;
        lblIPAddress.Left += diff;
        lblPortNumber.Left += diff;
        txtDeviceType.Left += diff;
        txtHostName.Left += diff;
        txtIPAddress.Left += diff;
        txtPortNumber.Left += diff;
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Releases the designer container, which owns the context menu, tool tip and image lists
      // created with it.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    System.Windows.Forms.GroupBox groupBoxOwner;
    private System.Windows.Forms.TextBox txtDirectInput;
    private System.Windows.Forms.Label lblOwner;
    private System.Windows.Forms.Label lblFomatting;
    private System.Windows.Forms.Panel pnlOutputStringHolder;
    private System.Windows.Forms.Label lblOutputString;
    private System.Windows.Forms.TextBox txtOutputString;
    private System.Windows.Forms.ComboBox cboOwner;
    internal CogIOListView cogListViewProperties;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
    private System.Windows.Forms.ComboBox cboTerminator;
    private System.Windows.Forms.Label lblTerminator;
    private System.Windows.Forms.ComboBox cboDelimiter;
    private System.Windows.Forms.Label lblDelimiter;
    private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
    private System.Windows.Forms.ToolStrip toolStripFormatting;
    private System.Windows.Forms.ToolStripButton btnAdd;
    private System.Windows.Forms.ToolStripButton btnDelete;
    private System.Windows.Forms.ToolStripButton btnMoveUp;
    private System.Windows.Forms.ToolStripButton btnMoveDown;
    private System.Windows.Forms.NumericUpDown numTimeout;
    private System.Windows.Forms.Label lblTimeout;
    private System.Windows.Forms.Label lblAckMs;
    private System.Windows.Forms.Label lblHostName;
    private System.Windows.Forms.Label lblIPAddress;
    private System.Windows.Forms.Label lblPortNumber;
    private System.Windows.Forms.ComboBox cboEncoder;
    private System.Windows.Forms.Label lblEncoder;
    private System.Windows.Forms.MaskedTextBox txtIPAddress;
    private System.Windows.Forms.Panel pnlSettingsHolder;
    private System.Windows.Forms.MaskedTextBox txtPortNumber;
    private System.Windows.Forms.Panel pnlFormattingHolder;
    private System.Windows.Forms.MaskedTextBox txtHostName;
    private System.Windows.Forms.ImageList imageListItemState;
    private ImageList imageListSortingIcons;
    private ToolStripButton btnReset;
    private TextBox txtDeviceType;
    private Label lblDeviceType;
    private IContainer components;
    private CheckBox chkFailedInspectionOnly;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIOConfigTCPIPDevice));
      this.groupBoxOwner = new System.Windows.Forms.GroupBox();
      this.txtDirectInput = new System.Windows.Forms.TextBox();
      this.lblOwner = new System.Windows.Forms.Label();
      this.lblFomatting = new System.Windows.Forms.Label();
      this.pnlOutputStringHolder = new System.Windows.Forms.Panel();
      this.lblOutputString = new System.Windows.Forms.Label();
      this.txtOutputString = new System.Windows.Forms.TextBox();
      this.cboOwner = new System.Windows.Forms.ComboBox();
      this.cogListViewProperties = new CogIOListView();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripFormatting = new System.Windows.Forms.ToolStrip();
      this.btnAdd = new System.Windows.Forms.ToolStripButton();
      this.btnDelete = new System.Windows.Forms.ToolStripButton();
      this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
      this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
      this.btnReset = new System.Windows.Forms.ToolStripButton();
      this.imageListItemState = new System.Windows.Forms.ImageList(this.components);
      this.cboTerminator = new System.Windows.Forms.ComboBox();
      this.lblTerminator = new System.Windows.Forms.Label();
      this.cboDelimiter = new System.Windows.Forms.ComboBox();
      this.lblDelimiter = new System.Windows.Forms.Label();
      this.numTimeout = new System.Windows.Forms.NumericUpDown();
      this.lblTimeout = new System.Windows.Forms.Label();
      this.lblAckMs = new System.Windows.Forms.Label();
      this.lblHostName = new System.Windows.Forms.Label();
      this.lblIPAddress = new System.Windows.Forms.Label();
      this.lblPortNumber = new System.Windows.Forms.Label();
      this.cboEncoder = new System.Windows.Forms.ComboBox();
      this.lblEncoder = new System.Windows.Forms.Label();
      this.txtIPAddress = new System.Windows.Forms.MaskedTextBox();
      this.pnlSettingsHolder = new System.Windows.Forms.Panel();
      this.chkFailedInspectionOnly = new System.Windows.Forms.CheckBox();
      this.txtDeviceType = new System.Windows.Forms.TextBox();
      this.lblDeviceType = new System.Windows.Forms.Label();
      this.txtHostName = new System.Windows.Forms.MaskedTextBox();
      this.txtPortNumber = new System.Windows.Forms.MaskedTextBox();
      this.pnlFormattingHolder = new System.Windows.Forms.Panel();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.imageListSortingIcons = new System.Windows.Forms.ImageList(this.components);
      this.groupBoxOwner.SuspendLayout();
      this.pnlOutputStringHolder.SuspendLayout();
      this.contextMenuStrip.SuspendLayout();
      this.toolStripFormatting.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
      this.pnlSettingsHolder.SuspendLayout();
      this.pnlFormattingHolder.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxOwner
      // 
      this.groupBoxOwner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.groupBoxOwner.Controls.Add(this.txtDirectInput);
      this.groupBoxOwner.Controls.Add(this.lblOwner);
      this.groupBoxOwner.Controls.Add(this.lblFomatting);
      this.groupBoxOwner.Controls.Add(this.pnlOutputStringHolder);
      this.groupBoxOwner.Controls.Add(this.cboOwner);
      this.groupBoxOwner.Controls.Add(this.cogListViewProperties);
      this.groupBoxOwner.Controls.Add(this.toolStripFormatting);
      this.groupBoxOwner.Location = new System.Drawing.Point(5, 0);
      this.groupBoxOwner.Name = "groupBoxOwner";
      this.groupBoxOwner.Size = new System.Drawing.Size(654, 438);
      this.groupBoxOwner.TabIndex = 52;
      this.groupBoxOwner.TabStop = false;
      // 
      // txtDirectInput
      // 
      this.txtDirectInput.Location = new System.Drawing.Point(41, 75);
      this.txtDirectInput.Name = "txtDirectInput";
      this.txtDirectInput.Size = new System.Drawing.Size(112, 20);
      this.txtDirectInput.TabIndex = 73;
      this.txtDirectInput.TabStop = false;
      this.txtDirectInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.txtDirectInput.Visible = false;
      this.txtDirectInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDirectInput_KeyUp);
      // 
      // lblOwner
      // 
      this.lblOwner.Location = new System.Drawing.Point(118, 19);
      this.lblOwner.Name = "lblOwner";
      this.lblOwner.Size = new System.Drawing.Size(50, 23);
      this.lblOwner.TabIndex = 72;
      this.lblOwner.Text = "Owner:";
      this.lblOwner.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblFomatting
      // 
      this.lblFomatting.AutoSize = true;
      this.lblFomatting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFomatting.Location = new System.Drawing.Point(9, -3);
      this.lblFomatting.Name = "lblFomatting";
      this.lblFomatting.Size = new System.Drawing.Size(56, 13);
      this.lblFomatting.TabIndex = 46;
      this.lblFomatting.Text = "Formatting";
      this.lblFomatting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pnlOutputStringHolder
      // 
      this.pnlOutputStringHolder.Controls.Add(this.lblOutputString);
      this.pnlOutputStringHolder.Controls.Add(this.txtOutputString);
      this.pnlOutputStringHolder.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlOutputStringHolder.Location = new System.Drawing.Point(3, 360);
      this.pnlOutputStringHolder.Name = "pnlOutputStringHolder";
      this.pnlOutputStringHolder.Size = new System.Drawing.Size(648, 75);
      this.pnlOutputStringHolder.TabIndex = 51;
      // 
      // lblOutputString
      // 
      this.lblOutputString.AutoSize = true;
      this.lblOutputString.Location = new System.Drawing.Point(0, 2);
      this.lblOutputString.MaximumSize = new System.Drawing.Size(200, 14);
      this.lblOutputString.MinimumSize = new System.Drawing.Size(85, 14);
      this.lblOutputString.Name = "lblOutputString";
      this.lblOutputString.Size = new System.Drawing.Size(85, 14);
      this.lblOutputString.TabIndex = 37;
      this.lblOutputString.Text = "Output String:";
      this.lblOutputString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtOutputString
      // 
      this.txtOutputString.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.txtOutputString.Location = new System.Drawing.Point(0, 19);
      this.txtOutputString.Multiline = true;
      this.txtOutputString.Name = "txtOutputString";
      this.txtOutputString.ReadOnly = true;
      this.txtOutputString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtOutputString.Size = new System.Drawing.Size(648, 56);
      this.txtOutputString.TabIndex = 35;
      this.txtOutputString.Tag = "";
      // 
      // cboOwner
      // 
      this.cboOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboOwner.Location = new System.Drawing.Point(174, 21);
      this.cboOwner.Name = "cboOwner";
      this.cboOwner.Size = new System.Drawing.Size(194, 21);
      this.cboOwner.TabIndex = 1;
      this.cboOwner.SelectedIndexChanged += new System.EventHandler(this.cboOwner_SelectedIndexChanged);
      this.cboOwner.DropDown += new System.EventHandler(this.cboOwner_DropDown);
      // 
      // cogListViewProperties
      // 
      this.cogListViewProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.cogListViewProperties.ContextMenuStrip = this.contextMenuStrip;
      this.cogListViewProperties.FullRowSelect = true;
      this.cogListViewProperties.GridLines = true;
      this.cogListViewProperties.HideSelection = false;
      this.cogListViewProperties.Location = new System.Drawing.Point(3, 48);
      this.cogListViewProperties.Name = "cogListViewProperties";
      this.cogListViewProperties.Size = new System.Drawing.Size(648, 311);
      this.cogListViewProperties.TabIndex = 3;
      this.cogListViewProperties.UseCompatibleStateImageBehavior = false;
      this.cogListViewProperties.View = System.Windows.Forms.View.Details;
      this.cogListViewProperties.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cogListViewProperties_MouseUp);
      this.cogListViewProperties.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cogListViewProperties_MouseDown);
      this.cogListViewProperties.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cogListViewProperties_KeyUp);
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem});
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.Size = new System.Drawing.Size(131, 114);
      this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
      // 
      // addToolStripMenuItem
      // 
      this.addToolStripMenuItem.Name = "addToolStripMenuItem";
      this.addToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.addToolStripMenuItem.Text = "&Add";
      this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
      // 
      // insertToolStripMenuItem
      // 
      this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
      this.insertToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.insertToolStripMenuItem.Text = "&Insert";
      this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);
      // 
      // removeToolStripMenuItem
      // 
      this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
      this.removeToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.removeToolStripMenuItem.Text = "&Delete";
      this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
      // 
      // moveUpToolStripMenuItem
      // 
      this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
      this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.moveUpToolStripMenuItem.Text = "Move &Up";
      this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
      // 
      // moveDownToolStripMenuItem
      // 
      this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
      this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
      this.moveDownToolStripMenuItem.Text = "Move D&own";
      this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
      // 
      // toolStripFormatting
      // 
      this.toolStripFormatting.Dock = System.Windows.Forms.DockStyle.None;
      this.toolStripFormatting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnDelete,
            this.btnMoveUp,
            this.btnMoveDown,
            this.btnReset});
      this.toolStripFormatting.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
      this.toolStripFormatting.Location = new System.Drawing.Point(3, 20);
      this.toolStripFormatting.Name = "toolStripFormatting";
      this.toolStripFormatting.Size = new System.Drawing.Size(93, 23);
      this.toolStripFormatting.TabIndex = 2;
      this.toolStripFormatting.Text = "toolStrip1";
      // 
      // btnAdd
      // 
      this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
      this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(23, 20);
      this.btnAdd.Text = "Add";
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
      this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(23, 20);
      this.btnDelete.Text = "Remove";
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnMoveUp
      // 
      this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
      this.btnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnMoveUp.Name = "btnMoveUp";
      this.btnMoveUp.Size = new System.Drawing.Size(23, 20);
      this.btnMoveUp.Text = "Move Up";
      this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
      // 
      // btnMoveDown
      // 
      this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
      this.btnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnMoveDown.Name = "btnMoveDown";
      this.btnMoveDown.Size = new System.Drawing.Size(23, 20);
      this.btnMoveDown.Text = "Move Down";
      this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
      // 
      // btnReset
      // 
      this.btnReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
      this.btnReset.ImageTransparentColor = System.Drawing.Color.White;
      this.btnReset.Name = "btnReset";
      this.btnReset.Size = new System.Drawing.Size(23, 20);
      this.btnReset.Text = "Reset";
      this.btnReset.Visible = false;
      // 
      // imageListItemState
      // 
      this.imageListItemState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListItemState.ImageStream")));
      this.imageListItemState.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListItemState.Images.SetKeyName(0, "");
      // 
      // cboTerminator
      // 
      this.cboTerminator.Items.AddRange(new object[] {
            "None",
            "Carriage Return (CR)",
            "Line Feed (LF)",
            "Carriage Return and Line Feed (CRLF)"});
      this.cboTerminator.Location = new System.Drawing.Point(117, 25);
      this.cboTerminator.Name = "cboTerminator";
      this.cboTerminator.Size = new System.Drawing.Size(186, 21);
      this.cboTerminator.TabIndex = 5;
      this.cboTerminator.Text = "Type or select...";
      this.cboTerminator.Validated += new System.EventHandler(this.cboTerminator_Validated);
      // 
      // lblTerminator
      // 
      this.lblTerminator.AutoSize = true;
      this.lblTerminator.Location = new System.Drawing.Point(2, 24);
      this.lblTerminator.MaximumSize = new System.Drawing.Size(180, 20);
      this.lblTerminator.MinimumSize = new System.Drawing.Size(110, 20);
      this.lblTerminator.Name = "lblTerminator";
      this.lblTerminator.Size = new System.Drawing.Size(110, 20);
      this.lblTerminator.TabIndex = 56;
      this.lblTerminator.Text = "Output Terminator:";
      this.lblTerminator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cboDelimiter
      // 
      this.cboDelimiter.Items.AddRange(new object[] {
            "Comma",
            "Space",
            "Tab",
            "Semicolon",
            "Underscore"});
      this.cboDelimiter.Location = new System.Drawing.Point(117, 48);
      this.cboDelimiter.Name = "cboDelimiter";
      this.cboDelimiter.Size = new System.Drawing.Size(186, 21);
      this.cboDelimiter.TabIndex = 6;
      this.cboDelimiter.Text = "Type or select...";
      this.cboDelimiter.SelectedIndexChanged += new System.EventHandler(this.cboDelimiter_SelectedIndexChanged);
      this.cboDelimiter.Validated += new System.EventHandler(this.cboDelimiter_Validated);
      // 
      // lblDelimiter
      // 
      this.lblDelimiter.AutoSize = true;
      this.lblDelimiter.Location = new System.Drawing.Point(2, 47);
      this.lblDelimiter.MaximumSize = new System.Drawing.Size(180, 20);
      this.lblDelimiter.MinimumSize = new System.Drawing.Size(110, 20);
      this.lblDelimiter.Name = "lblDelimiter";
      this.lblDelimiter.Size = new System.Drawing.Size(110, 20);
      this.lblDelimiter.TabIndex = 54;
      this.lblDelimiter.Text = "Output Delimiter:";
      this.lblDelimiter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numTimeout
      // 
      this.numTimeout.Location = new System.Drawing.Point(117, 71);
      this.numTimeout.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
      this.numTimeout.Name = "numTimeout";
      this.numTimeout.Size = new System.Drawing.Size(69, 20);
      this.numTimeout.TabIndex = 4;
      this.numTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.numTimeout.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
      this.numTimeout.ValueChanged += new System.EventHandler(this.numTimeout_ValueChanged);
      // 
      // lblTimeout
      // 
      this.lblTimeout.AutoSize = true;
      this.lblTimeout.Location = new System.Drawing.Point(2, 67);
      this.lblTimeout.MaximumSize = new System.Drawing.Size(180, 20);
      this.lblTimeout.MinimumSize = new System.Drawing.Size(110, 20);
      this.lblTimeout.Name = "lblTimeout";
      this.lblTimeout.Size = new System.Drawing.Size(110, 20);
      this.lblTimeout.TabIndex = 35;
      this.lblTimeout.Text = "Timeout:";
      this.lblTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblAckMs
      // 
      this.lblAckMs.Location = new System.Drawing.Point(195, 73);
      this.lblAckMs.Name = "lblAckMs";
      this.lblAckMs.Size = new System.Drawing.Size(40, 18);
      this.lblAckMs.TabIndex = 38;
      this.lblAckMs.Text = "ms";
      // 
      // lblHostName
      // 
      this.lblHostName.Location = new System.Drawing.Point(305, 24);
      this.lblHostName.Name = "lblHostName";
      this.lblHostName.Size = new System.Drawing.Size(108, 20);
      this.lblHostName.TabIndex = 59;
      this.lblHostName.Text = "Server Name:";
      this.lblHostName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblIPAddress
      // 
      this.lblIPAddress.Location = new System.Drawing.Point(305, 47);
      this.lblIPAddress.Name = "lblIPAddress";
      this.lblIPAddress.Size = new System.Drawing.Size(108, 20);
      this.lblIPAddress.TabIndex = 61;
      this.lblIPAddress.Text = "IP Address:";
      this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblPortNumber
      // 
      this.lblPortNumber.Location = new System.Drawing.Point(305, 70);
      this.lblPortNumber.Name = "lblPortNumber";
      this.lblPortNumber.Size = new System.Drawing.Size(108, 20);
      this.lblPortNumber.TabIndex = 63;
      this.lblPortNumber.Text = "Port Number:";
      this.lblPortNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cboEncoder
      // 
      this.cboEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboEncoder.Location = new System.Drawing.Point(117, 2);
      this.cboEncoder.Name = "cboEncoder";
      this.cboEncoder.Size = new System.Drawing.Size(186, 21);
      this.cboEncoder.TabIndex = 7;
      this.cboEncoder.SelectedIndexChanged += new System.EventHandler(this.cboEncoder_SelectedIndexChanged);
      // 
      // lblEncoder
      // 
      this.lblEncoder.AutoSize = true;
      this.lblEncoder.Location = new System.Drawing.Point(2, 3);
      this.lblEncoder.MaximumSize = new System.Drawing.Size(180, 20);
      this.lblEncoder.MinimumSize = new System.Drawing.Size(110, 20);
      this.lblEncoder.Name = "lblEncoder";
      this.lblEncoder.Size = new System.Drawing.Size(110, 20);
      this.lblEncoder.TabIndex = 65;
      this.lblEncoder.Text = "Encoder:";
      this.lblEncoder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtIPAddress
      // 
      this.txtIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtIPAddress.Location = new System.Drawing.Point(415, 51);
      this.txtIPAddress.Name = "txtIPAddress";
      this.txtIPAddress.ReadOnly = true;
      this.txtIPAddress.Size = new System.Drawing.Size(244, 13);
      this.txtIPAddress.TabIndex = 2;
      // 
      // pnlSettingsHolder
      // 
      this.pnlSettingsHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlSettingsHolder.BackColor = System.Drawing.SystemColors.Control;
      this.pnlSettingsHolder.Controls.Add(this.chkFailedInspectionOnly);
      this.pnlSettingsHolder.Controls.Add(this.txtDeviceType);
      this.pnlSettingsHolder.Controls.Add(this.lblDeviceType);
      this.pnlSettingsHolder.Controls.Add(this.numTimeout);
      this.pnlSettingsHolder.Controls.Add(this.lblAckMs);
      this.pnlSettingsHolder.Controls.Add(this.txtHostName);
      this.pnlSettingsHolder.Controls.Add(this.lblTimeout);
      this.pnlSettingsHolder.Controls.Add(this.txtPortNumber);
      this.pnlSettingsHolder.Controls.Add(this.lblHostName);
      this.pnlSettingsHolder.Controls.Add(this.txtIPAddress);
      this.pnlSettingsHolder.Controls.Add(this.cboEncoder);
      this.pnlSettingsHolder.Controls.Add(this.lblIPAddress);
      this.pnlSettingsHolder.Controls.Add(this.lblEncoder);
      this.pnlSettingsHolder.Controls.Add(this.lblPortNumber);
      this.pnlSettingsHolder.Controls.Add(this.cboTerminator);
      this.pnlSettingsHolder.Controls.Add(this.lblDelimiter);
      this.pnlSettingsHolder.Controls.Add(this.lblTerminator);
      this.pnlSettingsHolder.Controls.Add(this.cboDelimiter);
      this.pnlSettingsHolder.Location = new System.Drawing.Point(1, 1);
      this.pnlSettingsHolder.Name = "pnlSettingsHolder";
      this.pnlSettingsHolder.Padding = new System.Windows.Forms.Padding(8);
      this.pnlSettingsHolder.Size = new System.Drawing.Size(666, 94);
      this.pnlSettingsHolder.TabIndex = 74;
      // 
      // chkFailedInspectionOnly
      // 
      this.chkFailedInspectionOnly.AutoSize = true;
      this.chkFailedInspectionOnly.Location = new System.Drawing.Point(117, 96);
      this.chkFailedInspectionOnly.Name = "chkFailedInspectionOnly";
      this.chkFailedInspectionOnly.Size = new System.Drawing.Size(179, 17);
      this.chkFailedInspectionOnly.TabIndex = 78;
      this.chkFailedInspectionOnly.Text = "Output for failed inspections only";
      this.chkFailedInspectionOnly.UseVisualStyleBackColor = true;
      this.chkFailedInspectionOnly.CheckedChanged += new System.EventHandler(this.chkFailedInspectionOnly_CheckedChanged);
      // 
      // txtDeviceType
      // 
      this.txtDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtDeviceType.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtDeviceType.Location = new System.Drawing.Point(415, 8);
      this.txtDeviceType.Name = "txtDeviceType";
      this.txtDeviceType.ReadOnly = true;
      this.txtDeviceType.Size = new System.Drawing.Size(244, 13);
      this.txtDeviceType.TabIndex = 67;
      // 
      // lblDeviceType
      // 
      this.lblDeviceType.Location = new System.Drawing.Point(305, 4);
      this.lblDeviceType.Name = "lblDeviceType";
      this.lblDeviceType.Size = new System.Drawing.Size(108, 20);
      this.lblDeviceType.TabIndex = 66;
      this.lblDeviceType.Text = "Device Type:";
      this.lblDeviceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtHostName
      // 
      this.txtHostName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtHostName.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtHostName.Location = new System.Drawing.Point(415, 28);
      this.txtHostName.Name = "txtHostName";
      this.txtHostName.ReadOnly = true;
      this.txtHostName.Size = new System.Drawing.Size(244, 13);
      this.txtHostName.TabIndex = 1;
      // 
      // txtPortNumber
      // 
      this.txtPortNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtPortNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtPortNumber.Location = new System.Drawing.Point(415, 74);
      this.txtPortNumber.Name = "txtPortNumber";
      this.txtPortNumber.ReadOnly = true;
      this.txtPortNumber.Size = new System.Drawing.Size(244, 13);
      this.txtPortNumber.TabIndex = 3;
      // 
      // pnlFormattingHolder
      // 
      this.pnlFormattingHolder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlFormattingHolder.BackColor = System.Drawing.SystemColors.Control;
      this.pnlFormattingHolder.Controls.Add(this.groupBoxOwner);
      this.pnlFormattingHolder.Location = new System.Drawing.Point(1, 95);
      this.pnlFormattingHolder.Name = "pnlFormattingHolder";
      this.pnlFormattingHolder.Padding = new System.Windows.Forms.Padding(8);
      this.pnlFormattingHolder.Size = new System.Drawing.Size(667, 437);
      this.pnlFormattingHolder.TabIndex = 75;
      // 
      // imageListSortingIcons
      // 
      this.imageListSortingIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSortingIcons.ImageStream")));
      this.imageListSortingIcons.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListSortingIcons.Images.SetKeyName(0, "");
      this.imageListSortingIcons.Images.SetKeyName(1, "");
      this.imageListSortingIcons.Images.SetKeyName(2, "");
      // 
      // CogIOConfigTCPIPDevice
      // 
      this.BackColor = System.Drawing.SystemColors.ControlDark;
      this.Controls.Add(this.pnlFormattingHolder);
      this.Controls.Add(this.pnlSettingsHolder);
      this.Name = "CogIOConfigTCPIPDevice";
      this.Size = new System.Drawing.Size(668, 533);
      this.Controls.SetChildIndex(this.msgLabel, 0);
      this.Controls.SetChildIndex(this.pnlSettingsHolder, 0);
      this.Controls.SetChildIndex(this.pnlFormattingHolder, 0);
      this.groupBoxOwner.ResumeLayout(false);
      this.groupBoxOwner.PerformLayout();
      this.pnlOutputStringHolder.ResumeLayout(false);
      this.pnlOutputStringHolder.PerformLayout();
      this.contextMenuStrip.ResumeLayout(false);
      this.toolStripFormatting.ResumeLayout(false);
      this.toolStripFormatting.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
      this.pnlSettingsHolder.ResumeLayout(false);
      this.pnlSettingsHolder.PerformLayout();
      this.pnlFormattingHolder.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Set up the page 
    /// <summary>
    /// The encoder entries are localized strings. cboEncoder_SelectedIndexChanged feeds the
    /// selected text to Enum.Parse, so a selection only takes effect when that text equals a
    /// CogIOEncodingConstants name.
    /// </summary>
    private void InitializeControls()
    {
      //Encodings Collection
      cboEncoder.Items.AddRange(new string[] { CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatASCII"),
                                               CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatRAW8BIT"),
                                               CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatUTF16"),
                                               CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatUTF16BE"),
                                               CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatUTF8")});
      // The designer's plain English items are dropped and replaced with Terminator objects; the
      // combo shows each object's ToString, its localized display text, which
      // cboTerminator_Validated maps back by display string.
      cboTerminator.Items.Clear();
      cboTerminator.Items.AddRange(Terminator.PrefefinedList.ToArray());
      // Same replacement for delimiters; the shared list may already hold custom entries created
      // by earlier lookups, and those appear here too.
      cboDelimiter.Items.Clear();
      cboDelimiter.Items.AddRange(Delimeter.PrefefinedList.ToArray());
      // Leaving the list view commits any inline prefix or suffix edit still open in
      // txtDirectInput.
      cogListViewProperties.Leave += new EventHandler(cogListViewProperties_Leave);
    }

    /// <summary>
    /// Forwards to LostControlFocus so that focus moving elsewhere writes the editor text into the
    /// element.
    /// </summary>
    void cogListViewProperties_Leave(object sender, EventArgs e)
    {
      LostControlFocus();
    }

	  
    #endregion

    #region CogListView related methods
    /// <summary>
    /// Column 0 is given zero width so that SubItems[1] to SubItems[5] line up with OrderField to
    /// SuffixField and with the literal column numbers used in the mouse and edit handlers.
    /// </summary>
    private void InitializeListView()
    {
      //Normal item image
      cogListViewProperties.StateImageList = imageListItemState;

      cogListViewProperties.Columns.Add("", "", 0, HorizontalAlignment.Center, -1);
      cogListViewProperties.Columns.Add("Order", CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatOrder"), 50, HorizontalAlignment.Center, -1);
      cogListViewProperties.Columns.Add("Prefix", CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatPrefix"), 75, HorizontalAlignment.Center, -1);
      cogListViewProperties.Columns.Add("Property", CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatField"), 250, HorizontalAlignment.Center, -1);
      cogListViewProperties.Columns.Add("Format", CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatFormat"), 100, HorizontalAlignment.Center, -1);
      cogListViewProperties.Columns.Add("Suffix", CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatSuffix"), 75, HorizontalAlignment.Center, -1);
      cogListViewProperties.Items.Clear();
      // The inline editor uses the list's font so that text typed over a cell matches the cell it
      // replaces.
      txtDirectInput.Font = cogListViewProperties.Font;
    }

    /// <summary>
    /// Inserts a view item for one element at the given index and returns it. Only the prefix and
    /// suffix sub items get txtDirectInput as their editor, so only those two cells edit inline.
    /// The property column shows the path filtered by FilterToolPropertyPath. The two
    /// property-change handlers attached here must be detached again in ReplaceItem,
    /// RemoveListViewItem or RemoveAll.
    /// </summary>
    private CogIOStreamElementListViewItem AddSubItems(int index, CogIOStreamElement element)
    {
      CogIOStreamElementListViewItem item = new CogIOStreamElementListViewItem();
      item.Element = element;
      cogListViewProperties.Items.Insert(index, item);
      item.SubItems.AddRange(new CogIOListViewSubItem[] {
          new CogIOListViewSubItem(item, element.Order.ToString(), null),
          new CogIOListViewSubItem(item, element.Prefix, txtDirectInput),
          new CogIOListViewSubItem(item, CogIOHelper.FilterToolPropertyPath(element.Property), null),
          new CogIOListViewSubItem(item, element.Format, null),
          new CogIOListViewSubItem(item, element.Suffix, txtDirectInput)});
      item.PrePropertyChanged += new CogChangedEventHandler(Element_PrePropertyChanged);
      item.PostPropertyChanged += new CogChangedEventHandler(Element_PostPropertyChanged);
      return item;
    }

    /// <summary>
    /// Called for list inserts; after adding, it clears the first previously selected row and
    /// selects the new one, so a single prior selection becomes a selection of the inserted row.
    /// </summary>
    private void InsertItem(int index, CogIOStreamElement element)
    {
      AddSubItems(index, element);
      if (cogListViewProperties.SelectedIndices.Count > 0)
      {
        cogListViewProperties.Items[cogListViewProperties.SelectedIndices[0]].Selected = false;
      }
      cogListViewProperties.Items[index].Selected = true;
    }

    /// <summary>
    /// Detaches the old item's handlers before removing it so the discarded item no longer calls
    /// into this page, then builds a fresh item for the new element at the same index.
    /// </summary>
    private void ReplaceItem(int index, CogIOStreamElement element)
    {
      CogIOStreamElementListViewItem item = cogListViewProperties.Items[index] as CogIOStreamElementListViewItem;
      item.PrePropertyChanged -= new CogChangedEventHandler(Element_PrePropertyChanged);
      item.PostPropertyChanged -= new CogChangedEventHandler(Element_PostPropertyChanged);
      cogListViewProperties.Items.RemoveAt(index);
      AddSubItems(index, element);
    }
    #endregion

    #region Update data and view
    //Called when the subject changes
    protected override void SubjectChanging()
    {
      // Stops listening to the old owner before the owner combo and SelectedOwner are cleared.
      // Setting SelectedIndex to -1 fires cboOwner_SelectedIndexChanged, which returns early
      // because SelectedItem is null.
      if (SelectedOwner != null)
      {
        UnhookAllJobEvents(SelectedOwner);
      }
      cboOwner.SelectedIndex = -1;
      this.SelectedOwner = null;
      // Empties the view and then refills the combo from the current JobManager; no owner is
      // selected again until SelectFirstItem runs.
      RemoveAll();
      FillInOwners();
    }

    //Called when the subject has changed itself
    protected override void SubjectChanged()
    {
      // The handler is removed from the previous wrapper before it is replaced, so an old device
      // can no longer reach this page.
      if (wraper != null)
      {
        wraper.Changed -= new CogChangedEventHandler(OnDeviceChanged);
      }
      if (Subject == null)
      {
        // With no subject, the field selector is closed because it edits properties for this
        // device's owner.
        wraper = null;
        if (_toolBrowser != null)
        {
          _toolBrowser.Close();
        }
      }
      else
      {
        // Create a wrapper that can be used to weakly bind our handler to the job head's changed event.
        this.wraper = CogIOTCPIPWraper.Create((CogIOTCPIP)Subject);
        if (this.wraper != null)
        {
          // Create a thread safe callback
          this.wraper.Changed += new CogChangedEventHandler(OnDeviceChanged);
          // Selects the first owner, which loads that owner's element list, and then loads the
          // device settings through UpdateData.
          SelectFirstItem();
        }
      }
    }

    /// <summary>
    /// Attaches or detaches MessageSent according to VisualIndicator; removal matches by target and
    /// method, so a new delegate removes the earlier one, but two calls with VisualIndicator true
    /// attach it twice.
    /// </summary>
    protected override void OnVisualIndicator()
    {
      CogIOTCPIP device = Subject as CogIOTCPIP;
      if (device == null)
      {
        return;
      }
      if (VisualIndicator)
      {
        device.MessageSent += new CogIOStreamMessageEventHandler(CogIOConfigTCPIPDevice_MessageSent);
      }
      else
      {
        device.MessageSent -= new CogIOStreamMessageEventHandler(CogIOConfigTCPIPDevice_MessageSent);
      }
    }

    /// <summary>
    /// MessageSent can arrive on another thread, so the call is reposted with BeginInvoke and
    /// returns at once. The decoded message stays in the output box until the next UpdateView
    /// replaces it with the preview.
    /// </summary>
    private void CogIOConfigTCPIPDevice_MessageSent(object sender, CogIOStreamMessageEventArgs eventArgs)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new CogIOStreamMessageEventHandler(CogIOConfigTCPIPDevice_MessageSent), new object[] { sender, eventArgs });
      }
      else
      {
        txtOutputString.Text = eventArgs.DecodedMessage;
      }
    }


    //Called when the owner has changes as is used to reset the static items of the access so that user
    //must reselect owner
    public override void JobManagerChanging()
    {
      // The job is found again by the name shown in the combo, and its events are detached.
      // Emptying the combo makes JobManagerChanged refill it from the new manager.
      string uniqueJobName = (string)cboOwner.SelectedItem;
      if (uniqueJobName != null)
      {
        UnhookAllJobEvents(this.JobManager.Job(uniqueJobName));
      }
      cboOwner.Items.Clear();
    }

    public override void JobManagerChanged()
    {
      // Refills only when the combo is empty, so after JobManagerChanging it is rebuilt from the
      // new manager.
      if (this.cboOwner.Items.Count == 0)
      {
        FillInOwners();
      }
      SelectFirstItem();
    }

    //this function will select a valid item to display in the control data
    private void SelectFirstItem()
    {
      // Requires a subject and at least one owner. Setting index 0 assigns SelectedOwner through
      // the combo handler, and UpdateData(false) then copies the device settings into the
      // controls.
      if ((Subject != null) && (cboOwner.Items.Count > 0))
      {
        cboOwner.SelectedIndex = 0; //triggers the OnSelectedIndexChanged Event               
        UpdateData(false);
      }
    }

    // User can always view but can change visibility of controls through here.
    protected override void UpdateView()
    {
      // Move buttons need exactly one selected row; with 3 rows and row 2 selected, Move Up is
      // enabled and Move Down is not, while row 0 gives the reverse.
      if (cogListViewProperties.SelectedIndices.Count == 1)
      {
        btnMoveUp.Enabled = cogListViewProperties.SelectedIndices[0] != 0;
        btnMoveDown.Enabled = cogListViewProperties.SelectedIndices[0] != cogListViewProperties.Items.Count - 1;
      }
      else
      {
        // At this point, current controller can only operate on one field at a time in the grid view.
        // So control buttons accordingly to reflect on what user can do on the selected item(s).
        btnMoveUp.Enabled = btnMoveDown.Enabled = false;
      }
      btnDelete.Enabled = cogListViewProperties.SelectedIndices.Count > 0;
      // The preview uses the bracketed design-time form of OutputString, not the runtime
      // formatter.
      txtOutputString.Text = OutputString(false);
    }

    /// <summary>
    /// Commits the cell recorded by SetActiveViewItem: column 2 writes the editor text to Prefix
    /// and column 5 to Suffix, then the embedded editor is removed. Add, remove, move and
    /// mouse-down call this first so that pending text lands on the row it was typed for.
    /// </summary>
    public override void LostControlFocus()
    {
      if ((cogListViewProperties == null) || (cogListViewProperties.ActiveListViewItem == null) || (cogListViewProperties.ActiveListViewItem.ViewItem == null))
        return;
      CogIOStreamElementListViewItem item = cogListViewProperties.ActiveListViewItem.ViewItem as CogIOStreamElementListViewItem;
      if (item == null)
      {
        return;
      }

      if (cogListViewProperties.ActiveListViewItem.Column == 2)
      {
        item.Prefix = txtDirectInput.Text;
      }
      else if (cogListViewProperties.ActiveListViewItem.Column == 5)
      {
        item.Suffix = txtDirectInput.Text;
      }

      cogListViewProperties.RemoveEmbeddedControl();
      UpdateView();

    }

    /// <summary>
    /// Both Enter and Escape commit the typed text; Escape does not restore the old value.
    /// </summary>
    private void txtDirectInput_KeyUp(object sender, KeyEventArgs e)
    {
      if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Escape))
      {
        LostControlFocus();
      }
    }

    #endregion

    #region Setting data control values

    /// <summary>
    /// Clears SelectedOwner if the removed job was the selected one and closes a selector that was
    /// editing that job. It then selects the first remaining owner, whose combo handler makes it
    /// the new SelectedOwner.
    /// </summary>
    protected override void OnJobRemoved(CogJob job)
    {
      if (SelectedOwner == job)
      {
        SelectedOwner = null;
      }
      cboOwner.Items.Remove(job.Name);
      if ((_toolBrowser != null) && (_toolBrowser.JobEdit == job))
      {
        _toolBrowser.Close();
      }
      if (cboOwner.Items.Count > 0)
      {
        cboOwner.SelectedIndex = 0;
      }
      UpdateView();
    }

    /// <summary>
    /// Only the selected owner is hooked; an open selector is also pointed at the new job so that
    /// its property tree follows the owner.
    /// </summary>
    private void HookAllJobEvents(CogJob job)
    {
      job.ResetComplete += new CogJob.CogJobResetCompleteEventHandler(CogJob_ResetComplete);
      job.Changed += new CogChangedEventHandler(CogJob_Changed);
      if (_toolBrowser != null)
      {
        _toolBrowser.Subject = job;
      }
    }

    /// <summary>
    /// Must mirror HookAllJobEvents exactly, since removal matches the same handler methods.
    /// </summary>
    private void UnhookAllJobEvents(CogJob job)
    {
      job.ResetComplete -= new CogJob.CogJobResetCompleteEventHandler(CogJob_ResetComplete);
      job.Changed -= new CogChangedEventHandler(CogJob_Changed);
    }

    /// <summary>
    /// After a job reset the selector is closed and the view emptied. RemoveAll also detaches from
    /// the element list's Changed event but leaves the elementList field set.
    /// </summary>
    private void CogJob_ResetComplete(object sender, CogJobActionEventArgs e)
    {
      if (_toolBrowser != null)
      {
        _toolBrowser.Close();
      }
      RemoveAll();
    }

    /// <summary>
    /// Acts only when StateFlags equals exactly 4, an equality test and not a bit test. The call is
    /// reposted to the UI thread with BeginInvoke. Because only the selected owner is hooked, the
    /// selected combo entry is the one replaced with the job's current name. SelectedIndexChanged
    /// is detached around the swap so that SelectedOwner is not reassigned. Any exception in this
    /// block is swallowed by the empty catch.
    /// </summary>
    private void CogJob_Changed(object sender, CogChangedEventArgs e)
    {
      if (e.StateFlags != 4)
        return;
      try
      {
        if (this.InvokeRequired)
        {          
          this.BeginInvoke(new CogChangedEventHandler(CogJob_Changed), new object[] { sender, e });
        }
        else
        {
          if (SelectedOwner == null) return;
          if (_toolBrowser != null)
            _toolBrowser.ChangeJobName(SelectedOwner.Name);
          CogJob job = sender as CogJob;
          int selIndex = cboOwner.SelectedIndex;
          cboOwner.SelectedIndexChanged -= cboOwner_SelectedIndexChanged;
          cboOwner.Items.RemoveAt(selIndex);
          cboOwner.Items.Insert(selIndex, job.Name);
          cboOwner.SelectedIndex = selIndex;
          cboOwner.SelectedIndexChanged += cboOwner_SelectedIndexChanged;        
        }
      }
      catch
      {}
    }

    /// <summary>
    /// Added jobs are picked up when the owner combo is next opened, because cboOwner_DropDown
    /// calls FillInOwners.
    /// </summary>
    protected override void OnJobAdded(CogJob job)
    {
    }

    /// <summary>
    /// The selector window is disabled whenever the system is online or running, matching the
    /// disabled menu entries in contextMenuStrip_Opening.
    /// </summary>
    protected override void OnlineOrRunningChanged()
    {
      base.OnlineOrRunningChanged();
      if (_toolBrowser != null)
      {
        _toolBrowser.Enabled = !IsOnlineOrRunning;
      }
    }

    private void OnDeviceChanged(object sender, CogChangedEventArgs e)
    {
    }

    /// <summary>
    /// Null whenever Subject is not a CogIOTCPIP; the handlers that use it check for null first.
    /// </summary>
    private CogIOTCPIP Device
    {
      get
      {
        return Subject as CogIOTCPIP;
      }
    }
    #endregion

    #region Widget Events

    /// <summary>
    /// This function will fill the owner combo box with all available owners
    /// </summary>
    private void FillInOwners()
    {
      // Adds only names not already in the combo, so repeated calls do not create duplicates.
      // Stale names are removed only by OnJobRemoved.
      if (JobManager == null)
        return;

      for (int i = 0; i < JobManager.JobCount; i++)
      {
        if (!cboOwner.Items.Contains(JobManager.Job(i).Name))
        {
          cboOwner.Items.Add(JobManager.Job(i).Name);
        }
      }
    }

    private void chkFailedInspectionOnly_CheckedChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The job is looked up by its name in the combo; reselecting the same job leaves SelectedOwner
    /// unchanged, because the setter compares references.
    /// </summary>
    private void cboOwner_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cboOwner.SelectedItem == null)
      {
        return;
      }

      if ((JobManager != null) && (JobManager.JobCount > 0))
      {
        SelectedOwner = JobManager.Job(cboOwner.SelectedItem.ToString());
      }

    }

    private void cboOwner_DropDown(object sender, EventArgs e)
    {
      FillInOwners();
    }

    /// <summary>
    /// Delete removes the element from the list only. The view row disappears through the list's
    /// Changed event, whose OnRemoving path also drops the queue link when nothing else uses the
    /// property.
    /// </summary>
    private void cogListViewProperties_KeyUp(object sender, KeyEventArgs e)
    {
      if ((e.KeyCode == Keys.Delete) && (SelectedElement != null) && (ElementList != null) && (SelectedElement != null))
      {
        ElementList.Remove(SelectedElement);
      }
    }

    /// <summary>
    /// Records which row and column LostControlFocus should commit the editor text to.
    /// </summary>
    private void SetActiveViewItem(bool mouseUp, int col, CogIOListViewItem item)
    {
      cogListViewProperties.ActiveListViewItem.MouseUp = mouseUp;
      cogListViewProperties.ActiveListViewItem.Column = col;
      cogListViewProperties.ActiveListViewItem.ViewItem = item;
    }

    /// <summary>
    /// Copies the current prefix (sub item 2) into the editor and marks column 2 as active.
    /// </summary>
    private void HandlePreFix(CogIOListViewItem item)
    {
      txtDirectInput.Text = item.SubItems[2].Text;
      SetActiveViewItem(false, 2, item);
    }

    /// <summary>
    /// Same as HandlePreFix for the suffix in sub item 5.
    /// </summary>
    private void HandleSuffix(CogIOListViewItem item)
    {
      txtDirectInput.Text = item.SubItems[5].Text;
      SetActiveViewItem(false, 5, item);
    }

    /// <summary>
    /// Syncs an open selector with the selected row. The format is pushed only if the selector
    /// accepted the path, which is checked by reading SelectedPath back and comparing.
    /// </summary>
    private void cogListViewProperties_MouseUp(object sender, MouseEventArgs e)
    {
      if (_toolBrowser != null)
      {
        CogIOStreamElementListViewItem item = CurrentItem;
        if (item != null)
        {
          _toolBrowser.SelectedPath = item.Element.Property;
          if (_toolBrowser.SelectedPath == item.Element.Property)
          {
            _toolBrowser.SelectedFormatString = item.Format;
          }
        }
      }
      UpdateView();
    }

    /// <summary>
    /// Closes any open inline edit first. A right click stops here so that the context menu can use
    /// the current selection. On a row, column 2 or 5 starts an inline edit, column 3 or 4 opens
    /// the selector if it is not open, and columns 0 and 1 do nothing. Off any row, the column
    /// under the cursor is found, and column 3 or 4 also opens the selector.
    /// </summary>
    private void cogListViewProperties_MouseDown(object sender, MouseEventArgs e)
    {
      this.msgLabel.Visible = false;
      if (!this.Enabled)
      {
        //allow view on no editing is allowed
        return;
      }

      LostControlFocus();
      if (e.Button == MouseButtons.Right)
      {
        //allow right clicking on context menu
        return;
      }
      ListViewItem item;
      int col;
      int index;
      if (cogListViewProperties.HitTest(e.X, e.Y, out index, out col, out item))
      {
        CogIOStreamElementListViewItem sitem = item as CogIOStreamElementListViewItem;
        if (col > 1)
        {
          if (col == 2)
          {
            HandlePreFix(sitem);
          }
          else if (col == 5)
          {
            HandleSuffix(sitem);
          }
          else
          {
            if (_toolBrowser == null)
            {
              ShowPropertySelectingToolBox();
            }
          }
        }
      }
      else
      {
        //Get the column and check to see if the value is not public 
        //then nothign is to be done
        int column = this.cogListViewProperties.GetColumnHit(e.X);
        if (column == 0)
        {
          return;
        }

        if ((column == 3) || (column == 4)) // or format
        {
          if (_toolBrowser == null)
          {
            ShowPropertySelectingToolBox();
          }
        }
      }

    }

    /// <summary>
    /// Maps the combo text back by display string. Text that matches no entry becomes a new entry
    /// whose value equals the text, so typing "|" makes "|" the delimiter. Only a non-null wrapper
    /// with a device receives the value.
    /// </summary>
    private void cboDelimiter_Validated(object sender, EventArgs e)
    {
      if ((wraper != null) && (wraper.Device != null))
      {
        wraper.Device.OutputMessageDelimiter = Delimeter.GetByValue(this.cboDelimiter.Text, true).Value;
      }
      UpdateView();
    }

    /// <summary>
    /// A picked entry is applied immediately instead of waiting for the combo to validate.
    /// </summary>
    private void cboDelimiter_SelectedIndexChanged(object sender, EventArgs e)
    {
      cboDelimiter_Validated(sender, e);
    }

    /// <summary>
    /// Terminators are applied only on validation, using the same display-string lookup; unmatched
    /// typed text is stored verbatim as a new terminator.
    /// </summary>
    private void cboTerminator_Validated(object sender, EventArgs e)
    {
      if ((wraper != null) && (wraper.Device != null))
      {
        wraper.Device.OutputMessageTerminator = Terminator.GetByValue(this.cboTerminator.Text, true).Value;
      }
      UpdateView();
    }

	/// <summary>
    /// Event handler for encoding combo box selection change
    /// </summary>
    private void cboEncoder_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The localized item text is parsed as an enum name; when it matches no name, Enum.Parse
      // throws and the catch leaves the device encoding unchanged.
      if ((wraper != null) && (wraper.Device != null))
      {
        try
        {
          wraper.Device.Encoding = (CogIOEncodingConstants)Enum.Parse(typeof(CogIOEncodingConstants), cboEncoder.SelectedItem.ToString());
        }
        catch (Exception)
        {
          // do nothing;
        }
      }
    }

    /// <summary>
    /// The designer limits the control to 0 to 999999, so the value always fits in an int; with no
    /// TCP/IP subject nothing is written.
    /// </summary>
    private void numTimeout_ValueChanged(object sender, EventArgs e)
    {
      if (Device == null) return;
      Device.Timeout = Convert.ToInt32(numTimeout.Value);
    }

    /// <summary>
    /// Enabling sets texts on the inputs and their labels; disabling blanks the listed controls
    /// with empty strings.
    /// </summary>
    protected override void OnToolTipsEnableChanged()
    {
      if (ToolTipsEnabled)
      {
        toolTip.SetToolTip(numTimeout, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatTimeoutToolTip"));
        toolTip.SetToolTip(lblTimeout, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatTimeoutToolTip"));
        toolTip.SetToolTip(lblAckMs, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatTimeoutToolTip"));
        toolTip.SetToolTip(cboEncoder, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatEncoderToolTip"));
        toolTip.SetToolTip(lblEncoder, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatEncoderToolTip"));
        toolTip.SetToolTip(cboDelimiter, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatDelimiterToolTip"));
        toolTip.SetToolTip(lblDelimiter, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatDelimiterToolTip"));
        toolTip.SetToolTip(cboTerminator, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatTerminatorToolTip"));
        toolTip.SetToolTip(lblTerminator, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatTerminatorToolTip"));
        toolTip.SetToolTip(cboOwner, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatOwnerToolTip"));
        toolTip.SetToolTip(lblOwner, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatOwnerToolTip"));
        toolTip.SetToolTip(cogListViewProperties, CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOFormatSelectToolsProperty"));
      }
      else
      {
        toolTip.SetToolTip(txtHostName, "");
        toolTip.SetToolTip(txtIPAddress, "");
        toolTip.SetToolTip(txtPortNumber, "");
        toolTip.SetToolTip(numTimeout, "");
        toolTip.SetToolTip(cboEncoder, "");
        toolTip.SetToolTip(cboDelimiter, "");
        toolTip.SetToolTip(cboTerminator, "");
        toolTip.SetToolTip(cboOwner, "");
        toolTip.SetToolTip(cogListViewProperties, "");
      }
    }




    /// <summary>
    /// Returns the delimeter based on display format or based on the value of the delimeter.
    /// </summary>    
    private class Delimeter
    {
      /// <summary>
      /// Static, so it is shared by every instance of this page; it starts with the six predefined
      /// entries and grows whenever GetByValue meets an unknown string.
      /// </summary>
      public static List<Delimeter> PrefefinedList = new List<Delimeter>();     

      protected string displayString = "";
      protected string value = "";
      /// <summary>
      /// Runs once, on the type's first use, so the display texts use the localization in effect at
      /// that moment.
      /// </summary>
      static Delimeter()
      {
        PrefefinedList.AddRange(new Delimeter[] {
        
        new Delimeter(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatNone"), ""),
        new Delimeter(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatComma"), ","),
        new Delimeter(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatSpace"), " "),
        new Delimeter(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatTab"), "\t"),
        new Delimeter(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatSemicolon"), ";"),
        new Delimeter(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatUnderscore"), "_")});
      }

      protected Delimeter(string aDisplayString, string aValue)
      {
        displayString = aDisplayString;
        value = aValue;
      }

      public static Delimeter GetByValue(string aValue)
      {
        return GetByValue(aValue, false);
      }

      /// <summary>
      /// Linear search, where the first match wins; byDisplayString chooses whether aValue is
      /// compared with the localized text or the raw delimiter. GetByValue(",") returns the comma
      /// entry, while GetByValue(",", true) matches only an entry whose display text is ",".
      /// </summary>
      public static Delimeter GetByValue(string aValue, bool byDisplayString)
      {
        Delimeter d = null;
        //Try to see if the string value part of the predefined ones 
        foreach (Delimeter ele in PrefefinedList)
        {
          if (aValue.Equals(byDisplayString ? ele.displayString : ele.value))
          {
            d = ele;
            break;
          }
        }

        //Attempt to create a new 
        if (d == null)
        {
          // An unknown string becomes an entry with identical display text and value, appended to
          // the shared list so that later lookups reuse it.
          d = new Delimeter(aValue, aValue);
          PrefefinedList.Add(d);
        }
        return d;

      }

      /// <summary>
      /// Combos and the preview string show this text, not the raw value.
      /// </summary>
      public override string ToString()
      {
        return displayString;
      }

      public string Value
      {
        get
        {
          return value;
        }
      }
    }

    /// <summary>
    /// Returns the terminator based on display format or based on the value of the terminator.
    /// </summary>    
    private class Terminator
    {
      /// <summary>
      /// Same scheme as Delimeter: a shared list of four predefined terminators that grows with
      /// every unknown lookup.
      /// </summary>
      public static List<Terminator> PrefefinedList = new List<Terminator>();

      protected string displayString = "";
      protected string value = "";
      static Terminator()
      {
        PrefefinedList.AddRange(new Terminator[] {
        
        new Terminator(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatNone"), ""),
        new Terminator(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatCarriageReturn"), "\r"),
        new Terminator(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatNewLine"), "\n"),
        new Terminator(CogLocalizer.GetString(typeof(CogResourceKeys),"RkCogIOFormatCarriageReturnNewLine"), "\r\n")});
      }

      protected Terminator(string aDisplayString, string aValue)
      {
        displayString = aDisplayString;
        value = aValue;
      }

      public static Terminator GetByValue(string aValue)
      {
        return GetByValue(aValue, false);
      }

      /// <summary>
      /// Linear search like Delimeter.GetByValue; GetByValue("\r\n") returns the
      /// carriage-return-and-line-feed entry.
      /// </summary>
      public static Terminator GetByValue(string aValue, bool byDisplayString)
      {
        Terminator d = null;
        //Try to see if the string value part of the predefined ones 
        foreach (Terminator ele in PrefefinedList)
        {
          if (aValue.Equals(byDisplayString ? ele.displayString : ele.value))
          {
            d = ele;
            break;
          }
        }

        //Attempt to create a new 
        if (d == null)
        {
          // Unknown text becomes a self-describing entry that is reused later.
          d = new Terminator(aValue, aValue);
          PrefefinedList.Add(d);
        }
        return d;

      }

      public override string ToString()
      {
        return displayString;
      }

      public string Value
      {
        get
        {
          return value;
        }
      }
    }

    /// <summary>
    /// Indices of the list view sub items built in AddSubItems; several handlers use the literal
    /// numbers 2, 3, 4 and 5 for the same columns.
    /// </summary>
    private const int OrderField = 1;
    private const int PrefixField = 2;
    private const int PropertyField = 3;
    private const int FormatField = 4;
    private const int SuffixField = 5;

    private CogJob _selectedOwner;

    /// <summary>
    /// The object casts force a reference comparison. The order is: detach the old job, store the
    /// new one, reload its element list, then attach the new job. A null value clears the owner
    /// without hooking anything.
    /// </summary>
    public CogJob SelectedOwner
    {
      get
      {
        return _selectedOwner;
      }
      set
      {
        if ((object)SelectedOwner != (object)value)
        {
          if (SelectedOwner != null)
          {
            UnhookAllJobEvents(SelectedOwner);
          }
          _selectedOwner = value;
          OnSelectedOwnerChanged();
          if (value != null)
          {
            HookAllJobEvents(value);
          }
        }
      }
    }

    /// <summary>
    /// The first selected row, or null when nothing is selected; the as-cast also gives null for
    /// any other row type.
    /// </summary>
    private CogIOStreamElementListViewItem CurrentItem
    {
      get
      {
        if (cogListViewProperties.SelectedItems.Count > 0)
        {
          return cogListViewProperties.SelectedItems[0] as CogIOStreamElementListViewItem;
        }
        else
        {
          return null;
        }
      }        
    }

    /// <summary>
    /// The element behind the first selected row, or null.
    /// </summary>
    public CogIOStreamElement SelectedElement
    {
      get
      {
        CogIOStreamElementListViewItem item = CurrentItem;
        if (item != null)
        {
          return item.Element;
        }
        return null;
      }
    }

    /// <summary>
    /// The element list is keyed by the device's mode, host and port. With no device this returns
    /// without touching ElementList. With no owner, no info list or no matching info, ElementList
    /// becomes null, which empties the view.
    /// </summary>
    private void OnSelectedOwnerChanged()
    {
      if (Device == null)
      {
        return;
      }

      CogIOTCPIPInfo info = null;

      if (this.SelectedOwner != null && this.SelectedOwner.IOInfoList != null)
      {
        info = this.SelectedOwner.IOInfoList.TCPIPInfoList.GetTCPIPInfo(Device.Mode, Device.Host, Device.PortNumber);
      }
      ElementList = (info != null) ? info.ElementList : null;
    }

    /// <summary>
    /// Assigning the same list does nothing. Otherwise the old list is detached and the view
    /// emptied, the new list's Changed event is attached, and each element is added in list order.
    /// AddItem skips elements already shown.
    /// </summary>
    public CogIOStreamElementList ElementList
    {
      get
      {
        return elementList;
      }
      set
      {
        if (elementList != value)
        {
          if (elementList != null)
          {
            RemoveAll();
          }
          elementList = value;
          if (elementList != null)
          {
            elementList.Changed += new CogChangedEventHandler(ElementList_Changed);
          }
          if (value != null)
          {
            foreach (CogIOStreamElement element in elementList)
            {
              AddItem(element);
            }
          }
          UpdateView();
        }
      }
    }

    /// <summary>
    /// This gets called when the ElementList changed.
    /// </summary>
    private void ElementList_Changed(object sender, CogChangedEventArgs e)
    {
      // Flags are tested in a fixed order and only the first bit set is handled. StateFlags 5
      // (bits 1 and 4) runs OnAdding only, and a value with none of bits 1, 4, 8, 16 or 64 is
      // ignored.
      CogIOStreamElementListChangedEventArgs se = e as CogIOStreamElementListChangedEventArgs;
      if ((se.StateFlags & 1) != 0)
      {
        OnAdding(se.Element);
        return;
      }
      if ((se.StateFlags & 4) != 0)
      {
        OnRemoving(se.Element);
        return;
      }
      if ((se.StateFlags & 8) != 0)
      {
        OnInserting(se.Index, se.Element);
        return;
      }
      if ((se.StateFlags & 16) != 0)
      {
        OnReplacing(se.Index, se.Element);
        return;
      }
      if ((se.StateFlags & 64) != 0)
      {
        OnClearing();
      }
    }

    /// <summary>
    /// This is called during add
    /// </summary>
    public void OnAdding(CogIOStreamElement element)
    {
      // Invoke blocks until the UI thread has added the row, so the view is up to date when the
      // list operation returns; OnClearing uses BeginInvoke instead and does not wait.
      if (this.InvokeRequired)
      {
        this.Invoke(new SafeAddRemove(OnAdding), new object[] { element });
      }
      else
      {
        AddItem(element);
      }
    }

    /// <summary>
    /// This is called during remove event
    /// </summary>
    public void OnRemoving(CogIOStreamElement element)
    {
      // Runs RemoveItem on the UI thread, synchronously, like OnAdding.
      if (this.InvokeRequired)
      {
        this.Invoke(new SafeAddRemove(OnRemoving), new object[] { element });
      }
      else
      {
        RemoveItem(element);
      }
    }

    /// <summary>
    /// This is called during insert
    /// </summary>
    public void OnInserting(int index, CogIOStreamElement element)
    {
      // Inserts the view row at the list's index, so the rows stay in the same order as the list.
      if (this.InvokeRequired)
      {
        this.Invoke(new SafeInsertReplace(OnInserting), new object[] { index, element });
      }
      else
      {
        InsertItem(index, element);
      }
    }

    /// <summary>
    /// This is called during replace event
    /// </summary>
    public void OnReplacing(int index, CogIOStreamElement element)
    {
      // Swaps in a fresh row for the replaced element at the same index.
      if (this.InvokeRequired)
      {
        this.Invoke(new SafeInsertReplace(OnReplacing), new object[] { index, element });
      }
      else
      {
        ReplaceItem(index, element);
      }
    }

    /// <summary>
    /// This is called on clear and remove all the items from the list.
    /// </summary>
    public void OnClearing()
    {
      // Posted asynchronously; rows may still be visible briefly after the list has been cleared.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(OnClearing));
      }
      else
      {
        RemoveAll();
      }
    }

    /// <summary>
    /// Update settings.If saving is true then all the control values
    /// is saved into the device object.
    /// </summary>
    private void UpdateData(bool isSaving)
    {
      if (!isSaving)
      {     
        // Copies the wrapper's display strings and the device settings into the controls. Setting
        // numTimeout.Value raises ValueChanged, which writes the same timeout back to the device,
        // and a timeout outside 0 to 999999 makes this assignment throw. An empty delimiter or
        // terminator shows _noneSelectedString instead of the None entry's text.
        txtDeviceType.Text = this.wraper.Mode;
        txtHostName.Text = this.wraper.HostName;
        txtIPAddress.Text = this.wraper.IPAddress;
        txtPortNumber.Text = this.wraper.PortNumber;
        numTimeout.Value = (decimal)this.wraper.Device.Timeout;
        cboEncoder.Text = this.wraper.Device.Encoding.ToString();
        cboDelimiter.Text = this.wraper.Device.OutputMessageDelimiter.Equals("") ? this._noneSelectedString : Delimeter.GetByValue(this.wraper.Device.OutputMessageDelimiter).ToString();
        cboTerminator.Text = this.wraper.Device.OutputMessageTerminator.Equals("") ? this._noneSelectedString : Terminator.GetByValue(this.wraper.Device.OutputMessageTerminator).ToString();
      }
      UpdateView();
    }

    /// <summary>
    /// Refreshes the view on the UI thread, posting it with BeginInvoke when called from another
    /// thread.
    /// </summary>
    private void UpdateControls(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new MethodInvoker(UpdateView));
      }
      else
      {
        UpdateView();
      }
    }

    private void btnAdd_Click(object sender, System.EventArgs e)
    {
      OnAdd();
    }

    private void btnDelete_Click(object sender, System.EventArgs e)
    {
      OnRemove();
    }

    private void btnMoveUp_Click(object sender, System.EventArgs e)
    {
      OnMoveUp();
    }

    private void btnMoveDown_Click(object sender, System.EventArgs e)
    {
      OnMoveDown();
    }

    /// <summary>
    /// Each entry is disabled while online or running. Add needs an owner, Remove needs at least
    /// one selected row, and Insert, Move Up and Move Down need exactly one. With 4 rows and row 3
    /// selected, Move Down is disabled because 3 equals Count - 1.
    /// </summary>
    private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      //Enabled state for Add menu
      addToolStripMenuItem.Enabled = (!IsOnlineOrRunning && _selectedOwner != null);

      removeToolStripMenuItem.Enabled = !IsOnlineOrRunning && SelectedElement != null && cogListViewProperties.SelectedIndices.Count > 0;
      insertToolStripMenuItem.Enabled = !IsOnlineOrRunning && SelectedElement != null && cogListViewProperties.SelectedIndices.Count == 1;
      moveUpToolStripMenuItem.Enabled = !IsOnlineOrRunning && SelectedElement != null && cogListViewProperties.SelectedIndices.Count == 1 && cogListViewProperties.SelectedIndices[0] != 0;
      moveDownToolStripMenuItem.Enabled = !IsOnlineOrRunning && SelectedElement != null && cogListViewProperties.SelectedIndices.Count == 1 && cogListViewProperties.SelectedIndices[0] != cogListViewProperties.Items.Count - 1;
    }

    private void addToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      OnAdd();
    }

    private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      OnRemove();
    }

    private void insertToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      OnInsert();
    }

    private void moveUpToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      OnMoveUp();
    }

    private void moveDownToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      OnMoveDown();
    }
    /// <summary>
    /// Creates the owner's info entry for this device's mode, host and port only if none exists,
    /// then binds ElementList to its empty list. If an entry already exists, ElementList is left
    /// unchanged.
    /// </summary>
    private void AddTCPIPInfoList()
    {
      if (Device == null)
      {
        return;
      }
      if (this._selectedOwner != null && this._selectedOwner.IOInfoList != null)
      {
        CogIOTCPIPInfo info = this._selectedOwner.IOInfoList.TCPIPInfoList.GetTCPIPInfo(Device.Mode, Device.Host, Device.PortNumber);
        if (info == null)
        {
          info = new CogIOTCPIPInfo(Device.Mode, Device.Host, Device.PortNumber);
          _selectedOwner.IOInfoList.TCPIPInfoList.Add(info);
          ElementList = info.ElementList;
        }
      }
    }

    /// <summary>
    /// The first add for a device creates its info entry on demand. The new empty element reaches
    /// the view through the list's Changed event, which calls OnAdding and AddItem.
    /// </summary>
    private void OnAdd()
    {
      LostControlFocus();
      if (ElementList == null)
      {
        AddTCPIPInfoList();
      }
      if (ElementList == null)
      {
        return;
      }
      ElementList.Add(new CogIOStreamElement());
      UpdateView();
    }

    private void OnRemove()
    {
      LostControlFocus();
      if (cogListViewProperties.SelectedItems.Count == 0) return;

      // Walks the selection from the last row to the first. Each row is taken out of the view and
      // its Element cleared before the list removal, so the Changed event that follows finds no
      // row to remove.
      for (int i = cogListViewProperties.SelectedItems.Count - 1; i > -1; i--)
      {
        CogIOStreamElementListViewItem selectedListItem = cogListViewProperties.SelectedItems[i] as CogIOStreamElementListViewItem;
        CogIOStreamElement item = selectedListItem.Element;
        RemoveListViewItem(selectedListItem);
        if (ElementList != null)
        {
          ElementList.Remove(item);
          // Removing the last remaining element also removes the owner's info entry for this
          // device and sets ElementList to null, so the next add goes back through
          // AddTCPIPInfoList.
          if (ElementList.Count == 0 && SelectedOwner.IOInfoList != null)
          {                      
            CogIOTCPIPInfo info = SelectedOwner.IOInfoList.TCPIPInfoList.GetTCPIPInfo(Device.Mode, Device.Host, Device.PortNumber);
            _selectedOwner.IOInfoList.TCPIPInfoList.Remove(info);
            ElementList = null;
          }
        }
      }

      UpdateView();
    }

    /// <summary>
    /// The new empty element takes the selected element's index, pushing the selected one down;
    /// InsertItem then selects the new row.
    /// </summary>
    private void OnInsert()
    {
      if ((ElementList != null) && (SelectedElement != null))
      {
        ElementList.Insert(ElementList.IndexOf(SelectedElement), new CogIOStreamElement());
      }
      UpdateView();
    }

    /// <summary>
    /// The list and the view are reordered together here and not through the Changed handlers. For
    /// Swap(2, 1) the list swaps positions 2 and 1, and the view row at 2 is removed and reinserted
    /// at 1.
    /// </summary>
    private void Swap(int from, int to)
    {
      ElementList.Swap(from, to);
      ListViewItem old = cogListViewProperties.Items[from];
      cogListViewProperties.Items.RemoveAt(from);
      cogListViewProperties.Items.Insert(to, old);
      UpdateView();
    }

    /// <summary>
    /// Commits any inline edit first; index 0 cannot move up.
    /// </summary>
    private void OnMoveUp()
    {
      LostControlFocus();
      if ((ElementList != null) && (SelectedElement != null))
      {
        int index = ElementList.IndexOf(SelectedElement);
        if (index > 0)
        {
          Swap(index, index - 1);
        }
      }
    }

    /// <summary>
    /// The last index, Count - 1, cannot move down, and an element not found in the list (index -1)
    /// is ignored.
    /// </summary>
    private void OnMoveDown()
    {
      LostControlFocus();
      if ((ElementList != null) && (SelectedElement != null))
      {
        int index = ElementList.IndexOf(SelectedElement);
        if ((index >= 0) && (index < ElementList.Count - 1))
        {
          Swap(index, index + 1);
        }
      }
    }

    /// <summary>
    /// Find the list view item corresponding to the specified element.
    /// </summary>
    private CogIOStreamElementListViewItem FindItem(CogIOStreamElement element)
    {
      // Matches by reference and returns the first row whose Element is that exact object, or
      // null.
      foreach (CogIOStreamElementListViewItem item in cogListViewProperties.Items)
      {
        if (item.Element == element)
        {
          return item;
        }
      }
      return null;
    }

    /// <summary>
    /// Appends a row only if the element is not shown yet, so repeated fills or add events never
    /// duplicate a row.
    /// </summary>
    private void AddItem(CogIOStreamElement element)
    {
      if (FindItem(element) == null)
      {
        AddSubItems(cogListViewProperties.Items.Count, element);
      }
    }

    /// <summary>
    /// Detaches the handlers and clears Element before removal. It then selects the row now at the
    /// old index, or the one before it when the last row was removed. With 3 rows and row 2
    /// removed, oldIndex 2 is not below the new count 2, so row 1 is selected.
    /// </summary>
    private void RemoveListViewItem(CogIOStreamElementListViewItem item)
    {
      if (item == null) return;
      item.PrePropertyChanged -= new CogChangedEventHandler(Element_PrePropertyChanged);
      item.PostPropertyChanged -= new CogChangedEventHandler(Element_PostPropertyChanged);
      item.Element = null;
      int oldIndex = item.Index;
      cogListViewProperties.Items.Remove(item);
      if (cogListViewProperties.Items.Count > 0)
      {
        cogListViewProperties.Items[(oldIndex < cogListViewProperties.Items.Count) ? oldIndex : oldIndex - 1].Selected = true;
      }
    }

    private void RemoveItem(CogIOStreamElement element)
    {
      if (element != null) 
      {     
        // The owner's queue link for the property is removed only when PropertyUsedCount reports
        // no remaining use; empty or null paths are skipped.
        if (element != null && 
            (element.Property != null && !element.Property.Equals("")) &&
            (CogIOHelper.PropertyUsedCount(SelectedOwner, element.Property) == 0)
            )
        {
          CogIOHelper.RemoveRealTimeQueueLink(SelectedOwner, element.Property, _titleString);
        }
      }
      RemoveListViewItem(FindItem(element));
    }

    /// <summary>
    /// Remove all the sub items from the listview
    /// </summary>
    public void RemoveAll()
    {
      // Detaches from the list before clearing so that later list changes do not reach this view;
      // it then detaches each row's handlers and clears its Element.
      if (ElementList != null)
      {
        ElementList.Changed -= new CogChangedEventHandler(ElementList_Changed);
      }
      foreach (CogIOStreamElementListViewItem item in cogListViewProperties.Items)
      {
        item.PostPropertyChanged -= new CogChangedEventHandler(Element_PostPropertyChanged);
        item.PrePropertyChanged -= new CogChangedEventHandler(Element_PrePropertyChanged);
        item.Element = null;
      }
      cogListViewProperties.Items.Clear();
    }

    /// <summary>
    /// Shows the property selecting tool box.
    /// </summary>
    private void ShowPropertySelectingToolBox()
    {
      // A new window is created only when none exists or the old one was disposed; it watches the
      // list view's selection and is shown with this control as its owner.
      if ((_toolBrowser == null) || ((_toolBrowser != null) && (_toolBrowser.IsDisposed)))
      {
        _toolBrowser = new CogIOConfigTCPIPDeviceFieldSelector(SelectedOwner);
        _toolBrowser.MonitorSelection(this.cogListViewProperties);
        _toolBrowser.FormClosed += new FormClosedEventHandler(_toolBrowser_FormClosed);
        _toolBrowser.AppendClicked += new EventHandler(selectorToolBox_AppendClicked);
        _toolBrowser.ApplyClicked += new EventHandler(selectorToolBox_ApplyClicked);
        _toolBrowser.Show(this);
      }
      // Preloads the selector with the selected element's path and format so that it opens on the
      // current field.
      if ((_toolBrowser != null) && (SelectedElement != null))
      {
        _toolBrowser.SelectedPath = SelectedElement.Property;
        _toolBrowser.SelectedFormatString = SelectedElement.Format;
      }
    }

    /// <summary>
    /// Stops the selection monitoring and clears the field, so the next click creates a fresh
    /// window.
    /// </summary>
    private void _toolBrowser_FormClosed(object sender, FormClosedEventArgs e)
    {
      _toolBrowser.MonitorSelection(null);
      _toolBrowser = null;
    }

    /// <summary>
    /// Writes the selector's path and format into columns 3 and 4 of the selected row.
    /// </summary>
    private void selectorToolBox_ApplyClicked(object sender, EventArgs e)
    {
      CogIOStreamElementListViewItem item = CurrentItem;
      if (item != null)
      {
        item[3] = _toolBrowser.SelectedPath;
        item[4] = _toolBrowser.SelectedFormatString;
      }
      UpdateView();
    }

    /// <summary>
    /// Builds a new element from the selector's path and format and adds a queue link for a
    /// non-null path. It creates the device's info entry if needed, and the element is not added
    /// when no list can be obtained.
    /// </summary>
    private void selectorToolBox_AppendClicked(object sender, EventArgs e)
    {
      CogIOStreamElement element = new CogIOStreamElement();
      if (element != null)
      {
        element.Property = _toolBrowser.SelectedPath;
        if (element.Property != null)
        {
          CogIOHelper.AddRealTimeQueueLink(SelectedOwner, element.Property, element.Property, _titleString, false);
        }
        element.Format = _toolBrowser.SelectedFormatString;
        if (ElementList == null)
        {
          AddTCPIPInfoList();
        }
        if (ElementList != null)
        {
          ElementList.Add(element);
        }
      }
      UpdateView();
    }

    /// <summary>
    /// With atRuntime false, each element becomes "&lt;prefix path suffix&gt;" or "&lt;prefix
    /// suffix&gt;". A bracketed delimiter display text follows every element, the last one
    /// included, and one bracketed terminator display text ends the string. Two elements with
    /// delimiter "," and terminator "\r" give
    /// "&lt;a&gt;&lt;Comma&gt;&lt;b&gt;&lt;Comma&gt;&lt;CR&gt;", using the localized names. With
    /// atRuntime true, the stream formatter output is followed by the raw terminator characters.
    /// </summary>
    private string OutputString(bool atRuntime)
    {
      StringBuilder sb = new StringBuilder();
      if ((SelectedOwner != null) && (SelectedOwner.IOInfoList != null))
      {
        CogIOTCPIPInfo info = SelectedOwner.IOInfoList.TCPIPInfoList.GetTCPIPInfo(Device.Mode, Device.Host, Device.PortNumber);
        if ((info != null) && (info.ElementList != null))
        {
          if (!atRuntime)
          {
            foreach (CogIOStreamElement item in info.ElementList)
            {
              if ((item.Property != null) && (item.Property.Length > 0))
              {                
                sb.AppendFormat("<{0}{1}{2}>", item.Prefix, CogIOHelper.FilterToolPropertyPath(item.Property), item.Suffix);                
              }
              else
              {
                sb.AppendFormat("<{0}{1}>", item.Prefix, item.Suffix);
              }
              if (sb.Length > 0 && Device.OutputMessageDelimiter.Length > 0)
              {
                // GetByValue can add a custom entry to the shared delimiter list when the device
                // holds a delimiter that is not predefined.
                sb.AppendFormat("<{0}>", Delimeter.GetByValue(Device.OutputMessageDelimiter));
              }
            }
            if (Device.OutputMessageTerminator.Length > 0)
            {
              sb.AppendFormat("<{0}>", Terminator.GetByValue(Device.OutputMessageTerminator));
            }
          }
          else
          {
            sb.Append(CogIOStreamFormatter.GetFormattedString(this._selectedOwner, info.ElementList, Device.OutputMessageDelimiter));
            if (Device.OutputMessageTerminator.Length > 0)
            {
              sb.AppendFormat("{0}", Device.OutputMessageTerminator);
            }
          }
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// The preview is recomputed whenever the page becomes visible, since the owner's elements may
    /// have changed while it was hidden.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (this.Visible)
      {
        UpdateView();
      }
    }

    /// <summary>
    /// Acts only when StateFlags equals 3. Before a row's property changes, the queue link for the
    /// old path is removed if this element is its only user (count 1). Errors from that removal are
    /// swallowed.
    /// </summary>
    private void Element_PrePropertyChanged(object sender, CogChangedEventArgs e)
    {
      if (e.StateFlags != 3)
        return;
      CogIOStreamElement element = (sender as CogIOStreamElementListViewItem).Element;

      if (element != null && element.Property != null && !element.Property.Trim().Equals("") && CogIOHelper.PropertyUsedCount(SelectedOwner, element.Property) == 1)
      {
        try
        {
          CogIOHelper.RemoveRealTimeQueueLink(SelectedOwner, element.Property, _titleString);
        }
        catch { }
      }
    }

    /// <summary>
    /// The counterpart after the change: a queue link is added for the new non-empty path. Together
    /// with the pre handler, changing A to B drops A's link when A had a single user and links B.
    /// </summary>
    private void Element_PostPropertyChanged(object sender, CogChangedEventArgs e)
    {
      if (e.StateFlags != 3)     
        return;
      CogIOStreamElement element = (sender as CogIOStreamElementListViewItem).Element;
      if (element != null && element.Property != null && !element.Property.Equals(""))
      {
        CogIOHelper.AddRealTimeQueueLink(SelectedOwner, element.Property, element.Property, _titleString, false);
      }
    }


    #endregion
  }
}
