using System.Drawing;
using System.Windows.Forms;

namespace Cognex.AuditMsg
{
    /// <summary>
    /// Asks for the number of a port to add to the demo's servers.
    /// </summary>
    public class AddPortDialog : Form
    {
        private NumericUpDown _port = new NumericUpDown { Minimum = 1024, Maximum = 65534, Location = new Point(12, 12), Width = 100 };

        public AddPortDialog()
        {
            Text = "Add Port";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(200, 80);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, 45) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(100, 45) };
            Controls.AddRange(new Control[] { _port, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public int PortNumber
        {
            get { return (int)_port.Value; }
            set { _port.Value = value; }
        }

        public DialogResult Result
        {
            get { return DialogResult; }
        }
    }
}
