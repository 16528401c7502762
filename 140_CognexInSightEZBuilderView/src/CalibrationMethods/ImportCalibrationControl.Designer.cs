using Cognex.InSight.Controls.UI;
namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    partial class ImportCalibrationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCalibrationControl));
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFileName = new Cognex.InSight.Controls.UI.Label();
            this.cboFileName = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblUnits = new Cognex.InSight.Controls.UI.Label();
            this.cboUnits = new Cognex.InSight.Controls.UI.DropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnits)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblFileName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboFileName, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblUnits, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboUnits, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblFileName.Name = "lblFileName";
            // 
            // cboFileName
            // 
            resources.ApplyResources(this.cboFileName, "cboFileName");
            this.cboFileName.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFileName.Name = "cboFileName";
            this.cboFileName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboFileName_SelectedIndexChanged);
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.BackColor = System.Drawing.Color.Transparent;
            this.lblUnits.Name = "lblUnits";
            // 
            // cboUnits
            // 
            resources.ApplyResources(this.cboUnits, "cboUnits");
            this.cboUnits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboUnits_SelectedIndexChanged);
            // 
            // ImportCalibrationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ImportCalibrationControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUnits)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Label lblFileName;
        private DropDownList cboFileName;
        private Label lblUnits;
        private DropDownList cboUnits;
    }
}
