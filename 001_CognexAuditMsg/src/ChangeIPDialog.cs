using System.Drawing;
using System.Windows.Forms;

namespace Cognex.AuditMsg
{
    /// <summary>
    /// Asks for the IP address that the demo's servers listen on.
    /// </summary>
    public class ChangeIPDialog : Form
    {
        private TextBox _address = new TextBox { Location = new Point(12, 12), Width = 176 };

        public ChangeIPDialog()
        {
            Text = "Server Address";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(200, 80);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, 45) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(100, 45) };
            Controls.AddRange(new Control[] { _address, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Address
        {
            get { return _address.Text; }
            set { _address.Text = value; }
        }

        public DialogResult Result
        {
            get { return DialogResult; }
        }
    }
}
