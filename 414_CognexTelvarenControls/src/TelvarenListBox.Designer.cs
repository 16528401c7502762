using System.Windows.Forms;

namespace Cognex.Telvaren.Controls
{
    partial class TelvarenListBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TelvarenListBox
            // 
            this.Name = "TelvarenListBox";
            this.Size = new System.Drawing.Size(200, 250);
            this.ResumeLayout(false);

        }
    }
}
