#pragma warning disable 1591, 0618

namespace Cognex.VisionPro.Implementation
{
    partial class CogScriptEditor
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCompile = new System.Windows.Forms.Button();
            this.btnAddRef = new System.Windows.Forms.Button();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.lvErrors = new System.Windows.Forms.ListView();
            this.colError = new System.Windows.Forms.ColumnHeader();
            this.colLineNum = new System.Windows.Forms.ColumnHeader();
            this.btnUndo = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.qwSrcEdit = new QWhale.Editor.SyntaxEdit(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCompile
            // 
            this.btnCompile.Location = new System.Drawing.Point(296, 8);
            this.btnCompile.Name = "btnCompile";
            this.btnCompile.Size = new System.Drawing.Size(80, 42);
            this.btnCompile.TabIndex = 2;
            this.btnCompile.Text = "Compile";
            this.btnCompile.Click += new System.EventHandler(this.btnCompile_Click);
            // 
            // btnAddRef
            // 
            this.btnAddRef.Location = new System.Drawing.Point(600, 8);
            this.btnAddRef.Name = "btnAddRef";
            this.btnAddRef.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnAddRef.Size = new System.Drawing.Size(132, 42);
            this.btnAddRef.TabIndex = 3;
            this.btnAddRef.Text = "Add/Remove References";
            this.btnAddRef.Click += new System.EventHandler(this.btnAddRef_Click);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Location = new System.Drawing.Point(510, 8);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(84, 42);
            this.btnAdvanced.TabIndex = 5;
            this.btnAdvanced.Text = "Advanced";
            this.btnAdvanced.Visible = false;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // lvErrors
            // 
            this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colError,
            this.colLineNum});
            this.lvErrors.FullRowSelect = true;
            this.lvErrors.Location = new System.Drawing.Point(8, 504);
            this.lvErrors.MultiSelect = false;
            this.lvErrors.Name = "lvErrors";
            this.lvErrors.ShowItemToolTips = true;
            this.lvErrors.Size = new System.Drawing.Size(736, 96);
            this.lvErrors.TabIndex = 4;
            this.lvErrors.UseCompatibleStateImageBehavior = false;
            this.lvErrors.View = System.Windows.Forms.View.Details;
            this.lvErrors.ItemActivate += new System.EventHandler(this.lvErrors_ItemActivate);
            // 
            // colError
            // 
            this.colError.Text = "Error";
            this.colError.Width = 666;
            // 
            // colLineNum
            // 
            this.colLineNum.Text = "Line";
            this.colLineNum.Width = 44;
            // 
            // btnUndo
            // 
            this.btnUndo.Location = new System.Drawing.Point(0, 8);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(96, 42);
            this.btnUndo.TabIndex = 1;
            this.btnUndo.Text = "Undo Current Edits";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnRefresh);
            this.groupBox1.Controls.Add(this.btnUndo);
            this.groupBox1.Controls.Add(this.btnAdvanced);
            this.groupBox1.Controls.Add(this.btnAddRef);
            this.groupBox1.Controls.Add(this.btnCompile);
            this.groupBox1.Location = new System.Drawing.Point(8, 452);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(736, 50);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.SizeChanged += new System.EventHandler(this.groupBox1_SizeChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(102, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(84, 42);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "Remove Script";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(192, 8);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 42);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "Refresh From Tool";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // qwSrcEdit
            // 
            this.qwSrcEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.qwSrcEdit.BackColor = System.Drawing.SystemColors.Window;
            this.qwSrcEdit.Braces.BracesOptions = (QWhale.Editor.TextSource.BracesOptions)(((QWhale.Editor.TextSource.BracesOptions.UseBraces | QWhale.Editor.TextSource.BracesOptions.HighlightErrors) 
            | QWhale.Editor.TextSource.BracesOptions.HighlightMatch));
            this.qwSrcEdit.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.qwSrcEdit.Font = new System.Drawing.Font("Courier New", 10F);
            this.qwSrcEdit.Gutter.Visible = false;
            this.qwSrcEdit.HyperText.HighlightHyperText = true;
            this.qwSrcEdit.Location = new System.Drawing.Point(4, 2);
            this.qwSrcEdit.Name = "qwSrcEdit";
            this.qwSrcEdit.Outlining.AllowOutlining = true;
            this.qwSrcEdit.Size = new System.Drawing.Size(736, 448);
            this.qwSrcEdit.TabIndex = 7;
            this.qwSrcEdit.Text = "";
            // 
            // CogScriptEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(752, 606);
            this.Controls.Add(this.qwSrcEdit);
            this.Controls.Add(this.lvErrors);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(760, 633);
            this.Name = "CogScriptEditor";
            this.Text = "Script";
            this.Load += new System.EventHandler(this.CogScriptEditor_Load);
            this.SizeChanged += new System.EventHandler(this.CogScriptEditor_SizeChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CogScriptEditor_Closing);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btnCompile;
        private System.Windows.Forms.Button btnAdvanced;
        private System.Windows.Forms.ListView lvErrors;
        private System.Windows.Forms.ColumnHeader colError;
        private System.Windows.Forms.ColumnHeader colLineNum;
        private System.Windows.Forms.Button btnAddRef;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private QWhale.Editor.SyntaxEdit qwSrcEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnRefresh;
        private System.ComponentModel.IContainer components;
    }
}

#pragma warning restore 1591, 0618
