// Written for this build: the batch run's report-credentials dialog that no part holds
// (BatchRunDialog asks it for the user name, password, domain and FTP port of the report's
// destination). Its controls are laid out in code.
using System.Windows.Forms;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.InSight.Validation.BatchRun
{
    public class BatchRunReportCredentialsDialog : Form
    {
        readonly TextBox txtUserName = new TextBox { Dock = DockStyle.Fill };
        readonly TextBox txtPassword = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        readonly TextBox txtDomain = new TextBox { Dock = DockStyle.Fill };
        readonly NumericUpDown updFtpPort = new NumericUpDown { Dock = DockStyle.Fill, Minimum = 1, Maximum = 65535, Value = 21 };

        public BatchRunReportCredentialsDialog()
        {
            Text = "Credentials";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            AddRow(table, "User name", txtUserName);
            AddRow(table, "Password", txtPassword);
            AddRow(table, "Domain", txtDomain);
            AddRow(table, "FTP port", updFtpPort);
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 160);
        }

        static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        /// <summary>
        /// Fills the fields from the credentials given; reads back new credentials from them.
        /// </summary>
        public TelvarenUserCredentials UserCredentials
        {
            get { return new TelvarenUserCredentials(txtUserName.Text, txtPassword.Text, txtDomain.Text, (int)updFtpPort.Value); }
            set
            {
                TelvarenUserCredentials c = value ?? new TelvarenUserCredentials();
                txtUserName.Text = c.UserName;
                txtPassword.Text = c.Password;
                txtDomain.Text = c.Domain;
                if (c.FtpPortNumber >= updFtpPort.Minimum && c.FtpPortNumber <= updFtpPort.Maximum)
                    updFtpPort.Value = c.FtpPortNumber;
            }
        }
    }
}
