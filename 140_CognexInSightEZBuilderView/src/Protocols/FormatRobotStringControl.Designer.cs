namespace Cognex.InSight.EZBuilderView.Protocols
{
    partial class FormatRobotStringControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatRobotStringControl));
            this.lblEncodedLocationResult = new Cognex.InSight.Controls.UI.Label();
            this.lblEncodedLocation = new Cognex.InSight.Controls.UI.Label();
            this.txtRobotFormattedString = new Telerik.WinControls.UI.RadTextBoxControl();
            this.cboFeature = new Cognex.InSight.Controls.UI.DropDownList();
            this.btnCustomFormat = new Cognex.InSight.Controls.UI.Button();
            this.lblPositionName = new Cognex.InSight.Controls.UI.Label();
            this.lblRobotCharCount = new Cognex.InSight.Controls.UI.Label();
            this.lblFormattedString = new Cognex.InSight.Controls.UI.Label();
            this.lblCharacters = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocationResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRobotFormattedString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFeature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCustomFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPositionName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRobotCharCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEncodedLocationResult
            // 
            resources.ApplyResources(this.lblEncodedLocationResult, "lblEncodedLocationResult");
            this.lblEncodedLocationResult.BackColor = System.Drawing.Color.Transparent;
            this.lblEncodedLocationResult.Name = "lblEncodedLocationResult";
            // 
            // lblEncodedLocation
            // 
            resources.ApplyResources(this.lblEncodedLocation, "lblEncodedLocation");
            this.lblEncodedLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblEncodedLocation.Name = "lblEncodedLocation";
            // 
            // txtRobotFormattedString
            // 
            this.txtRobotFormattedString.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtRobotFormattedString, "txtRobotFormattedString");
            this.txtRobotFormattedString.IsReadOnly = true;
            this.txtRobotFormattedString.Multiline = true;
            this.txtRobotFormattedString.Name = "txtRobotFormattedString";
            // 
            // cboFeature
            // 
            resources.ApplyResources(this.cboFeature, "cboFeature");
            this.cboFeature.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFeature.Name = "cboFeature";
            // 
            // btnCustomFormat
            // 
            this.btnCustomFormat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCustomFormat, "btnCustomFormat");
            this.btnCustomFormat.Name = "btnCustomFormat";
            this.btnCustomFormat.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCustomFormat.Click += new System.EventHandler(this.btnCustomFormat_Click);
            // 
            // lblPositionName
            // 
            this.lblPositionName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPositionName, "lblPositionName");
            this.lblPositionName.Name = "lblPositionName";
            // 
            // lblRobotCharCount
            // 
            resources.ApplyResources(this.lblRobotCharCount, "lblRobotCharCount");
            this.lblRobotCharCount.BackColor = System.Drawing.Color.Transparent;
            this.lblRobotCharCount.Name = "lblRobotCharCount";
            // 
            // lblFormattedString
            // 
            resources.ApplyResources(this.lblFormattedString, "lblFormattedString");
            this.lblFormattedString.BackColor = System.Drawing.Color.Transparent;
            this.lblFormattedString.Name = "lblFormattedString";
            // 
            // lblCharacters
            // 
            resources.ApplyResources(this.lblCharacters, "lblCharacters");
            this.lblCharacters.BackColor = System.Drawing.Color.Transparent;
            this.lblCharacters.Name = "lblCharacters";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblPositionName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRobotFormattedString, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cboFeature, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblEncodedLocationResult, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCustomFormat, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblEncodedLocation, 4, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.lblFormattedString, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblCharacters, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblRobotCharCount, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // FormatRobotStringControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormatRobotStringControl";
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocationResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRobotFormattedString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFeature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCustomFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPositionName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRobotCharCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Cognex.InSight.Controls.UI.Label lblEncodedLocationResult;
        private Cognex.InSight.Controls.UI.Label lblEncodedLocation;
        private Telerik.WinControls.UI.RadTextBoxControl txtRobotFormattedString;
        private Cognex.InSight.Controls.UI.DropDownList cboFeature;
        private Cognex.InSight.Controls.UI.Button btnCustomFormat;
        private Cognex.InSight.Controls.UI.Label lblPositionName;
        private Cognex.InSight.Controls.UI.Label lblRobotCharCount;
        private Cognex.InSight.Controls.UI.Label lblFormattedString;
        private Cognex.InSight.Controls.UI.Label lblCharacters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
