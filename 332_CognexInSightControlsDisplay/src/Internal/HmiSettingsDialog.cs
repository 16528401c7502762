using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The sensor's HMI (web and VisionView) settings: every setting of the view model in a
    /// property grid, with OK and Cancel. The edit menu applies the view model's changes on OK and
    /// asks for the restart the view model reports.
    /// </summary>
    internal class HmiSettingsDialog : Cognex.InSight.Controls.UI.Dialog, IMayRequireRestartOnAccept
    {
        public HmiSettingsDialog(HmiSettingsViewModel viewModel)
        {
            ViewModel = viewModel;
            PropertyGrid grid = new PropertyGrid();
            Button btnOK = new Button();
            Button btnCancel = new Button();

            SuspendLayout();
            Text = "HMI Settings";
            ClientSize = new Size(420, 460);
            grid.SetBounds(8, 8, 404, 408);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            grid.ToolbarVisible = false;
            grid.PropertySort = PropertySort.Alphabetical;
            grid.SelectedObject = viewModel;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(256, 426, 75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(337, 426, 75, 25);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { grid, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            MinimizeBox = false;
            MaximizeBox = false;
            ResumeLayout(false);
        }

        /// <summary>The settings being edited.</summary>
        public HmiSettingsViewModel ViewModel { get; }

        /// <summary>The sensor restarts to apply the changed settings.</summary>
        public bool SensorRestartRequired
        {
            get { return ViewModel != null && ViewModel.SensorRestartRequired; }
        }
    }
}
