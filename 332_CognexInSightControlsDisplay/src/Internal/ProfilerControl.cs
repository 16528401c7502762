using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The profiler dialog's content: lists the job's cells with their execution times, as
    /// ProfilerController fetches them from the sensor, and passes the buttons and the list's
    /// selection to the controller.
    /// </summary>
    public class ProfilerControl : UserControl, IProfilerView
    {
        private readonly ProfilerController mController;
        private IJobViewDisplay mDisplay;
        private SolmetorProfile mProfile;
        private SolmetorCellLocation mCurrentCell = SolmetorCellLocation.Invalid;
        private int mSortColumn;
        private bool mFilling;

        private readonly ListView lstProfile = new ListView();
        private readonly CheckBox chkStructureOnly = new CheckBox();
        private readonly CheckBox chkDependencies = new CheckBox();
        private readonly Button btnAcquire = new Button();
        private readonly Button btnExecuteFrom = new Button();
        private readonly Button btnClose = new Button();
        private readonly Label lblTotalTime = new Label();
        private readonly Label lblAvailableCells = new Label();
        private readonly TextBox txtExpression = new TextBox();

        public ProfilerControl()
        {
            InitializeComponent();
            mController = new ProfilerController(this);
        }

        private void InitializeComponent()
        {
            lstProfile.View = View.Details;
            lstProfile.FullRowSelect = true;
            lstProfile.HideSelection = false;
            lstProfile.MultiSelect = false;
            lstProfile.Dock = DockStyle.Fill;
            lstProfile.Columns.Add("Cell", 70);
            lstProfile.Columns.Add("Time", 80, HorizontalAlignment.Right);
            lstProfile.Columns.Add("Value", 80, HorizontalAlignment.Right);
            lstProfile.Columns.Add("Expression", 260);
            lstProfile.SelectedIndexChanged += (s, e) => OnListSelectionChanged();
            lstProfile.ColumnClick += (s, e) => { mSortColumn = e.Column; mController.OnColumnClick(e.Column); };

            txtExpression.ReadOnly = true;
            txtExpression.Dock = DockStyle.Fill;

            chkStructureOnly.Text = "Structure only";
            chkStructureOnly.AutoSize = true;
            chkStructureOnly.CheckedChanged += (s, e) => { if (!mFilling) mController.OnStructureOnlyChanged(); };
            chkDependencies.Text = "Use dependencies";
            chkDependencies.AutoSize = true;
            chkDependencies.CheckedChanged += (s, e) => { if (!mFilling) mController.OnDependenciesChanged(chkDependencies.Checked); };

            btnAcquire.Text = "Acquire";
            btnAcquire.AutoSize = true;
            btnAcquire.Click += (s, e) => mController.OnAcquireButtonClick();
            btnExecuteFrom.Text = "Execute From";
            btnExecuteFrom.AutoSize = true;
            btnExecuteFrom.Click += (s, e) => mController.OnExecuteFromClick();
            btnClose.Text = "Close";
            btnClose.AutoSize = true;
            btnClose.Click += (s, e) => (FindForm() as ProfilerDialog)?.OnCloseProfiler();

            lblTotalTime.AutoSize = true;
            lblAvailableCells.AutoSize = true;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAcquire, btnExecuteFrom, chkStructureOnly, chkDependencies, btnClose });
            var figures = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            figures.Controls.AddRange(new Control[] { lblTotalTime, lblAvailableCells });

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 4 };
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(lstProfile, 0, 0);
            table.Controls.Add(txtExpression, 0, 1);
            table.Controls.Add(figures, 0, 2);
            table.Controls.Add(buttons, 0, 3);
            Controls.Add(table);
            Size = new System.Drawing.Size(520, 380);
        }

        /// <summary>
        /// The display whose sensor is profiled; the profile starts at the display's current cell.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IJobViewDisplay Display
        {
            get { return mDisplay; }
            set
            {
                mDisplay = value;
                if (mDisplay != null)
                {
                    if (mDisplay.CurrentCell != SolmetorCellLocation.Invalid)
                    {
                        mController.CurrentCell = mDisplay.CurrentCell;
                    }
                    mController.InSight = mDisplay.InSightInternal;
                }
            }
        }

        private SolmetorSheetContext SheetContext
        {
            get { return mDisplay != null ? mDisplay.SheetContext : SolmetorSheetContext.SingleSheetContext; }
        }

        private void OnListSelectionChanged()
        {
            if (mFilling)
            {
                return;
            }
            int count = lstProfile.SelectedItems.Count;
            string name = count > 0 ? lstProfile.SelectedItems[0].Text : string.Empty;
            mController.OnSelectedIndexChanged(count, name, SheetContext);
        }

        #region IProfilerView

        public Cursor CurrentCursor
        {
            set { Cursor = value; }
        }

        public bool EnableControls
        {
            get { return btnExecuteFrom.Enabled; }
            set { btnExecuteFrom.Enabled = value; }
        }

        public bool UseStructureOnly
        {
            get { return chkStructureOnly.Checked; }
            set { mFilling = true; chkStructureOnly.Checked = value; mFilling = false; }
        }

        public bool UseDependencies
        {
            get { return chkDependencies.Checked; }
            set { mFilling = true; chkDependencies.Checked = value; mFilling = false; }
        }

        public SolmetorProfile ProfileData
        {
            get { return mProfile; }
            set { mProfile = value; }
        }

        public string SelectedCellExpressionString
        {
            get { return txtExpression.Text; }
            set { txtExpression.Text = value; }
        }

        public string TotalTime
        {
            get { return lblTotalTime.Text; }
            set { lblTotalTime.Text = value; }
        }

        public string AvailableCells
        {
            get { return lblAvailableCells.Text; }
            set { lblAvailableCells.Text = value; }
        }

        public SolmetorCellLocation CurrentCell
        {
            get { return mCurrentCell; }
            set
            {
                mCurrentCell = value;
                SelectCurrentCell();
            }
        }

        /// <summary>
        /// Lists the profile's items; with Structure only, just the blocks (complex expressions);
        /// with dependencies, in the order the job evaluates them (by depth).
        /// </summary>
        public void RefreshListBox()
        {
            mFilling = true;
            lstProfile.BeginUpdate();
            try
            {
                lstProfile.Items.Clear();
                if (mProfile != null)
                {
                    var items = new List<SolmetorProfileItem>();
                    foreach (SolmetorProfileItem item in mProfile)
                    {
                        if (!UseStructureOnly || item.Complex)
                        {
                            items.Add(item);
                        }
                    }
                    if (UseDependencies)
                    {
                        items.Sort((a, b) => a.Depth.CompareTo(b.Depth));
                    }
                    foreach (SolmetorProfileItem item in items)
                    {
                        lstProfile.Items.Add(CreateRow(item));
                    }
                }
            }
            finally
            {
                lstProfile.EndUpdate();
                mFilling = false;
            }
            SelectCurrentCell();
        }

        public void EnsureSelectedItemVisible()
        {
            if (lstProfile.SelectedItems.Count > 0)
            {
                lstProfile.SelectedItems[0].EnsureVisible();
            }
        }

        public void Sort()
        {
            lstProfile.ListViewItemSorter = new RowComparer(mSortColumn);
            lstProfile.Sort();
        }

        #endregion

        private static ListViewItem CreateRow(SolmetorProfileItem item)
        {
            var location = new SolmetorCellLocation(item.Row, item.Column);
            string value = item.NotValid ? InSightDisplay.ProfilerErrorString
                : item.NoRun ? string.Empty
                : item.Value.ToString(CultureInfo.CurrentCulture);
            var row = new ListViewItem(new[]
            {
                location.ToString(),
                item.Time.ToString("N2", CultureInfo.CurrentCulture),
                value,
                item.Expression ?? string.Empty,
            });
            row.Tag = item;
            return row;
        }

        private void SelectCurrentCell()
        {
            mFilling = true;
            try
            {
                SelectedCellExpressionString = string.Empty;
                foreach (ListViewItem row in lstProfile.Items)
                {
                    var item = (SolmetorProfileItem)row.Tag;
                    bool current = new SolmetorCellLocation(item.Row, item.Column) == mCurrentCell;
                    row.Selected = current;
                    if (current)
                    {
                        SelectedCellExpressionString = item.Expression ?? string.Empty;
                        row.EnsureVisible();
                    }
                }
            }
            finally
            {
                mFilling = false;
            }
        }

        /// <summary>
        /// Orders rows by the clicked column: times and values as numbers, cells by row then
        /// column, expressions as text.
        /// </summary>
        private sealed class RowComparer : IComparer
        {
            private readonly int mColumn;

            public RowComparer(int column)
            {
                mColumn = column;
            }

            public int Compare(object x, object y)
            {
                var a = (SolmetorProfileItem)((ListViewItem)x).Tag;
                var b = (SolmetorProfileItem)((ListViewItem)y).Tag;
                switch (mColumn)
                {
                    case 1: return b.Time.CompareTo(a.Time);
                    case 2: return a.Value.CompareTo(b.Value);
                    case 3: return string.Compare(a.Expression, b.Expression, StringComparison.CurrentCulture);
                    default:
                        int c = a.Row.CompareTo(b.Row);
                        return c != 0 ? c : a.Column.CompareTo(b.Column);
                }
            }
        }
    }
}
