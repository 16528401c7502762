/*
 * A WinForms options page for editing a low and a high image saturation level, each capped at 255
 * by the designer, that hands all of its logic to an InSightDisplayOptionsController created in
 * the constructor. Value changes, text changes and focus loss on either numeric edit are passed to
 * the controller. The controller drives the page back through the IDisplayOptionsView members: the
 * levels, the two bounds, FireOptionsChanged and ShowMessageBox. Options, Explorer, Init,
 * RestoreDefaults and Apply only delegate to the controller, and InitializeComponent must run
 * first because the edits it creates are used by the handlers wired afterwards.
 */
using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Common;
    using Cognex.Explorer;
    using Cognex.Explorer.Diagnostics;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Controls.Display.Resources;
    using System.ComponentModel;
    
    internal class InSightDisplayOptionsControl : OptionsControl, IDisplayOptionsView
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit Dispose call and are skipped on
            // the finalizer path.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InSightDisplayOptionsControl));
            this.grpImageSaturation = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.updHighSaturationLevel = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblLowSaturationLevel = new System.Windows.Forms.Label();
            this.updLowSaturationLevel = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblHighSaturationLevel = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grpImageSaturation)).BeginInit();
            this.grpImageSaturation.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updHighSaturationLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updLowSaturationLevel)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpImageSaturation
            // 
            this.grpImageSaturation.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpImageSaturation.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpImageSaturation, "grpImageSaturation");
            this.grpImageSaturation.Name = "grpImageSaturation";
            this.grpImageSaturation.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpImageSaturation.RootElement.Padding")));
            this.grpImageSaturation.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.updHighSaturationLevel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblLowSaturationLevel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.updLowSaturationLevel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblHighSaturationLevel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // updHighSaturationLevel
            // 
            resources.ApplyResources(this.updHighSaturationLevel, "updHighSaturationLevel");
            this.updHighSaturationLevel.AutoCommitOnTextChanged = false;
            this.updHighSaturationLevel.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.updHighSaturationLevel.Name = "updHighSaturationLevel";
            this.updHighSaturationLevel.TabStop = false;
            this.updHighSaturationLevel.ValueChanged += new System.EventHandler(this.updHighSaturationLevel_ValueChanged);
            this.updHighSaturationLevel.Leave += new System.EventHandler(this.updHighSaturationLevel_Leave);
            // 
            // lblLowSaturationLevel
            // 
            resources.ApplyResources(this.lblLowSaturationLevel, "lblLowSaturationLevel");
            this.lblLowSaturationLevel.Name = "lblLowSaturationLevel";
            // 
            // updLowSaturationLevel
            // 
            resources.ApplyResources(this.updLowSaturationLevel, "updLowSaturationLevel");
            this.updLowSaturationLevel.AutoCommitOnTextChanged = false;
            this.updLowSaturationLevel.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.updLowSaturationLevel.Name = "updLowSaturationLevel";
            this.updLowSaturationLevel.TabStop = false;
            this.updLowSaturationLevel.ValueChanged += new System.EventHandler(this.updLowSaturationLevel_ValueChanged);
            this.updLowSaturationLevel.Leave += new System.EventHandler(this.updLowSaturationLevel_Leave);
            // 
            // lblHighSaturationLevel
            // 
            resources.ApplyResources(this.lblHighSaturationLevel, "lblHighSaturationLevel");
            this.lblHighSaturationLevel.Name = "lblHighSaturationLevel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.grpImageSaturation, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // InSightDisplayOptionsControl
            // 
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "InSightDisplayOptionsControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.grpImageSaturation)).EndInit();
            this.grpImageSaturation.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updHighSaturationLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updLowSaturationLevel)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public InSightDisplayOptionsControl()
        {
            InitializeComponent();

            // TextChanged is wired here in code, next to the designer's ValueChanged and Leave
            // handlers, so the controller is also told about each text edit.
            updLowSaturationLevel.TextChanged += updLowSaturationLevel_TextChanged;
            updHighSaturationLevel.TextChanged += updHighSaturationLevel_TextChanged;

            // The controller is created once and is never replaced, which is why the field is
            // readonly.
            mController = new InSightDisplayOptionsController(this);
        }

        /// <summary>
        /// Declared with new, so only a reference typed as this class reaches the controller's
        /// options; a reference typed as OptionsControl gets the base member.
        /// </summary>
        public new InSightDisplayOptions Options
        {
            get { return mController.Options; }
            set { mController.Options = value; }
        }

        public new ISolmetorExplorer Explorer
        {
            get { return mController.Explorer; }
            set { mController.Explorer = value; }
        }

        public override string Category
        {
            get { return InSightDisplay.ImageDisplayCategory; }
        }


        public override void Init()
        {
            mController.Init();
        }

        public override void RestoreDefaults()
        {
            mController.RestoreDefaults();
        }

        public override void Apply()
        {
            mController.Apply();
        }

        #region IDisplayOptionsView Members

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte LowSaturationLevel
        {
            // Value is a decimal, and the cast to byte relies on the edit's range staying within 0
            // to 255; the designer sets Maximum to 255.
            get { return (byte)updLowSaturationLevel.Value; }
            set { updLowSaturationLevel.Value = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte HighSaturationLevel
        {
            get { return (byte)updHighSaturationLevel.Value; }
            set { updHighSaturationLevel.Value = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte LowSaturationMax
        {
            // Sets the low edit's upper bound. Together with HighSaturationMin, which sets the
            // high edit's lower bound, this lets the view limit each edit relative to the other.
            get { return (byte)updLowSaturationLevel.Maximum; }
            set { updLowSaturationLevel.Maximum = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte HighSaturationMin
        {
            get { return (byte)updHighSaturationLevel.Minimum; }
            set { updHighSaturationLevel.Minimum = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireOptionsChanged()
        {
            // Raises the base class's options-changed notification for the controller.
            OnOptionsChanged();
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorDialogResult ShowMessageBox(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
        {
            // The message box is shown with the hosting form as its owner.
            return SolmetorMessageBox.Show(ParentForm, message, caption, buttons, icon);
        }

        #endregion

        private void updLowSaturationLevel_ValueChanged(object sender, EventArgs e)
        {
            // Every committed value change is passed on as a byte, with the same cast used by the
            // LowSaturationLevel getter.
            mController.OnLowSaturationLevelChanged((byte)updLowSaturationLevel.Value);
        }

        private void updHighSaturationLevel_ValueChanged(object sender, EventArgs e)
        {
            mController.OnHighSaturationLevelChanged((byte)updHighSaturationLevel.Value);
        }

        private void updLowSaturationLevel_Leave(object sender, EventArgs e)
        {
            // Focus loss hands over the value as it stands when the user leaves the edit.
            mController.OnLowSaturationLevelLeave((byte)updLowSaturationLevel.Value);
        }

        private void updHighSaturationLevel_Leave(object sender, EventArgs e)
        {
            mController.OnHighSaturationLevelLeave((byte)updHighSaturationLevel.Value);
        }

        private void updLowSaturationLevel_TextChanged(object sender, EventArgs e)
        {
            // Hands over no value, only the fact that the text changed.
            mController.OnLowSaturationLevelTextChanged();
        }

        private void updHighSaturationLevel_TextChanged(object sender, EventArgs e)
        {
            mController.OnHighSaturationLevelTextChanged();
        }

        private readonly InSightDisplayOptionsController mController;
        private UI.NumericEdit updHighSaturationLevel;
        private UI.NumericEdit updLowSaturationLevel;
        private System.Windows.Forms.Label lblHighSaturationLevel;
        private System.Windows.Forms.Label lblLowSaturationLevel;
        private UI.GroupBox grpImageSaturation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
