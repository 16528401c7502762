namespace Cognex.InSight.EZBuilderView.Protocols
{
    partial class FormatRobotStringControl2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatRobotStringControl2));
            this.lblEncodedLocationResult = new Cognex.InSight.Controls.UI.Label();
            this.lblEncodedLocation = new Cognex.InSight.Controls.UI.Label();
            this.txtRobotFormattedString = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lblRobotCharCount = new Cognex.InSight.Controls.UI.Label();
            this.lblFormattedString = new Cognex.InSight.Controls.UI.Label();
            this.lblCharacters = new Cognex.InSight.Controls.UI.Label();
            this.lblFixtures = new Cognex.InSight.Controls.UI.Label();
            this.lstFixtures = new Cognex.InSight.Controls.UI.ListBox();
            this.btnUp = new Cognex.InSight.Controls.UI.Button();
            this.btnDown = new Cognex.InSight.Controls.UI.Button();
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnRemove = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocationResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRobotFormattedString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRobotCharCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFixtures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFixtures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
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
            // lblFixtures
            // 
            resources.ApplyResources(this.lblFixtures, "lblFixtures");
            this.lblFixtures.BackColor = System.Drawing.Color.Transparent;
            this.lblFixtures.Name = "lblFixtures";
            // 
            // lstFixtures
            // 
            resources.ApplyResources(this.lstFixtures, "lstFixtures");
            this.lstFixtures.Name = "lstFixtures";
            this.lstFixtures.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.lstFixtures_SelectedIndexChanged);
            // 
            // btnUp
            // 
            this.btnUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblFixtures, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFormattedString, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstFixtures, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtRobotFormattedString, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblRobotCharCount, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblEncodedLocationResult, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCharacters, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnDown, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblEncodedLocation, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnUp, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnRemove, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // FormatRobotStringControl2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormatRobotStringControl2";
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocationResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEncodedLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRobotFormattedString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRobotCharCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFormattedString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCharacters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFixtures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFixtures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.InSight.Controls.UI.Label lblEncodedLocationResult;
        private Cognex.InSight.Controls.UI.Label lblEncodedLocation;
        private Telerik.WinControls.UI.RadTextBoxControl txtRobotFormattedString;
        private Cognex.InSight.Controls.UI.Label lblRobotCharCount;
        private Cognex.InSight.Controls.UI.Label lblFormattedString;
        private Cognex.InSight.Controls.UI.Label lblCharacters;
        private Cognex.InSight.Controls.UI.Label lblFixtures;
        private Cognex.InSight.Controls.UI.ListBox lstFixtures;
        private Cognex.InSight.Controls.UI.Button btnUp;
        private Cognex.InSight.Controls.UI.Button btnDown;
        private Cognex.InSight.Controls.UI.Button btnAdd;
        private Cognex.InSight.Controls.UI.Button btnRemove;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
