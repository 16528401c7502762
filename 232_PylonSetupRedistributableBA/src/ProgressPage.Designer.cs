namespace Pylon.Setup.Redistributable.BA
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class ProgressPage
    {
        private IContainer components = null;

        private Label progressLabel;
        private ProgressBar progressBar1;
        public Label CurrentAction;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressPage));
            this.progressLabel = new Label();
            this.progressBar1 = new ProgressBar();
            this.CurrentAction = new Label();
            this.SuspendLayout();
            // 
            // progressLabel
            // 
            resources.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.Name = "progressLabel";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // CurrentAction
            // 
            resources.ApplyResources(this.CurrentAction, "CurrentAction");
            this.CurrentAction.Name = "CurrentAction";
            // 
            // ProgressPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.CurrentAction);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.progressLabel);
            this.Name = "ProgressPage";
            this.ResumeLayout(false);
        }
    }
}
