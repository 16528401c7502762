namespace Pylon.Setup.Redistributable.BA
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class HelpForm
    {
        private string message;

        private IContainer components = null;
        private TextBox textBoxContent;
        private Button OkButton;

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
            this.textBoxContent = new TextBox();
            this.OkButton = new Button();
            this.SuspendLayout();
            // 
            // textBoxContent
            // 
            this.textBoxContent.BackColor = SystemColors.Window;
            this.textBoxContent.Location = new Point(12, 12);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ReadOnly = true;
            this.textBoxContent.ScrollBars = ScrollBars.Both;
            this.textBoxContent.Size = new Size(380, 337);
            this.textBoxContent.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.Location = new Point(153, 373);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(87, 23);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += OkButton_Click;
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(404, 422);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.textBoxContent);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pylon Setup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
