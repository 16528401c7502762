using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// The Diagnostics page of the OCRMax dialog: a read-only table of the segmentation figures
    /// that the sensor measured (DiagnosticsController fills it from SolmetorOcrMaxDiagnostics).
    /// </summary>
    internal class DiagnosticControl : UserControl, IOcrMaxDiagnosticView
    {
        private readonly DiagnosticsController mController;
        private readonly ListView mList;

        public DiagnosticControl()
        {
            mList = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.None,
                Name = "listDiagnostics"
            };
            mList.Columns.Add(string.Empty, 260);
            mList.Columns.Add(string.Empty, 120);
            Controls.Add(mList);
            Name = "DiagnosticControl";
            mController = new DiagnosticsController(this);
        }

        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        public SolmetorCellLocation CellLocation
        {
            get { return mController.CellLocation; }
            set { mController.CellLocation = value; }
        }

        public void Initialize()
        {
            mController.Initialize();
        }

        public void ClearAll()
        {
            foreach (ListViewItem item in mList.Items)
                item.SubItems[1].Text = string.Empty;
        }

        IAsyncResult IOcrMaxDiagnosticView.BeginInvoke(Delegate method)
        {
            return BeginInvoke(method);
        }

        public float Angle { set { ShowValue(value); } }
        public float Skew { set { ShowValue(value); } }
        public int MinimumPitch { set { ShowValue(value); } }
        public int MaximumPitch { set { ShowValue(value); } }
        public int MinimumIntercharacterGap { set { ShowValue(value); } }
        public int MaximumIntercharacterGap { set { ShowValue(value); } }
        public int MinimumIntracharacterGap { set { ShowValue(value); } }
        public int MaximumIntracharacterGap { set { ShowValue(value); } }
        public int MinimumAcceptedCharacterSize { set { ShowValue(value); } }
        public int MaximumAcceptedCharacterSize { set { ShowValue(value); } }
        public int MinimumAcceptedCharacterWidth { set { ShowValue(value); } }
        public int MaximumAcceptedCharacterWidth { set { ShowValue(value); } }
        public int MinimumAcceptedCharacterHeight { set { ShowValue(value); } }
        public int MaximumAcceptedCharacterHeight { set { ShowValue(value); } }
        public int MinimumRejectedCharacterSize { set { ShowValue(value); } }
        public int MaximumRejectedCharacterSize { set { ShowValue(value); } }
        public int MinimumRejectedCharacterWidth { set { ShowValue(value); } }
        public int MaximumRejectedCharacterWidth { set { ShowValue(value); } }
        public int MinimumRejectedCharacterHeight { set { ShowValue(value); } }
        public int MaximumRejectedCharacterHeight { set { ShowValue(value); } }
        public int MinimumAcceptedFragmentSize { set { ShowValue(value); } }
        public int MaximumAcceptedFragmentSize { set { ShowValue(value); } }
        public float MinimumAcceptedFragmentContrast { set { ShowValue(value); } }
        public float MaximumAcceptedFragmentContrast { set { ShowValue(value); } }
        public float MaximumAcceptedDistanceToMainline { set { ShowValue(value); } }
        public int MinimumRejectedFragmentSize { set { ShowValue(value); } }
        public int MaximumRejectedFragmentSize { set { ShowValue(value); } }
        public float MinimumRejectedFragmentContrast { set { ShowValue(value); } }
        public float MaximumRejectedFragmentContrast { set { ShowValue(value); } }
        public float MaximumRejectedDistanceToMainline { set { ShowValue(value); } }

        /// <summary>
        /// Writes a figure into the row of the property that set it (the row is added on first
        /// use, labelled with the property name split into words).
        /// </summary>
        private void ShowValue(object value, [CallerMemberName] string name = null)
        {
            ListViewItem item = mList.Items[name];
            if (item == null)
            {
                item = mList.Items.Add(name, Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " "), -1);
                item.SubItems.Add(string.Empty);
            }
            item.SubItems[1].Text = Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
