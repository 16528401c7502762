namespace Cognex.Telvaren.WaferIDExe
{
    partial class WaferID_Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaferID_Form));
            this.telvarenScreenContainer1 = new Cognex.Telvaren.Controls.TelvarenScreenContainer();
            this.SuspendLayout();
            // 
            // telvarenScreenContainer1
            // 
            resources.ApplyResources(this.telvarenScreenContainer1, "telvarenScreenContainer1");
            this.telvarenScreenContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.telvarenScreenContainer1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.telvarenScreenContainer1.Name = "telvarenScreenContainer1";
            this.telvarenScreenContainer1.StatusMessage = null;
            this.telvarenScreenContainer1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // WaferID_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.telvarenScreenContainer1);
            this.Name = "WaferID_Form";
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenScreenContainer telvarenScreenContainer1;
    }
}
