namespace Cognex.InSight.EZBuilderView.Protocols
{
    partial class FormatOutputStringControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatOutputStringControl));
            this.txtSerialFormattedString = new Telerik.WinControls.UI.RadTextBoxControl();
            this.btnFormatString = new Cognex.InSight.Controls.UI.Button();
            this.lblFormattedString2 = new Cognex.InSight.Controls.UI.Label();
            this.lblSerialCharCount = new Cognex.InSight.Controls.UI.Label();
            this.lblCharacters2 = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialFormattedString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialCharCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSerialFormattedString
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtSerialFormattedString, 2);
            resources.ApplyResources(this.txtSerialFormattedString, "txtSerialFormattedString");
            this.txtSerialFormattedString.IsReadOnly = true;
            this.txtSerialFormattedString.Multiline = true;
            this.txtSerialFormattedString.Name = "txtSerialFormattedString";
            // 
            // btnFormatString
            // 
            this.btnFormatString.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFormatString, "btnFormatString");
            this.btnFormatString.Name = "btnFormatString";
            this.btnFormatString.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnFormatString.Click += new System.EventHandler(this.btnFormatString_Click);
            // 
            // lblFormattedString2
            // 
            resources.ApplyResources(this.lblFormattedString2, "lblFormattedString2");
            this.lblFormattedString2.BackColor = System.Drawing.Color.Transparent;
            this.lblFormattedString2.Name = "lblFormattedString2";
            // 
            // lblSerialCharCount
            // 
            resources.ApplyResources(this.lblSerialCharCount, "lblSerialCharCount");
            this.lblSerialCharCount.BackColor = System.Drawing.Color.Transparent;
            this.lblSerialCharCount.Name = "lblSerialCharCount";
            // 
            // lblCharacters2
            // 
            resources.ApplyResources(this.lblCharacters2, "lblCharacters2");
            this.lblCharacters2.BackColor = System.Drawing.Color.Transparent;
            this.lblCharacters2.Name = "lblCharacters2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSerialFormattedString, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnFormatString, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblFormattedString2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCharacters2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblSerialCharCount, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // FormatOutputStringControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormatOutputStringControl";
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialFormattedString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFormatString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerialCharCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadTextBoxControl txtSerialFormattedString;
        private Cognex.InSight.Controls.UI.Button btnFormatString;
        private Cognex.InSight.Controls.UI.Label lblFormattedString2;
        private Cognex.InSight.Controls.UI.Label lblSerialCharCount;
        private Cognex.InSight.Controls.UI.Label lblCharacters2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
