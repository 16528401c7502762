#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Controls;

#endregion Using Directives

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    partial class SelectCalibrationFeatures : IHaveLayoutConstraints
    {
        #region Control Declarations

        private IContainer components;
        private Cognex.InSight.Controls.UI.GroupBox grpOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.Button btnOK;
        private Cognex.InSight.Controls.UI.Button btnCancel;
        private Cognex.InSight.Controls.UI.CheckBox chkAutoExtract;
        private Cognex.InSight.Controls.UI.Label lblInstructions;

        internal event EventHandler AutoExtractChanged;

        internal event EventHandler OkClicked;

        internal event EventHandler CancelClicked;

        internal SelectCalibrationFeatures()
        {
            InitializeComponent();

            // Don't remove this
            var colors = EasyBuilderControlFactory.SimpleColorScheme;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool AutoExtract
        {
            get
            {
                return chkAutoExtract.Checked;
            }

            set
            {
                chkAutoExtract.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string Instructions
        {
            get
            {
                return lblInstructions.Text;
            }

            set
            {
                lblInstructions.Text = value;
            }
        }

        #endregion Control Declarations

        #region Event Handles

        private void chkAutoExtract_CheckedChanged(object sender, EventArgs e)
        {
            if (AutoExtractChanged != null) AutoExtractChanged(this, EventArgs.Empty);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (OkClicked != null) OkClicked(this, EventArgs.Empty);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null) CancelClicked(this, EventArgs.Empty);
        }

        #endregion Event Handles

        #region Other Implementations
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Other Implementations

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectCalibrationFeatures));
            this.grpOkCancel = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.chkAutoExtract = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblInstructions = new Cognex.InSight.Controls.UI.Label();
            ((ISupportInitialize)(this.grpOkCancel)).BeginInit();
            this.grpOkCancel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.btnOK)).BeginInit();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            ((ISupportInitialize)(this.chkAutoExtract)).BeginInit();
            ((ISupportInitialize)(this.lblInstructions)).BeginInit();
            this.SuspendLayout();
            // 
            // grpOkCancel
            // 
            this.grpOkCancel.AccessibleRole = AccessibleRole.Grouping;
            this.grpOkCancel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpOkCancel, "grpOkCancel");
            this.grpOkCancel.Name = "grpOkCancel";
            this.grpOkCancel.RootElement.Padding = ((Padding)(resources.GetObject("grpOkCancel.RootElement.Padding")));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkAutoExtract, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInstructions, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // chkAutoExtract
            // 
            resources.ApplyResources(this.chkAutoExtract, "chkAutoExtract");
            this.tableLayoutPanel1.SetColumnSpan(this.chkAutoExtract, 4);
            this.chkAutoExtract.Name = "chkAutoExtract";
            this.chkAutoExtract.CheckedChanged += new EventHandler(this.chkAutoExtract_CheckedChanged);
            // 
            // lblInstructions
            // 
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.lblInstructions, 4);
            this.lblInstructions.Name = "lblInstructions";
            // 
            // SelectCalibrationFeatures
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpOkCancel);
            this.Name = "SelectCalibrationFeatures";
            ((ISupportInitialize)(this.grpOkCancel)).EndInit();
            this.grpOkCancel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.btnOK)).EndInit();
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            ((ISupportInitialize)(this.chkAutoExtract)).EndInit();
            ((ISupportInitialize)(this.lblInstructions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
