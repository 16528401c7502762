namespace Cognex.InSight.Validation
{
    partial class AssertionsControl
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeAssertions = new System.Windows.Forms.TreeView();
            this.imgAssertions = new System.Windows.Forms.ImageList(this.components);
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.grpSymbols = new System.Windows.Forms.GroupBox();
            this.treeSymbols = new System.Windows.Forms.TreeView();
            this.imgSymbols = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAddAssertion = new System.Windows.Forms.Button();
            this.grpAssertion = new System.Windows.Forms.GroupBox();
            this.cboAssertionType = new System.Windows.Forms.ComboBox();
            this.lblAssertionType = new System.Windows.Forms.Label();
            this.btnAddSettings = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.grpSymbols.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeAssertions
            // 
            this.treeAssertions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.treeAssertions.HideSelection = false;
            this.treeAssertions.ImageIndex = 0;
            this.treeAssertions.ImageList = this.imgAssertions;
            this.treeAssertions.LabelEdit = true;
            this.treeAssertions.Location = new System.Drawing.Point(301, 22);
            this.treeAssertions.Name = "treeAssertions";
            this.treeAssertions.PathSeparator = ".";
            this.treeAssertions.SelectedImageIndex = 0;
            this.treeAssertions.Size = new System.Drawing.Size(469, 155);
            this.treeAssertions.TabIndex = 19;
            this.treeAssertions.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeAssertions_AfterLabelEdit);
            this.treeAssertions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeAssertions_AfterSelect);
            // 
            // imgAssertions
            // 
            this.imgAssertions.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgAssertions.ImageSize = new System.Drawing.Size(16, 16);
            this.imgAssertions.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Location = new System.Drawing.Point(184, 22);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(111, 23);
            this.btnAddFolder.TabIndex = 18;
            this.btnAddFolder.Text = "Add Folder";
            this.btnAddFolder.UseVisualStyleBackColor = true;
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // grpSymbols
            // 
            this.grpSymbols.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left));
            this.grpSymbols.Controls.Add(this.treeSymbols);
            this.grpSymbols.Location = new System.Drawing.Point(3, 3);
            this.grpSymbols.Name = "grpSymbols";
            this.grpSymbols.Size = new System.Drawing.Size(175, 370);
            this.grpSymbols.TabIndex = 17;
            this.grpSymbols.TabStop = false;
            this.grpSymbols.Text = "Symbols";
            // 
            // treeSymbols
            // 
            this.treeSymbols.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeSymbols.HideSelection = false;
            this.treeSymbols.ImageIndex = 0;
            this.treeSymbols.ImageList = this.imgSymbols;
            this.treeSymbols.Location = new System.Drawing.Point(6, 19);
            this.treeSymbols.Name = "treeSymbols";
            this.treeSymbols.PathSeparator = ".";
            this.treeSymbols.SelectedImageIndex = 0;
            this.treeSymbols.Size = new System.Drawing.Size(163, 345);
            this.treeSymbols.TabIndex = 2;
            this.treeSymbols.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeSymbols_AfterSelect);
            // 
            // imgSymbols
            // 
            this.imgSymbols.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgSymbols.ImageSize = new System.Drawing.Size(16, 16);
            this.imgSymbols.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(184, 109);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(111, 23);
            this.btnDelete.TabIndex = 16;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddAssertion
            // 
            this.btnAddAssertion.Location = new System.Drawing.Point(184, 51);
            this.btnAddAssertion.Name = "btnAddAssertion";
            this.btnAddAssertion.Size = new System.Drawing.Size(111, 23);
            this.btnAddAssertion.TabIndex = 15;
            this.btnAddAssertion.Text = "Add Assertion";
            this.btnAddAssertion.UseVisualStyleBackColor = true;
            this.btnAddAssertion.Click += new System.EventHandler(this.btnAddAssertion_Click);
            // 
            // grpAssertion
            // 
            this.grpAssertion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAssertion.Location = new System.Drawing.Point(301, 214);
            this.grpAssertion.Name = "grpAssertion";
            this.grpAssertion.Size = new System.Drawing.Size(469, 159);
            this.grpAssertion.TabIndex = 14;
            this.grpAssertion.TabStop = false;
            this.grpAssertion.Text = "Assertion";
            // 
            // cboAssertionType
            // 
            this.cboAssertionType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboAssertionType.FormattingEnabled = true;
            this.cboAssertionType.Items.AddRange(new object[] {
            "Is True",
            "Is Less Than",
            "Is Greater Than",
            "Is In Range"});
            this.cboAssertionType.Location = new System.Drawing.Point(399, 187);
            this.cboAssertionType.Name = "cboAssertionType";
            this.cboAssertionType.Size = new System.Drawing.Size(116, 21);
            this.cboAssertionType.TabIndex = 20;
            this.cboAssertionType.SelectedIndexChanged += new System.EventHandler(this.cboAssertionType_SelectedIndexChanged);
            // 
            // lblAssertionType
            // 
            this.lblAssertionType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblAssertionType.Location = new System.Drawing.Point(301, 187);
            this.lblAssertionType.Name = "lblAssertionType";
            this.lblAssertionType.Size = new System.Drawing.Size(92, 21);
            this.lblAssertionType.TabIndex = 21;
            this.lblAssertionType.Text = "Assertion Type";
            this.lblAssertionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAssertionType.Click += new System.EventHandler(this.lblAssertionType_Click);
            // 
            // btnAddSettings
            // 
            this.btnAddSettings.Location = new System.Drawing.Point(184, 214);
            this.btnAddSettings.Name = "btnAddSettings";
            this.btnAddSettings.Size = new System.Drawing.Size(111, 23);
            this.btnAddSettings.TabIndex = 22;
            this.btnAddSettings.Text = "Add Settings";
            this.btnAddSettings.UseVisualStyleBackColor = true;
            this.btnAddSettings.Click += new System.EventHandler(this.btnAddSettings_Click);
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(184, 80);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(111, 23);
            this.btnRename.TabIndex = 23;
            this.btnRename.Text = "Rename";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // AssertionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnAddSettings);
            this.Controls.Add(this.lblAssertionType);
            this.Controls.Add(this.cboAssertionType);
            this.Controls.Add(this.treeAssertions);
            this.Controls.Add(this.btnAddFolder);
            this.Controls.Add(this.grpSymbols);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAddAssertion);
            this.Controls.Add(this.grpAssertion);
            this.Name = "AssertionsControl";
            this.Size = new System.Drawing.Size(778, 385);
            this.grpSymbols.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeAssertions;
        private System.Windows.Forms.Button btnAddFolder;
        private System.Windows.Forms.GroupBox grpSymbols;
        private System.Windows.Forms.TreeView treeSymbols;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAddAssertion;
        private System.Windows.Forms.GroupBox grpAssertion;
        private System.Windows.Forms.ImageList imgSymbols;
        private System.Windows.Forms.ComboBox cboAssertionType;
        private System.Windows.Forms.ImageList imgAssertions;
        private System.Windows.Forms.Label lblAssertionType;
        private System.Windows.Forms.Button btnAddSettings;
        private System.Windows.Forms.Button btnRename;
    }
}
