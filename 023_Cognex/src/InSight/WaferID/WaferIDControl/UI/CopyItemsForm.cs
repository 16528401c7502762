using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
    /// <summary>
    /// The dialog the copy controllers drive: the item to copy from, the items to copy to (several can be
    /// selected) and OK/Cancel. The controller fills the lists and enables OK; F1 opens the help file.
    /// </summary>
    public class CopyItemsForm : Form
    {
        private readonly HelpProvider helpProvider = new HelpProvider();

        protected CopyItemsForm(string caption, string fromText, string toText)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 330);

            Label fromLabel = new Label { Text = fromText, Location = new Point(12, 12), AutoSize = true };
            CopyFromListBox = new ListBox { Location = new Point(12, 32), Size = new Size(160, 244), SelectionMode = SelectionMode.One };
            Label toLabel = new Label { Text = toText, Location = new Point(188, 12), AutoSize = true };
            CopyToListBox = new ListBox { Location = new Point(188, 32), Size = new Size(160, 244), SelectionMode = SelectionMode.MultiExtended };
            OkButton = new Button { Text = "OK", Location = new Point(192, 292), Size = new Size(75, 25), Enabled = false };
            Button cancelButton = new Button { Text = "Cancel", Location = new Point(273, 292), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { fromLabel, CopyFromListBox, toLabel, CopyToListBox, OkButton, cancelButton });
            CancelButton = cancelButton;
            helpProvider.SetShowHelp(this, true);
        }

        public ListBox CopyFromListBox { get; private set; }

        public ListBox CopyToListBox { get; private set; }

        public Button OkButton { get; private set; }

        /// <summary>
        /// Gets or sets the help file that F1 opens.
        /// </summary>
        public string HelpNamespace
        {
            get { return helpProvider.HelpNamespace; }
            set { helpProvider.HelpNamespace = value; }
        }
    }

    /// <summary>
    /// Copies one wafer reader configuration to other configuration slots.
    /// </summary>
    public class CopyConfigurationForm : CopyItemsForm
    {
        public CopyConfigurationForm() : base("Copy Configuration", "Copy from:", "Copy to:")
        {
        }
    }

    /// <summary>
    /// Copies the filters of one configuration to other configurations.
    /// </summary>
    public class CopyFilterForm : CopyItemsForm
    {
        public CopyFilterForm() : base("Copy Filters", "Copy from:", "Copy to:")
        {
        }
    }
}
