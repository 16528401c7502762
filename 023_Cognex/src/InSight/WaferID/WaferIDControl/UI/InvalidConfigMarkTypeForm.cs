using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
    /// <summary>
    /// Tells which configurations hold a mark type the sensor does not support and lets the user pick a
    /// supported one; the controller fills the message and the choices.
    /// </summary>
    public class InvalidConfigMarkTypeForm : Form
    {
        public InvalidConfigMarkTypeForm(CultureInfo culture)
        {
            // The dialog is laid out for the culture given (its reading order); texts come from the controller.
            RightToLeft = culture.TextInfo.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No;
            Text = "Invalid Mark Type";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 150);

            MessageLabel = new Label { Location = new Point(12, 12), Size = new Size(356, 60) };
            MarkComboBox = new ComboBox { Location = new Point(12, 80), Size = new Size(356, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            Button okButton = new Button { Text = "OK", Location = new Point(212, 115), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", Location = new Point(293, 115), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { MessageLabel, MarkComboBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public Label MessageLabel { get; private set; }

        public ComboBox MarkComboBox { get; private set; }
    }
}
