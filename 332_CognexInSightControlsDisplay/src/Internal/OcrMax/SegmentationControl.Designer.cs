namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    partial class SegmentationControl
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
            // Detaches the controller's handlers from the connection so it no longer raises events here.
            if (disposing)
            {
                this.InSight = null;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SegmentationControl));
            this.panelArguments = new Telerik.WinControls.UI.RadScrollablePanel();
            this.HelpGroupBox = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelHelpName = new System.Windows.Forms.Label();
            this.labelHelpDescription = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonExportToCell = new Cognex.InSight.Controls.UI.Button();
            this.labelSettingsExported = new System.Windows.Forms.Label();
            this.buttonReset = new Cognex.InSight.Controls.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.panelArguments)).BeginInit();
            this.panelArguments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HelpGroupBox)).BeginInit();
            this.HelpGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonExportToCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonReset)).BeginInit();
            this.SuspendLayout();
            // 
            // panelArguments
            // 
            resources.ApplyResources(this.panelArguments, "panelArguments");
            this.panelArguments.Name = "panelArguments";
            // 
            // panelArguments.PanelContainer
            // 
            resources.ApplyResources(this.panelArguments.PanelContainer, "panelArguments.PanelContainer");
            this.panelArguments.SizeChanged += new System.EventHandler(this.panelArguments_SizeChanged);
            // 
            // HelpGroupBox
            // 
            this.HelpGroupBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.HelpGroupBox.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.HelpGroupBox, "HelpGroupBox");
            this.HelpGroupBox.Name = "HelpGroupBox";
            this.HelpGroupBox.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.labelHelpName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelHelpDescription, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // labelHelpName
            // 
            resources.ApplyResources(this.labelHelpName, "labelHelpName");
            this.labelHelpName.Name = "labelHelpName";
            // 
            // labelHelpDescription
            // 
            resources.ApplyResources(this.labelHelpDescription, "labelHelpDescription");
            this.labelHelpDescription.Name = "labelHelpDescription";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.HelpGroupBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelArguments, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.buttonExportToCell);
            this.flowLayoutPanel1.Controls.Add(this.labelSettingsExported);
            this.flowLayoutPanel1.Controls.Add(this.buttonReset);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // buttonExportToCell
            // 
            resources.ApplyResources(this.buttonExportToCell, "buttonExportToCell");
            this.buttonExportToCell.Name = "buttonExportToCell";
            this.buttonExportToCell.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonExportToCell.Click += new System.EventHandler(this.buttonExportToCell_Click);
            // 
            // labelSettingsExported
            // 
            resources.ApplyResources(this.labelSettingsExported, "labelSettingsExported");
            this.labelSettingsExported.Name = "labelSettingsExported";
			resources.ApplyResources(this.buttonReset, "buttonReset");
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
            // SegmentationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SegmentationControl";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SegmentationControl_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelArguments)).EndInit();
            this.panelArguments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HelpGroupBox)).EndInit();
            this.HelpGroupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonExportToCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonReset)).EndInit();
            this.ResumeLayout(false);
		}
        #endregion Component Designer generated code

        private Cognex.InSight.Controls.UI.GroupBox HelpGroupBox;
        private System.Windows.Forms.Label labelHelpName;
        private System.Windows.Forms.Label labelHelpDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Cognex.InSight.Controls.UI.Button buttonExportToCell;
        private System.Windows.Forms.Label labelSettingsExported;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.UI.RadScrollablePanel panelArguments;
        private Cognex.InSight.Controls.UI.Button buttonReset;
	}
}
