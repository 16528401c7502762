namespace Cognex.InSight.Validation
{
    partial class SetupControl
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
            this.treeSetups = new System.Windows.Forms.TreeView();
            this.imgSetups = new System.Windows.Forms.ImageList(this.components);
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.grpSymbols = new System.Windows.Forms.GroupBox();
            this.treeSymbols = new System.Windows.Forms.TreeView();
            this.imgSymbols = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAddSetup = new System.Windows.Forms.Button();
            this.grpSetup = new System.Windows.Forms.GroupBox();
            this.btnRename = new System.Windows.Forms.Button();
            this.grpSymbols.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeSetups
            // 
            this.treeSetups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeSetups.HideSelection = false;
            this.treeSetups.ImageIndex = 0;
            this.treeSetups.ImageList = this.imgSetups;
            this.treeSetups.LabelEdit = true;
            this.treeSetups.Location = new System.Drawing.Point(306, 22);
            this.treeSetups.Name = "treeSetups";
            this.treeSetups.PathSeparator = ".";
            this.treeSetups.SelectedImageIndex = 0;
            this.treeSetups.Size = new System.Drawing.Size(374, 215);
            this.treeSetups.TabIndex = 25;
            this.treeSetups.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeSetups_AfterLabelEdit);
            this.treeSetups.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeSetups_AfterSelect);
            // 
            // imgSetups
            // 
            this.imgSetups.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgSetups.ImageSize = new System.Drawing.Size(16, 16);
            this.imgSetups.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Location = new System.Drawing.Point(189, 22);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(111, 23);
            this.btnAddFolder.TabIndex = 24;
            this.btnAddFolder.Text = "Add Folder";
            this.btnAddFolder.UseVisualStyleBackColor = true;
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // grpSymbols
            // 
            this.grpSymbols.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpSymbols.Controls.Add(this.treeSymbols);
            this.grpSymbols.Location = new System.Drawing.Point(8, 3);
            this.grpSymbols.Name = "grpSymbols";
            this.grpSymbols.Size = new System.Drawing.Size(175, 397);
            this.grpSymbols.TabIndex = 23;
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
            this.treeSymbols.Size = new System.Drawing.Size(163, 372);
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
            this.btnDelete.Location = new System.Drawing.Point(189, 109);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(111, 23);
            this.btnDelete.TabIndex = 22;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddSetup
            // 
            this.btnAddSetup.Location = new System.Drawing.Point(189, 51);
            this.btnAddSetup.Name = "btnAddSetup";
            this.btnAddSetup.Size = new System.Drawing.Size(111, 23);
            this.btnAddSetup.TabIndex = 21;
            this.btnAddSetup.Text = "Add Setup";
            this.btnAddSetup.UseVisualStyleBackColor = true;
            this.btnAddSetup.Click += new System.EventHandler(this.btnAddSetup_Click);
            // 
            // grpSetup
            // 
            this.grpSetup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSetup.Location = new System.Drawing.Point(306, 243);
            this.grpSetup.Name = "grpSetup";
            this.grpSetup.Size = new System.Drawing.Size(374, 157);
            this.grpSetup.TabIndex = 20;
            this.grpSetup.TabStop = false;
            this.grpSetup.Text = "Setup";
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(189, 80);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(111, 23);
            this.btnRename.TabIndex = 26;
            this.btnRename.Text = "Rename";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // SetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.treeSetups);
            this.Controls.Add(this.btnAddFolder);
            this.Controls.Add(this.grpSymbols);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAddSetup);
            this.Controls.Add(this.grpSetup);
            this.Name = "ValidationSetupControl";
            this.Size = new System.Drawing.Size(691, 409);
            this.grpSymbols.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView treeSetups;
        private System.Windows.Forms.Button btnAddFolder;
        private System.Windows.Forms.GroupBox grpSymbols;
        private System.Windows.Forms.TreeView treeSymbols;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAddSetup;
        private System.Windows.Forms.GroupBox grpSetup;
        private System.Windows.Forms.ImageList imgSetups;
        private System.Windows.Forms.ImageList imgSymbols;
        private System.Windows.Forms.Button btnRename;
    }
}
