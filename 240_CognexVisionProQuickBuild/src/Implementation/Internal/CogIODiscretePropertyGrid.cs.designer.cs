namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    partial class CogIODiscretePropertyGrid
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
            this.cogPropertyTree = new Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIODiscretePropertyGrid.CogFilteredPropertyGrid();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this.filterViewCaption = new System.Windows.Forms.ToolStripLabel();
            this.filterView = new System.Windows.Forms.ToolStripComboBox();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // cogPropertyTree
            // 
            this.cogPropertyTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogPropertyTree.Location = new System.Drawing.Point(0, 25);
            this.cogPropertyTree.Name = "cogPropertyTree";
            this.cogPropertyTree.Size = new System.Drawing.Size(313, 125);
            this.cogPropertyTree.Subject = null;
            this.cogPropertyTree.TabIndex = 0;
            // 
            // _toolStrip
            // 
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterViewCaption,
            this.filterView});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(313, 25);
            this._toolStrip.TabIndex = 8;
            this._toolStrip.Text = "toolStrip1";
            // 
            // filterViewCaption
            // 
            this.filterViewCaption.Name = "filterViewCaption";
            this.filterViewCaption.Size = new System.Drawing.Size(46, 22);
            this.filterViewCaption.Text = "Browse:";
            // 
            // filterView
            // 
            this.filterView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterView.Name = "filterView";
            this.filterView.Size = new System.Drawing.Size(200, 25);
            this.filterView.SelectedIndexChanged += new System.EventHandler(this.filterView_SelectedIndexChanged);
            // 
            // CogIODiscretePropertyGrid
            // 
            this.Controls.Add(this.cogPropertyTree);
            this.Controls.Add(this._toolStrip);
            this.Name = "CogIODiscretePropertyGrid";
            this.Size = new System.Drawing.Size(313, 150);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CogIODiscretePropertyGrid.CogFilteredPropertyGrid cogPropertyTree;
        private System.Windows.Forms.ToolStripComboBox filterView;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripLabel filterViewCaption;
    }
}
