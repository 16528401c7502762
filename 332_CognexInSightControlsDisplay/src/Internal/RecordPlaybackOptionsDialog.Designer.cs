namespace Cognex.InSight.Controls.Display.Internal
{
    partial class RecordPlaybackOptionsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private RecordPlaybackOptionsControl ctlRecordPlaybackOptions;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordPlaybackOptionsDialog));
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.ctlRecordPlaybackOptions = new Cognex.InSight.Controls.Display.Internal.RecordPlaybackOptionsControl();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.ctlRecordPlaybackOptions, 0, 0);
            this.pnlLayout.Controls.Add(this.pnlOkayCancel, 0, 1);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // ctlRecordPlaybackOptions
            // 
            resources.ApplyResources(this.ctlRecordPlaybackOptions, "ctlRecordPlaybackOptions");
            this.ctlRecordPlaybackOptions.Name = "ctlRecordPlaybackOptions";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            // 
            // RecordPlaybackOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordPlaybackOptionsDialog";
            this.RootElement.AccessibleDescription = resources.GetString("RecordPlaybackOptionsDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("RecordPlaybackOptionsDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("RecordPlaybackOptionsDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("RecordPlaybackOptionsDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("RecordPlaybackOptionsDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("RecordPlaybackOptionsDialog.RootElement.Margin")));
            this.RootElement.MaxSize = new System.Drawing.Size(1024, 530);
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("RecordPlaybackOptionsDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("RecordPlaybackOptionsDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("RecordPlaybackOptionsDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(RecordPlaybackOptionsDialog_HelpRequested);
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
