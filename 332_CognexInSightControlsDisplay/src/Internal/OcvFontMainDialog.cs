/*
 * Hosts an OcvFontMainControl and an OK/Cancel panel inside a property sheet dialog, with layout
 * values loaded from the form's resources. The InSight and Display properties store nothing
 * themselves and pass reads and writes straight to the embedded control. Initialize builds the
 * window title from the sensor name, then hands the cell, expression and dialog flag on to the
 * control. On closing, the dialog's DialogResult goes to the control's OnClose, and help requests
 * open the OCV/OCR font training help topic.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    ///  Class for the Ococr Font training display property sheet
    /// </summary>			
    internal class OcvFontMainDialog : PropertySheetBase
    {
        #region Constructor

        public OcvFontMainDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Works only after the constructor has run InitializeComponent; before that ctlOcvFontMain
        /// is null.
        /// </summary>
        protected override SolmetorInSight InSight
        {
            get
            {
                return this.ctlOcvFontMain.InSight;
            }
            set
            {
                this.ctlOcvFontMain.InSight = value;
            }
        }

        protected override Cognex.InSight.Controls.Display.SolmetorInSightDisplay Display
        {
            get
            {
                return this.ctlOcvFontMain.Display;
            }
            set
            {
                this.ctlOcvFontMain.Display = value;
            }
        }

        #endregion

        #region Methods

        protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog,
            string sensorName, Hashtable options)
        {
            // Runs after InitializeComponent has loaded the resource title, so this.Text is the
            // base text combined with sensorName.
            this.Text = Strings.OcvFontMainDialogTitle(sensorName, this.Text);

            this.ctlOcvFontMain.Initialize(currentCell, expr, inDialog, sensorName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OcvFontMainDialog));
            this.ctlOcvFontMain = new OcvFontMainControl();
            this.okCancelPanel1 = new Cognex.InSight.Controls.Edit.OkCancelPanel();
            this.SuspendLayout();
            // 
            // ctlOcvFontMain
            // 
            this.ctlOcvFontMain.AccessibleDescription = resources.GetString("ctlOcvFontMain.AccessibleDescription");
            this.ctlOcvFontMain.AccessibleName = resources.GetString("ctlOcvFontMain.AccessibleName");
            this.ctlOcvFontMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ctlOcvFontMain.Anchor")));
            this.ctlOcvFontMain.AutoScroll = ((bool)(resources.GetObject("ctlOcvFontMain.AutoScroll")));
            this.ctlOcvFontMain.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ctlOcvFontMain.AutoScrollMargin")));
            this.ctlOcvFontMain.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ctlOcvFontMain.AutoScrollMinSize")));
            this.ctlOcvFontMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctlOcvFontMain.BackgroundImage")));
            this.ctlOcvFontMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ctlOcvFontMain.Dock")));
            this.ctlOcvFontMain.Enabled = ((bool)(resources.GetObject("ctlOcvFontMain.Enabled")));
            this.ctlOcvFontMain.EnableModelOrInstance = false;
            this.ctlOcvFontMain.Font = ((System.Drawing.Font)(resources.GetObject("ctlOcvFontMain.Font")));
            this.ctlOcvFontMain.FontName = "";
            this.ctlOcvFontMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ctlOcvFontMain.ImeMode")));
            this.ctlOcvFontMain.InSight = null;
            this.ctlOcvFontMain.ListItems = new ListViewItem[0];
            this.ctlOcvFontMain.Location = ((System.Drawing.Point)(resources.GetObject("ctlOcvFontMain.Location")));
            this.ctlOcvFontMain.Name = "ctlOcvFontMain";
            this.ctlOcvFontMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctlOcvFontMain.RightToLeft")));
            this.ctlOcvFontMain.SelectedItemIndex = 0;
            this.ctlOcvFontMain.ShowSelectedItem = false;
            this.ctlOcvFontMain.Size = ((System.Drawing.Size)(resources.GetObject("ctlOcvFontMain.Size")));
            this.ctlOcvFontMain.TabIndex = ((int)(resources.GetObject("ctlOcvFontMain.TabIndex")));
            this.ctlOcvFontMain.UseDarkOnLightPolarity = false;
            this.ctlOcvFontMain.UseLightOnDarkPolaity = false;
            this.ctlOcvFontMain.Visible = ((bool)(resources.GetObject("ctlOcvFontMain.Visible")));
            // 
            // okCancelPanel1
            // 
            this.okCancelPanel1.AccessibleDescription = resources.GetString("okCancelPanel1.AccessibleDescription");
            this.okCancelPanel1.AccessibleName = resources.GetString("okCancelPanel1.AccessibleName");
            this.okCancelPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okCancelPanel1.Anchor")));
            this.okCancelPanel1.AutoScroll = ((bool)(resources.GetObject("okCancelPanel1.AutoScroll")));
            this.okCancelPanel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("okCancelPanel1.AutoScrollMargin")));
            this.okCancelPanel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("okCancelPanel1.AutoScrollMinSize")));
            this.okCancelPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okCancelPanel1.BackgroundImage")));
            this.okCancelPanel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okCancelPanel1.Dock")));
            this.okCancelPanel1.Enabled = ((bool)(resources.GetObject("okCancelPanel1.Enabled")));
            this.okCancelPanel1.Font = ((System.Drawing.Font)(resources.GetObject("okCancelPanel1.Font")));
            this.okCancelPanel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okCancelPanel1.ImeMode")));
            this.okCancelPanel1.Location = ((System.Drawing.Point)(resources.GetObject("okCancelPanel1.Location")));
            this.okCancelPanel1.Name = "okCancelPanel1";
            this.okCancelPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okCancelPanel1.RightToLeft")));
            this.okCancelPanel1.Size = ((System.Drawing.Size)(resources.GetObject("okCancelPanel1.Size")));
            this.okCancelPanel1.TabIndex = ((int)(resources.GetObject("okCancelPanel1.TabIndex")));
            this.okCancelPanel1.Visible = ((bool)(resources.GetObject("okCancelPanel1.Visible")));
            // 
            // OcvFontMainDialog
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.okCancelPanel1);
            this.Controls.Add(this.ctlOcvFontMain);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "OcvFontMainDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OcvFontMainDialog_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OcvFontMainDialog_HelpRequested);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events

        private void OcvFontMainDialog_Closing(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            // e.Cancel is never set here, so this handler cannot keep the dialog open.
            this.ctlOcvFontMain.OnClose(this.DialogResult);
        }

        private void OcvFontMainDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Cognex.InSight.Controls.SolmetorHelpProvider.ShowHelp(hlpevent, Strings.OcvOcrFontTrainingDialogHelpTopic());
        }

        #endregion

        #region Member Variables

        private OcvFontMainControl ctlOcvFontMain;
        private System.ComponentModel.Container components;
        private OkCancelPanel okCancelPanel1;
        #endregion
    }
}
