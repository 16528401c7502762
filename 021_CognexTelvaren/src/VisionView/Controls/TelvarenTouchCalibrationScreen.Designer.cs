namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenTouchCalibrationScreen : Cognex.Telvaren.Controls.TelvarenScreen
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
            this.btnWholeScreen = new Cognex.Telvaren.Controls.TelvarenButton();
            this.SuspendLayout();

            this.btnWholeScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWholeScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnWholeScreen.DisabledForeColor = System.Drawing.Color.White;
            this.btnWholeScreen.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWholeScreen.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnWholeScreen.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.LiveAcquisition_32x32;
            this.btnWholeScreen.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center | Cognex.Telvaren.Drawing.TelvarenAlignment.Middle;
            this.btnWholeScreen.Location = new System.Drawing.Point(0, 0);
            this.btnWholeScreen.Name = "btnWholeScreen";
            this.btnWholeScreen.Pushed = false;
            this.btnWholeScreen.PushedBackgroundImage = null;
            this.btnWholeScreen.Size = new System.Drawing.Size(637, 494);
            this.btnWholeScreen.TabIndex = 44;
            this.btnWholeScreen.Text = "To Calibrate, Touch and Hold Mark Below";
            this.btnWholeScreen.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Top | Cognex.Telvaren.Drawing.TelvarenAlignment.Center;
            this.btnWholeScreen.Click += new System.EventHandler(this.btnOk_Click);

            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnWholeScreen);
            this.Name = "TelvarenTouchCalibrationScreen";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);

        }

        #endregion

        private Cognex.Telvaren.Controls.TelvarenButton btnWholeScreen;
    }
}
