/*
 * A Windows Forms control offers a text box, region, segment and add-to-font buttons, a group of
 * segment-adjustment buttons and a help toggle. It forwards text edits and every button click
 * except help to an OcvAddCharactersController built in the constructor. The controller receives
 * this control as its view and calls back through the view members (cursor, message box, segment
 * text, enable flags) to update the screen. Subject, InSight, Display and MainController pass
 * straight through to the controller, and Display is also kept here so pending edits can be
 * cancelled. The help button shows or hides four step labels and switches the control between two
 * fixed heights.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.Telvaren;
using Cognex.Telvaren.Framework;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The primary "workspace" window that allows new characters to be taught.
    /// </summary>
    internal class OcvAddCharactersControl : System.Windows.Forms.UserControl, IOcvAddCharactersView
    {
        #region Initialization Stuff

        /// <summary>
        /// The controls are built first, and then the controller is created with this control as
        /// its view. Nearly every member uses mController, so none of them can run before this
        /// constructor returns.
        /// </summary>
        public OcvAddCharactersControl()
        {
            InitializeComponent();
            mController = new OcvAddCharactersController (this as IOcvAddCharactersView);
        }

        /// <summary>
        /// The expression is stored only in the controller; this control keeps no copy of it.
        /// </summary>
        public string Expression
        {
            get { return mController.Expression; }
            set { mController.Expression = value; }
        }

        /// <summary>
        /// Only the designer's components container is disposed here; the controller and the
        /// display are left alone.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose (disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Cognex.InSight.Controls.Display.Internal.OcvAddCharactersControl));
            this.lblString = new System.Windows.Forms.Label();
            this.txtString = new System.Windows.Forms.TextBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grpSegmentAdjustments = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRelabel = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnRegion = new System.Windows.Forms.Button();
            this.btnSegment = new System.Windows.Forms.Button();
            this.btnAddToFont = new System.Windows.Forms.Button();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.lblStep3 = new System.Windows.Forms.Label();
            this.lblStep4 = new System.Windows.Forms.Label();
            this.grpSegmentAdjustments.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblString
            // 
            this.lblString.AccessibleDescription = resources.GetString("lblString.AccessibleDescription");
            this.lblString.AccessibleName = resources.GetString("lblString.AccessibleName");
            this.lblString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblString.Anchor")));
            this.lblString.AutoSize = ((bool)(resources.GetObject("lblString.AutoSize")));
            this.lblString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblString.Dock")));
            this.lblString.Enabled = ((bool)(resources.GetObject("lblString.Enabled")));
            this.lblString.Font = ((System.Drawing.Font)(resources.GetObject("lblString.Font")));
            this.lblString.Image = ((System.Drawing.Image)(resources.GetObject("lblString.Image")));
            this.lblString.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblString.ImageAlign")));
            this.lblString.ImageIndex = ((int)(resources.GetObject("lblString.ImageIndex")));
            this.lblString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblString.ImeMode")));
            this.lblString.Location = ((System.Drawing.Point)(resources.GetObject("lblString.Location")));
            this.lblString.Name = "lblString";
            this.lblString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblString.RightToLeft")));
            this.lblString.Size = ((System.Drawing.Size)(resources.GetObject("lblString.Size")));
            this.lblString.TabIndex = ((int)(resources.GetObject("lblString.TabIndex")));
            this.lblString.Text = resources.GetString("lblString.Text");
            this.lblString.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblString.TextAlign")));
            this.lblString.Visible = ((bool)(resources.GetObject("lblString.Visible")));
            // 
            // txtString
            // 
            this.txtString.AccessibleDescription = resources.GetString("txtString.AccessibleDescription");
            this.txtString.AccessibleName = resources.GetString("txtString.AccessibleName");
            this.txtString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtString.Anchor")));
            this.txtString.AutoSize = ((bool)(resources.GetObject("txtString.AutoSize")));
            this.txtString.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtString.BackgroundImage")));
            this.txtString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtString.Dock")));
            this.txtString.Enabled = ((bool)(resources.GetObject("txtString.Enabled")));
            this.txtString.Font = ((System.Drawing.Font)(resources.GetObject("txtString.Font")));
            this.txtString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtString.ImeMode")));
            this.txtString.Location = ((System.Drawing.Point)(resources.GetObject("txtString.Location")));
            this.txtString.MaxLength = ((int)(resources.GetObject("txtString.MaxLength")));
            this.txtString.Multiline = ((bool)(resources.GetObject("txtString.Multiline")));
            this.txtString.Name = "txtString";
            this.txtString.PasswordChar = ((char)(resources.GetObject("txtString.PasswordChar")));
            this.txtString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtString.RightToLeft")));
            this.txtString.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtString.ScrollBars")));
            this.txtString.Size = ((System.Drawing.Size)(resources.GetObject("txtString.Size")));
            this.txtString.TabIndex = ((int)(resources.GetObject("txtString.TabIndex")));
            this.txtString.Text = resources.GetString("txtString.Text");
            this.txtString.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtString.TextAlign")));
            this.txtString.Visible = ((bool)(resources.GetObject("txtString.Visible")));
            this.txtString.WordWrap = ((bool)(resources.GetObject("txtString.WordWrap")));
            this.txtString.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtString_KeyPress);
            this.txtString.TextChanged += new System.EventHandler(this.txtString_TextChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleDescription = resources.GetString("btnHelp.AccessibleDescription");
            this.btnHelp.AccessibleName = resources.GetString("btnHelp.AccessibleName");
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnHelp.Anchor")));
            this.btnHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.BackgroundImage")));
            this.btnHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnHelp.Dock")));
            this.btnHelp.Enabled = ((bool)(resources.GetObject("btnHelp.Enabled")));
            this.btnHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnHelp.FlatStyle")));
            this.btnHelp.Font = ((System.Drawing.Font)(resources.GetObject("btnHelp.Font")));
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.ImageAlign")));
            this.btnHelp.ImageIndex = ((int)(resources.GetObject("btnHelp.ImageIndex")));
            this.btnHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnHelp.ImeMode")));
            this.btnHelp.Location = ((System.Drawing.Point)(resources.GetObject("btnHelp.Location")));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnHelp.RightToLeft")));
            this.btnHelp.Size = ((System.Drawing.Size)(resources.GetObject("btnHelp.Size")));
            this.btnHelp.TabIndex = ((int)(resources.GetObject("btnHelp.TabIndex")));
            this.btnHelp.Text = resources.GetString("btnHelp.Text");
            this.btnHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.TextAlign")));
            this.btnHelp.Visible = ((bool)(resources.GetObject("btnHelp.Visible")));
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // grpSegmentAdjustments
            // 
            this.grpSegmentAdjustments.AccessibleDescription = resources.GetString("grpSegmentAdjustments.AccessibleDescription");
            this.grpSegmentAdjustments.AccessibleName = resources.GetString("grpSegmentAdjustments.AccessibleName");
            this.grpSegmentAdjustments.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSegmentAdjustments.Anchor")));
            this.grpSegmentAdjustments.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSegmentAdjustments.BackgroundImage")));
            this.grpSegmentAdjustments.Controls.Add(this.btnDelete);
            this.grpSegmentAdjustments.Controls.Add(this.btnRelabel);
            this.grpSegmentAdjustments.Controls.Add(this.btnModify);
            this.grpSegmentAdjustments.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSegmentAdjustments.Dock")));
            this.grpSegmentAdjustments.Enabled = ((bool)(resources.GetObject("grpSegmentAdjustments.Enabled")));
            this.grpSegmentAdjustments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSegmentAdjustments.Font = ((System.Drawing.Font)(resources.GetObject("grpSegmentAdjustments.Font")));
            this.grpSegmentAdjustments.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSegmentAdjustments.ImeMode")));
            this.grpSegmentAdjustments.Location = ((System.Drawing.Point)(resources.GetObject("grpSegmentAdjustments.Location")));
            this.grpSegmentAdjustments.Name = "grpSegmentAdjustments";
            this.grpSegmentAdjustments.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSegmentAdjustments.RightToLeft")));
            this.grpSegmentAdjustments.Size = ((System.Drawing.Size)(resources.GetObject("grpSegmentAdjustments.Size")));
            this.grpSegmentAdjustments.TabIndex = ((int)(resources.GetObject("grpSegmentAdjustments.TabIndex")));
            this.grpSegmentAdjustments.TabStop = false;
            this.grpSegmentAdjustments.Text = resources.GetString("grpSegmentAdjustments.Text");
            this.grpSegmentAdjustments.Visible = ((bool)(resources.GetObject("grpSegmentAdjustments.Visible")));
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleDescription = resources.GetString("btnDelete.AccessibleDescription");
            this.btnDelete.AccessibleName = resources.GetString("btnDelete.AccessibleName");
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDelete.Anchor")));
            this.btnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelete.BackgroundImage")));
            this.btnDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDelete.Dock")));
            this.btnDelete.Enabled = ((bool)(resources.GetObject("btnDelete.Enabled")));
            this.btnDelete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDelete.FlatStyle")));
            this.btnDelete.Font = ((System.Drawing.Font)(resources.GetObject("btnDelete.Font")));
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDelete.ImageAlign")));
            this.btnDelete.ImageIndex = ((int)(resources.GetObject("btnDelete.ImageIndex")));
            this.btnDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDelete.ImeMode")));
            this.btnDelete.Location = ((System.Drawing.Point)(resources.GetObject("btnDelete.Location")));
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDelete.RightToLeft")));
            this.btnDelete.Size = ((System.Drawing.Size)(resources.GetObject("btnDelete.Size")));
            this.btnDelete.TabIndex = ((int)(resources.GetObject("btnDelete.TabIndex")));
            this.btnDelete.Text = resources.GetString("btnDelete.Text");
            this.btnDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDelete.TextAlign")));
            this.btnDelete.Visible = ((bool)(resources.GetObject("btnDelete.Visible")));
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRelabel
            // 
            this.btnRelabel.AccessibleDescription = resources.GetString("btnRelabel.AccessibleDescription");
            this.btnRelabel.AccessibleName = resources.GetString("btnRelabel.AccessibleName");
            this.btnRelabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRelabel.Anchor")));
            this.btnRelabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRelabel.BackgroundImage")));
            this.btnRelabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRelabel.Dock")));
            this.btnRelabel.Enabled = ((bool)(resources.GetObject("btnRelabel.Enabled")));
            this.btnRelabel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRelabel.FlatStyle")));
            this.btnRelabel.Font = ((System.Drawing.Font)(resources.GetObject("btnRelabel.Font")));
            this.btnRelabel.Image = ((System.Drawing.Image)(resources.GetObject("btnRelabel.Image")));
            this.btnRelabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRelabel.ImageAlign")));
            this.btnRelabel.ImageIndex = ((int)(resources.GetObject("btnRelabel.ImageIndex")));
            this.btnRelabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRelabel.ImeMode")));
            this.btnRelabel.Location = ((System.Drawing.Point)(resources.GetObject("btnRelabel.Location")));
            this.btnRelabel.Name = "btnRelabel";
            this.btnRelabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRelabel.RightToLeft")));
            this.btnRelabel.Size = ((System.Drawing.Size)(resources.GetObject("btnRelabel.Size")));
            this.btnRelabel.TabIndex = ((int)(resources.GetObject("btnRelabel.TabIndex")));
            this.btnRelabel.Text = resources.GetString("btnRelabel.Text");
            this.btnRelabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRelabel.TextAlign")));
            this.btnRelabel.Visible = ((bool)(resources.GetObject("btnRelabel.Visible")));
            this.btnRelabel.Click += new System.EventHandler(this.btnRelabel_Click);
            // 
            // btnModify
            // 
            this.btnModify.AccessibleDescription = resources.GetString("btnModify.AccessibleDescription");
            this.btnModify.AccessibleName = resources.GetString("btnModify.AccessibleName");
            this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnModify.Anchor")));
            this.btnModify.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnModify.BackgroundImage")));
            this.btnModify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnModify.Dock")));
            this.btnModify.Enabled = ((bool)(resources.GetObject("btnModify.Enabled")));
            this.btnModify.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnModify.FlatStyle")));
            this.btnModify.Font = ((System.Drawing.Font)(resources.GetObject("btnModify.Font")));
            this.btnModify.Image = ((System.Drawing.Image)(resources.GetObject("btnModify.Image")));
            this.btnModify.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnModify.ImageAlign")));
            this.btnModify.ImageIndex = ((int)(resources.GetObject("btnModify.ImageIndex")));
            this.btnModify.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnModify.ImeMode")));
            this.btnModify.Location = ((System.Drawing.Point)(resources.GetObject("btnModify.Location")));
            this.btnModify.Name = "btnModify";
            this.btnModify.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnModify.RightToLeft")));
            this.btnModify.Size = ((System.Drawing.Size)(resources.GetObject("btnModify.Size")));
            this.btnModify.TabIndex = ((int)(resources.GetObject("btnModify.TabIndex")));
            this.btnModify.Text = resources.GetString("btnModify.Text");
            this.btnModify.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnModify.TextAlign")));
            this.btnModify.Visible = ((bool)(resources.GetObject("btnModify.Visible")));
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnRegion
            // 
            this.btnRegion.AccessibleDescription = resources.GetString("btnRegion.AccessibleDescription");
            this.btnRegion.AccessibleName = resources.GetString("btnRegion.AccessibleName");
            this.btnRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRegion.Anchor")));
            this.btnRegion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRegion.BackgroundImage")));
            this.btnRegion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRegion.Dock")));
            this.btnRegion.Enabled = ((bool)(resources.GetObject("btnRegion.Enabled")));
            this.btnRegion.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRegion.FlatStyle")));
            this.btnRegion.Font = ((System.Drawing.Font)(resources.GetObject("btnRegion.Font")));
            this.btnRegion.Image = ((System.Drawing.Image)(resources.GetObject("btnRegion.Image")));
            this.btnRegion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRegion.ImageAlign")));
            this.btnRegion.ImageIndex = ((int)(resources.GetObject("btnRegion.ImageIndex")));
            this.btnRegion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRegion.ImeMode")));
            this.btnRegion.Location = ((System.Drawing.Point)(resources.GetObject("btnRegion.Location")));
            this.btnRegion.Name = "btnRegion";
            this.btnRegion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRegion.RightToLeft")));
            this.btnRegion.Size = ((System.Drawing.Size)(resources.GetObject("btnRegion.Size")));
            this.btnRegion.TabIndex = ((int)(resources.GetObject("btnRegion.TabIndex")));
            this.btnRegion.Text = resources.GetString("btnRegion.Text");
            this.btnRegion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRegion.TextAlign")));
            this.btnRegion.Visible = ((bool)(resources.GetObject("btnRegion.Visible")));
            this.btnRegion.Click += new System.EventHandler(this.btnRegion_Click);
            // 
            // btnSegment
            // 
            this.btnSegment.AccessibleDescription = resources.GetString("btnSegment.AccessibleDescription");
            this.btnSegment.AccessibleName = resources.GetString("btnSegment.AccessibleName");
            this.btnSegment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSegment.Anchor")));
            this.btnSegment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSegment.BackgroundImage")));
            this.btnSegment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSegment.Dock")));
            this.btnSegment.Enabled = ((bool)(resources.GetObject("btnSegment.Enabled")));
            this.btnSegment.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSegment.FlatStyle")));
            this.btnSegment.Font = ((System.Drawing.Font)(resources.GetObject("btnSegment.Font")));
            this.btnSegment.Image = ((System.Drawing.Image)(resources.GetObject("btnSegment.Image")));
            this.btnSegment.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSegment.ImageAlign")));
            this.btnSegment.ImageIndex = ((int)(resources.GetObject("btnSegment.ImageIndex")));
            this.btnSegment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSegment.ImeMode")));
            this.btnSegment.Location = ((System.Drawing.Point)(resources.GetObject("btnSegment.Location")));
            this.btnSegment.Name = "btnSegment";
            this.btnSegment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSegment.RightToLeft")));
            this.btnSegment.Size = ((System.Drawing.Size)(resources.GetObject("btnSegment.Size")));
            this.btnSegment.TabIndex = ((int)(resources.GetObject("btnSegment.TabIndex")));
            this.btnSegment.Text = resources.GetString("btnSegment.Text");
            this.btnSegment.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSegment.TextAlign")));
            this.btnSegment.Visible = ((bool)(resources.GetObject("btnSegment.Visible")));
            this.btnSegment.Click += new System.EventHandler(this.btnSegment_Click);
            // 
            // btnAddToFont
            // 
            this.btnAddToFont.AccessibleDescription = resources.GetString("btnAddToFont.AccessibleDescription");
            this.btnAddToFont.AccessibleName = resources.GetString("btnAddToFont.AccessibleName");
            this.btnAddToFont.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAddToFont.Anchor")));
            this.btnAddToFont.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddToFont.BackgroundImage")));
            this.btnAddToFont.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnAddToFont.Dock")));
            this.btnAddToFont.Enabled = ((bool)(resources.GetObject("btnAddToFont.Enabled")));
            this.btnAddToFont.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnAddToFont.FlatStyle")));
            this.btnAddToFont.Font = ((System.Drawing.Font)(resources.GetObject("btnAddToFont.Font")));
            this.btnAddToFont.Image = ((System.Drawing.Image)(resources.GetObject("btnAddToFont.Image")));
            this.btnAddToFont.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddToFont.ImageAlign")));
            this.btnAddToFont.ImageIndex = ((int)(resources.GetObject("btnAddToFont.ImageIndex")));
            this.btnAddToFont.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnAddToFont.ImeMode")));
            this.btnAddToFont.Location = ((System.Drawing.Point)(resources.GetObject("btnAddToFont.Location")));
            this.btnAddToFont.Name = "btnAddToFont";
            this.btnAddToFont.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnAddToFont.RightToLeft")));
            this.btnAddToFont.Size = ((System.Drawing.Size)(resources.GetObject("btnAddToFont.Size")));
            this.btnAddToFont.TabIndex = ((int)(resources.GetObject("btnAddToFont.TabIndex")));
            this.btnAddToFont.Text = resources.GetString("btnAddToFont.Text");
            this.btnAddToFont.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddToFont.TextAlign")));
            this.btnAddToFont.Visible = ((bool)(resources.GetObject("btnAddToFont.Visible")));
            this.btnAddToFont.Click += new System.EventHandler(this.btnAddToFont_Click);
            // 
            // lblStep1
            // 
            this.lblStep1.AccessibleDescription = resources.GetString("lblStep1.AccessibleDescription");
            this.lblStep1.AccessibleName = resources.GetString("lblStep1.AccessibleName");
            this.lblStep1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStep1.Anchor")));
            this.lblStep1.AutoSize = ((bool)(resources.GetObject("lblStep1.AutoSize")));
            this.lblStep1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStep1.Dock")));
            this.lblStep1.Enabled = ((bool)(resources.GetObject("lblStep1.Enabled")));
            this.lblStep1.Font = ((System.Drawing.Font)(resources.GetObject("lblStep1.Font")));
            this.lblStep1.Image = ((System.Drawing.Image)(resources.GetObject("lblStep1.Image")));
            this.lblStep1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStep1.ImageAlign")));
            this.lblStep1.ImageIndex = ((int)(resources.GetObject("lblStep1.ImageIndex")));
            this.lblStep1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStep1.ImeMode")));
            this.lblStep1.Location = ((System.Drawing.Point)(resources.GetObject("lblStep1.Location")));
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStep1.RightToLeft")));
            this.lblStep1.Size = ((System.Drawing.Size)(resources.GetObject("lblStep1.Size")));
            this.lblStep1.TabIndex = ((int)(resources.GetObject("lblStep1.TabIndex")));
            this.lblStep1.Text = resources.GetString("lblStep1.Text");
            this.lblStep1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStep1.TextAlign")));
            this.lblStep1.Visible = ((bool)(resources.GetObject("lblStep1.Visible")));
            // 
            // lblStep2
            // 
            this.lblStep2.AccessibleDescription = resources.GetString("lblStep2.AccessibleDescription");
            this.lblStep2.AccessibleName = resources.GetString("lblStep2.AccessibleName");
            this.lblStep2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStep2.Anchor")));
            this.lblStep2.AutoSize = ((bool)(resources.GetObject("lblStep2.AutoSize")));
            this.lblStep2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStep2.Dock")));
            this.lblStep2.Enabled = ((bool)(resources.GetObject("lblStep2.Enabled")));
            this.lblStep2.Font = ((System.Drawing.Font)(resources.GetObject("lblStep2.Font")));
            this.lblStep2.Image = ((System.Drawing.Image)(resources.GetObject("lblStep2.Image")));
            this.lblStep2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStep2.ImageAlign")));
            this.lblStep2.ImageIndex = ((int)(resources.GetObject("lblStep2.ImageIndex")));
            this.lblStep2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStep2.ImeMode")));
            this.lblStep2.Location = ((System.Drawing.Point)(resources.GetObject("lblStep2.Location")));
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStep2.RightToLeft")));
            this.lblStep2.Size = ((System.Drawing.Size)(resources.GetObject("lblStep2.Size")));
            this.lblStep2.TabIndex = ((int)(resources.GetObject("lblStep2.TabIndex")));
            this.lblStep2.Text = resources.GetString("lblStep2.Text");
            this.lblStep2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStep2.TextAlign")));
            this.lblStep2.Visible = ((bool)(resources.GetObject("lblStep2.Visible")));
            // 
            // lblStep3
            // 
            this.lblStep3.AccessibleDescription = resources.GetString("lblStep3.AccessibleDescription");
            this.lblStep3.AccessibleName = resources.GetString("lblStep3.AccessibleName");
            this.lblStep3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStep3.Anchor")));
            this.lblStep3.AutoSize = ((bool)(resources.GetObject("lblStep3.AutoSize")));
            this.lblStep3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStep3.Dock")));
            this.lblStep3.Enabled = ((bool)(resources.GetObject("lblStep3.Enabled")));
            this.lblStep3.Font = ((System.Drawing.Font)(resources.GetObject("lblStep3.Font")));
            this.lblStep3.Image = ((System.Drawing.Image)(resources.GetObject("lblStep3.Image")));
            this.lblStep3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStep3.ImageAlign")));
            this.lblStep3.ImageIndex = ((int)(resources.GetObject("lblStep3.ImageIndex")));
            this.lblStep3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStep3.ImeMode")));
            this.lblStep3.Location = ((System.Drawing.Point)(resources.GetObject("lblStep3.Location")));
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStep3.RightToLeft")));
            this.lblStep3.Size = ((System.Drawing.Size)(resources.GetObject("lblStep3.Size")));
            this.lblStep3.TabIndex = ((int)(resources.GetObject("lblStep3.TabIndex")));
            this.lblStep3.Text = resources.GetString("lblStep3.Text");
            this.lblStep3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStep3.TextAlign")));
            this.lblStep3.Visible = ((bool)(resources.GetObject("lblStep3.Visible")));
            // 
            // lblStep4
            // 
            this.lblStep4.AccessibleDescription = resources.GetString("lblStep4.AccessibleDescription");
            this.lblStep4.AccessibleName = resources.GetString("lblStep4.AccessibleName");
            this.lblStep4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStep4.Anchor")));
            this.lblStep4.AutoSize = ((bool)(resources.GetObject("lblStep4.AutoSize")));
            this.lblStep4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStep4.Dock")));
            this.lblStep4.Enabled = ((bool)(resources.GetObject("lblStep4.Enabled")));
            this.lblStep4.Font = ((System.Drawing.Font)(resources.GetObject("lblStep4.Font")));
            this.lblStep4.Image = ((System.Drawing.Image)(resources.GetObject("lblStep4.Image")));
            this.lblStep4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStep4.ImageAlign")));
            this.lblStep4.ImageIndex = ((int)(resources.GetObject("lblStep4.ImageIndex")));
            this.lblStep4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStep4.ImeMode")));
            this.lblStep4.Location = ((System.Drawing.Point)(resources.GetObject("lblStep4.Location")));
            this.lblStep4.Name = "lblStep4";
            this.lblStep4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStep4.RightToLeft")));
            this.lblStep4.Size = ((System.Drawing.Size)(resources.GetObject("lblStep4.Size")));
            this.lblStep4.TabIndex = ((int)(resources.GetObject("lblStep4.TabIndex")));
            this.lblStep4.Text = resources.GetString("lblStep4.Text");
            this.lblStep4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStep4.TextAlign")));
            this.lblStep4.Visible = ((bool)(resources.GetObject("lblStep4.Visible")));
            // 
            // OcvAddCharactersControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblStep4);
            this.Controls.Add(this.lblStep3);
            this.Controls.Add(this.lblStep2);
            this.Controls.Add(this.lblStep1);
            this.Controls.Add(this.btnAddToFont);
            this.Controls.Add(this.btnSegment);
            this.Controls.Add(this.btnRegion);
            this.Controls.Add(this.grpSegmentAdjustments);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.txtString);
            this.Controls.Add(this.lblString);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "OcvAddCharactersControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.grpSegmentAdjustments.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// After the controller takes the new trainer, the help labels are collapsed, so each new
        /// subject starts in the short 200-pixel layout.
        /// </summary>
        public SolmetorOcvFontTrainer Subject
        {
            get { return mController.Subject; }
            set
            {
                mController.Subject = value;
                HideHelpLabels();
            }
        }

        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// Hidden from the property grid and never serialized by the designer. The value is stored
        /// locally as well as handed to the controller so that CancelReferenceModeChanges can reach
        /// it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility
            (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set
            {
                mDisplay = value;
                mController.Display = value;
            }
        }

        /// <summary>
        /// Does nothing until a display has been assigned; otherwise it runs the display's
        /// cancel-changes edit command.
        /// </summary>
        public void CancelReferenceModeChanges()
        {
            if (mDisplay != null)
                mDisplay.Edit.CancelChanges.Execute();
        }

        public OcvFontMainController MainController
        {
            get { return mController.MainController; }
            set { mController.MainController = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The result comes entirely from the controller.
        /// </summary>
        public bool OnClose()
        {
            return mController.OnClose();
        }

        #endregion

        #region Control Events

        //
        // Text box events
        //

        private void txtString_TextChanged(object sender, System.EventArgs e)
        {
            // Sends the whole text on every change, including changes made through the
            // SegmentString setter, because that setter writes txtString.Text.
            mController.OnTextStringChange (txtString.Text);
        }

        /// <summary>
        /// Setting Handled keeps the typed character out of the box. A double quote is always
        /// refused. Any other key is refused whenever the controller's check returns false; the
        /// check takes no argument, so it decides from state the controller already holds.
        /// </summary>
        private void txtString_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals ('"'))
                e.Handled = true;
            else
            {
                if (!mController.ValidatePendingTextStringChange())
                    e.Handled = true;
            }
        }


        //
        // Button events
        //

        private void btnRegion_Click(object sender, System.EventArgs e)
        {
            mController.OnRegionButtonClick();
        }

        private void btnSegment_Click(object sender, System.EventArgs e)
        {
            mController.OnSegmentButtonClick();
        }

        private void btnAddToFont_Click(object sender, System.EventArgs e)
        {
            mController.OnAddToFontButtonClick();
        }

        private void btnModify_Click(object sender, System.EventArgs e)
        {
            mController.OnModifyButtonClick();
        }

        private void btnRelabel_Click(object sender, System.EventArgs e)
        {
            mController.OnRelabelButtonClick();
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            mController.OnDeleteButtonClick();
        }

        /// <summary>
        /// mHelpTextLabelsVisible starts false, so the first click shows the labels unless Subject
        /// was assigned earlier.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Show/hide the help labels.
            if (mHelpTextLabelsVisible)
                HideHelpLabels();
            else
                ShowHelpLabels();
        }

        #endregion

        #region IOcvAddCharactersView Members

        /// <summary>
        /// The control grows from 200 to 336 pixels, giving the four labels 136 extra pixels. The
        /// button switches to the up glyph so the next click collapses them.
        /// </summary>
        private void ShowHelpLabels()
        {
            lblStep1.Visible = true;
            lblStep2.Visible = true;
            lblStep3.Visible = true;
            lblStep4.Visible = true;

            this.Height = 336;
            btnHelp.Text = UpArrowGraphic;
            mHelpTextLabelsVisible = true;
        }

        /// <summary>
        /// Reverses ShowHelpLabels and is also called from the Subject setter.
        /// </summary>
        private void HideHelpLabels()
        {
            lblStep1.Visible = false;
            lblStep2.Visible = false;
            lblStep3.Visible = false;
            lblStep4.Visible = false;

            this.Height = 200;
            btnHelp.Text = DownArrowGraphic;
            mHelpTextLabelsVisible = false;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public Cursor CurrentCursor
        {
            // Write-only, so the controller can set a busy or normal cursor without reading it
            // back.
            set { this.Cursor = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public SolmetorDialogResult ShowMessageBox(
            String text,
            String caption,
            SolmetorMessageBoxButtons buttons,
            SolmetorMessageBoxIcons icon)
        {
            return SolmetorMessageBox.Show(text, caption, buttons, icon);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public string SegmentString
        {
            // Writing this raises TextChanged, which passes the new text back to the controller
            // through OnTextStringChange.
            get { return txtString.Text; }
            set { txtString.Text = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public bool EnableSegmentAdjustmentGroupBox
        {
            // Disabling the group box also disables the modify, relabel and delete buttons inside
            // it.
            set { grpSegmentAdjustments.Enabled = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public bool SegmentButtonEnabled
        {
            set { btnSegment.Enabled = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public bool AddToFontButtonEnabled
        {
            // This is the only enable flag on the view that can also be read back.
            get { return btnAddToFont.Enabled; }
            set { btnAddToFont.Enabled = value; }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Shared by every instance; the down glyph marks the collapsed state and the up glyph the
        /// expanded one.
        /// </summary>
        private static string DownArrowGraphic = Strings.NL( "▼" );
        private static string UpArrowGraphic = Strings.NL( "▲" );

        private Controls.Display.Internal.OcvAddCharactersController mController;
        private Controls.Display.SolmetorInSightDisplay mDisplay = null;

        /// <summary>
        /// Changed only by ShowHelpLabels and HideHelpLabels, so until one of them runs the labels
        /// show whatever visibility the resources set.
        /// </summary>
        private bool mHelpTextLabelsVisible;
        #endregion

        #region VS-generated Code and Member Variables

        private System.Windows.Forms.Label lblString;
        private System.Windows.Forms.TextBox txtString;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox grpSegmentAdjustments;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnRelabel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnRegion;
        private System.Windows.Forms.Button btnSegment;
        private System.Windows.Forms.Button btnAddToFont;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.Label lblStep3;
        private System.Windows.Forms.Label lblStep4;
        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
    }
}
