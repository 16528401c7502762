/*
 * Builds the control's right-click menu and handles disposal. The constructor calls
 * InitializeComponent before localizing the menu texts, and Dispose releases the 3D display
 * implementation before the designer components.
 */
namespace Cognex.VisionPro3D
{
	partial class Cog3DDisplayV2WF
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Assigned as the control's ContextMenuStrip. ShowException clears its items and detaches
		/// it when 3D initialization fails.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miFitView;
		private System.Windows.Forms.ToolStripMenuItem miResetView;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem miSaveAsImage;
        private System.Windows.Forms.ToolStripMenuItem miDisplayMode;
        private System.Windows.Forms.ToolStripMenuItem miDisplayMode_Surface;
        /// <summary>
        /// setDisplayMode keeps this item and the Surface item exclusive by clearing both Checked
        /// flags before checking one.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem miDisplayMode_Vertices;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                // Runs only on explicit disposal, before the component container and the base
                // control are disposed.
                mICog3DDisplayV2Impl.DisposeDisplayImpl();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// Required method for Designer support 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miFitView = new System.Windows.Forms.ToolStripMenuItem();
            this.miResetView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miSaveAsImage = new System.Windows.Forms.ToolStripMenuItem();
            this.miDisplayMode = new System.Windows.Forms.ToolStripMenuItem();
            this.miDisplayMode_Surface = new System.Windows.Forms.ToolStripMenuItem();
            this.miDisplayMode_Vertices = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFitView,
            this.miResetView,
            this.toolStripSeparator2,
            this.miSaveAsImage});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(173, 154);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // miFitView
            // 
            this.miFitView.Name = "miFitView";
            this.miFitView.Size = new System.Drawing.Size(172, 22);
            this.miFitView.Text = "_FitView";
            this.miFitView.Click += new System.EventHandler(this.miFitView_Click);
            // 
            // miResetView
            // 
            this.miResetView.Name = "miResetView";
            this.miResetView.Size = new System.Drawing.Size(172, 22);
            this.miResetView.Text = "_ResetView";
            this.miResetView.Click += new System.EventHandler(this.miResetView_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
            // 
            // miSaveAsImage
            // 
            this.miSaveAsImage.Name = "miSaveAsImage";
            this.miSaveAsImage.Size = new System.Drawing.Size(172, 22);
            this.miSaveAsImage.Text = "_SaveAsImage";
            this.miSaveAsImage.Click += new System.EventHandler(this.miSaveAsImage_Click);
            // 
            // miDisplayMode
            // 
            this.miDisplayMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDisplayMode_Surface,
            this.miDisplayMode_Vertices});
            this.miDisplayMode.Name = "miDisplayMode";
            this.miDisplayMode.Size = new System.Drawing.Size(172, 22);
            this.miDisplayMode.Text = "_DisplayMode";
            // 
            // miDisplayMode_Surface
            // 
            this.miDisplayMode_Surface.Name = "miDisplayMode_Surface";
            this.miDisplayMode_Surface.Size = new System.Drawing.Size(152, 22);
            this.miDisplayMode_Surface.Text = "_Surface";
            this.miDisplayMode_Surface.Click += new System.EventHandler(this.miDisplayMode_Surface_Click);
            // 
            // miDisplayMode_Vertices
            // 
            this.miDisplayMode_Vertices.Name = "miDisplayMode_Vertices";
            this.miDisplayMode_Vertices.Size = new System.Drawing.Size(152, 22);
            this.miDisplayMode_Vertices.Text = "_Vertices";
            this.miDisplayMode_Vertices.Click += new System.EventHandler(this.miDisplayMode_Vertices_Click);
            // 
            // Cog3DDisplayV2WF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "Cog3DDisplayV2WF";
            this.Size = new System.Drawing.Size(320, 240);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
