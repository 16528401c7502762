using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// The Diagnostics page of the OCRMax dialog: a read-only table of the figures the sensor
    /// measured while segmenting (DiagnosticsController fills it from SolmetorOcrMaxDiagnostics),
    /// grouped into the main line and the accepted and rejected characters and fragments. A row
    /// shows its value, or its minimum - maximum range; a row without data shows the no-value text.
    /// </summary>
    internal class DiagnosticControl : UserControl, IOcrMaxDiagnosticView
    {
        private readonly DiagnosticsController mController;
        private readonly ListView mList;
        private readonly List<Row> mRows = new List<Row>();
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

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
            mList.Columns.Add(string.Empty, 200);
            mList.Columns.Add(string.Empty, 160);

            var group = AddGroup(InSightDisplay.OcrMaxDiagnosticsGroupMainline);
            AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemAngle, "Angle");
            AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemCharSkew, "Skew");
            AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemCharPitch, "MinimumPitch", "MaximumPitch");
            AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemIntercharGap, "MinimumIntercharacterGap", "MaximumIntercharacterGap");
            AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemIntracharGap, "MinimumIntracharacterGap", "MaximumIntracharacterGap");
            foreach (var kind in new[] { "Accepted", "Rejected" })
            {
                group = AddGroup(kind == "Accepted" ? InSightDisplay.OcrMaxDiagnosticsGroupAcceptedChars : InSightDisplay.OcrMaxDiagnosticsGroupRejectedChars);
                AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemSize, "Minimum" + kind + "CharacterSize", "Maximum" + kind + "CharacterSize");
                AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemWidth, "Minimum" + kind + "CharacterWidth", "Maximum" + kind + "CharacterWidth");
                AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemHeight, "Minimum" + kind + "CharacterHeight", "Maximum" + kind + "CharacterHeight");
            }
            foreach (var kind in new[] { "Accepted", "Rejected" })
            {
                group = AddGroup(kind == "Accepted" ? InSightDisplay.OcrMaxDiagnosticsGroupAcceptedFrags : InSightDisplay.OcrMaxDiagnosticsGroupRejectedFrags);
                AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemSize, "Minimum" + kind + "FragmentSize", "Maximum" + kind + "FragmentSize");
                AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemContrast, "Minimum" + kind + "FragmentContrast", "Maximum" + kind + "FragmentContrast");
                AddRow(group, InSightDisplay.OcrMaxDiagnosticsItemDistToMainline, "Maximum" + kind + "DistanceToMainline");
            }

            Controls.Add(mList);
            Name = "DiagnosticControl";
            mController = new DiagnosticsController(this);
            ClearAll();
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
            mValues.Clear();
            foreach (var row in mRows)
                row.Item.SubItems[1].Text = InSightDisplay.OcrMaxDiagnosticsNoValueEntry;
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

        private ListViewGroup AddGroup(string header)
        {
            var group = new ListViewGroup(header);
            mList.Groups.Add(group);
            return group;
        }

        private void AddRow(ListViewGroup group, string label, string minimumKey, string maximumKey = null)
        {
            var item = new ListViewItem(label, group);
            item.SubItems.Add(string.Empty);
            mList.Items.Add(item);
            mRows.Add(new Row { Item = item, MinimumKey = minimumKey, MaximumKey = maximumKey });
        }

        /// <summary>
        /// Keeps the figure under the name of the property that set it and rewrites the row that
        /// shows it.
        /// </summary>
        private void ShowValue(object value, [CallerMemberName] string name = null)
        {
            mValues[name] = value;
            foreach (var row in mRows)
            {
                if (row.MinimumKey != name && row.MaximumKey != name)
                    continue;
                object minimum, maximum = null;
                if (!mValues.TryGetValue(row.MinimumKey, out minimum) || (row.MaximumKey != null && !mValues.TryGetValue(row.MaximumKey, out maximum)))
                    continue;
                row.Item.SubItems[1].Text = maximum == null
                    ? Convert.ToString(minimum, CultureInfo.CurrentCulture)
                    : string.Format(CultureInfo.CurrentCulture, "{0} - {1}", minimum, maximum);
            }
        }

        private sealed class Row
        {
            public ListViewItem Item;
            public string MinimumKey;
            public string MaximumKey;
        }
    }
}
