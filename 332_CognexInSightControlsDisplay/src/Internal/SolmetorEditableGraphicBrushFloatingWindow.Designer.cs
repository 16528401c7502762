namespace Cognex.InSight.Controls.Display.Internal
{
	partial class SolmetorEditableGraphicBrushFloatingWindow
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorEditableGraphicBrushFloatingWindow));
            this.treeBrushes = new Cognex.InSight.Controls.UI.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.treeBrushes)).BeginInit();
            this.SuspendLayout();
            // 
            // treeBrushes
            // 
            resources.ApplyResources(this.treeBrushes, "treeBrushes");
            this.treeBrushes.HideSelection = false;
            this.treeBrushes.Name = "treeBrushes";
            this.treeBrushes.SpacingBetweenNodes = -1;
            this.treeBrushes.SelectedNodeChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.treeBrushes_SelectedNodeChanging);
            this.treeBrushes.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeBrushes_SelectedNodeChanged);
            // 
            // SolmetorEditableGraphicBrushFloatingWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.treeBrushes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolmetorEditableGraphicBrushFloatingWindow";
            ((System.ComponentModel.ISupportInitialize)(this.treeBrushes)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private UI.TreeView treeBrushes;
    }
}
