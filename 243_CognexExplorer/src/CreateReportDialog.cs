using System;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer
{
    /// <summary>
    /// Chooses the sensors whose report is written (written from its caller,
    /// ExplorerForm.DoCreateReport): the sensors of the enumerators that may report, by name; the
    /// ticked ones are <see cref="SelectedSensors"/>.
    /// </summary>
    public class CreateReportDialog : Dialog
    {
        private readonly CheckedListBox listSensors = new CheckedListBox();
        private readonly ISolmetorDevice[] mSensors;

        public CreateReportDialog(ISolmetorDeviceEnumerator[] sensorEnumerators)
        {
            mSensors = sensorEnumerators.SelectMany(e => e.GetSensorList())
                .Where(s => s.IsAllowed(SolmetorDeviceExplorerAction.CreateReport))
                .OrderBy(s => s.Name, StringComparer.CurrentCultureIgnoreCase)
                .ToArray();
            InitializeComponent();
        }

        /// <summary>The ticked sensors, in the list's order.</summary>
        public ISolmetorDevice[] SelectedSensors
        {
            get { return listSensors.CheckedIndices.Cast<int>().Select(i => mSensors[i]).ToArray(); }
        }

        protected override string GetDialogHelpTopic()
        {
            return Resources.Explorer.ReportsDialogHelpTopic;
        }

        private void InitializeComponent()
        {
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            listSensors.Dock = DockStyle.Fill;
            listSensors.CheckOnClick = true;
            listSensors.Items.AddRange(mSensors.Select(s => (object)s.Name).ToArray());
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button { Text = Resources.Explorer.OK, DialogResult = DialogResult.OK };
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

            layout.Controls.Add(listSensors, 0, 0);
            layout.SetColumnSpan(listSensors, 3);
            layout.Controls.Add(btnOK, 1, 1);
            layout.Controls.Add(btnCancel, 2, 1);

            Text = "Create Report";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(360, 360);
            Controls.Add(layout);
        }
    }
}
