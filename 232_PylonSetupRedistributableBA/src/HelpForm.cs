/*
 * Shows a fixed-size dialog with a read-only, scrollable text box; callers set Message to fill it,
 * and OK closes the form.
 */
namespace Pylon.Setup.Redistributable.BA
{
    using System;
    using System.Windows.Forms;

    public partial class HelpForm : Form
    {
        public HelpForm()
        {
            this.InitializeComponent();
        }

        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                // Equal values skip the write, so the box changes only when Message does.
                if (this.message != value)
                {
                    this.message = value;
                    this.textBoxContent.Text = this.message;
                }
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
