namespace Cognex.InSight.Controls.Display.Internal {
	partial class DiscreteSettingsGridControl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.gridLines = new Cognex.InSight.Controls.UI.GridView();
            this.bsLines = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLines.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsLines)).BeginInit();
            this.SuspendLayout();
            // 
            // gridLines
            // 
            this.gridLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLines.Location = new System.Drawing.Point(0, 0);
            // 
            // gridLines.MasterTemplate
            // 
            this.gridLines.MasterTemplate.AllowAddNewRow = false;
            this.gridLines.MasterTemplate.AllowCellContextMenu = false;
            this.gridLines.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridLines.MasterTemplate.AllowColumnReorder = false;
            this.gridLines.Name = "gridLines";
            this.gridLines.ShowNoDataText = false;
            this.gridLines.Size = new System.Drawing.Size(150, 150);
            this.gridLines.TabIndex = 0;
            this.gridLines.Text = "gridView1";
            // 
            // bsLines
            // 
            this.bsLines.DataSource = typeof(Cognex.InSight.Controls.Display.Internal.DiscreteSettingsItem);
            // 
            // DiscreteSettingsGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridLines);
            this.Name = "DiscreteSettingsGridControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridLines.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsLines)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private UI.GridView gridLines;
        private System.Windows.Forms.BindingSource bsLines;
    }
}
