/*
 * Builds a grid whose header labels sit in a gradient panel and whose cell controls sit in a
 * second table inside a scrollable panel. AddColumn inserts a matching column style into both
 * tables at the same index and creates a control for every existing row. AddRow adds a row with
 * one control per column type. New columns and rows are placed at running insert indices, ahead of
 * the trailing filler column and row left by the designer. After each row change, the cell panel's
 * height is set to the sum of its fixed row heights so the scrollable panel can scroll.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
    internal partial class SolmetorControlGridView : UserControl
    {
        /// <summary>
        /// These start at 0 and advance by one with each AddColumn or AddRow. This keeps new styles
        /// in front of the designer's trailing styles, so a column's index matches its position in
        /// the columns list.
        /// </summary>
        private int columnInsertIndex;
        private int rowInsertIndex;

        private ReadOnlyCollection<SolmetorControlGridColumnInfo> readOnlyColumns;

        public ReadOnlyCollection<SolmetorControlGridColumnInfo> Columns
        {
            get { return readOnlyColumns; }
        }

        private int rowHeight = 30;

        public int RowHeight
        {
            get
            {
                return rowHeight;
            }
            set
            {
                if (rowHeight != value)
                {
                    rowHeight = value;
                    pnlRows.SuspendLayout();
                    for (int i = 0; i < pnlRows.RowStyles.Count; i++)
                    {
                        if (pnlRows.RowStyles[i].SizeType == SizeType.Absolute)
                        {
                            pnlRows.RowStyles[i] = new RowStyle(SizeType.Absolute, this.rowHeight);
                        }
                    }
                    // Only fixed-height rows count, so the trailing percent filler row adds
                    // nothing. Example: three rows after RowHeight changes from 30 to 40 give a
                    // height of 120 instead of 90.
                    pnlRows.Height = pnlRows.RowStyles.Cast<RowStyle>().Where(r => r.SizeType == SizeType.Absolute).Sum(r => (int)r.Height);
                    pnlRows.ResumeLayout(true);
                }
            }
        }

        private List<SolmetorControlGridColumnInfo> columns =
            new List<SolmetorControlGridColumnInfo>();
        private SolmetorControlGridControlFactory factory;

        public SolmetorControlGridView()
        {
            InitializeComponent();

            this.readOnlyColumns = new ReadOnlyCollection<SolmetorControlGridColumnInfo>(this.columns);
            this.factory = new TelerikControlGridFactory();
            int scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            // Runs before any column is added, so index 1 is still the designer's percent column.
            // It becomes a fixed column as wide as a vertical scroll bar.
            this.pnlHeaders.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, scrollBarWidth);
            // The cell panel is narrower than the headers by one scroll-bar width, leaving room
            // for the scrollable panel's bar.
            this.pnlRows.Width = this.pnlHeaders.Width - scrollBarWidth;

            // DoubleBuffered is a protected member of Control, so reflection is used to turn it on
            // for the child panels.
            var doubleBuffered = typeof(Control).GetProperty(
                "DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            doubleBuffered.SetValue(this.pnlHeaders, true, null);
            doubleBuffered.SetValue(this.pnlRows, true, null);
            doubleBuffered.SetValue(this.radScrollablePanel1.PanelContainer, true, null);

            this.pnlHeaders.BackColor = System.Drawing.Color.FromArgb(93, 93, 93);
            this.pnlHeaders.BackColor2 = System.Drawing.Color.FromArgb(106, 106, 106);
        }

        /// <summary>
        /// Removes and disposes the row controls we created before the base dispose,
        /// and releases the references held by this control.
        /// </summary>
        private void Cleanup()
        {
            // Walks backwards because removing a control shifts the indices of the controls after
            // it.
            for (int i = pnlRows.Controls.Count - 1; i > -1; i--)
            {
                Control control = pnlRows.Controls[i];

                pnlRows.Controls.Remove(control);

                if (!control.IsDisposed)
                    control.Dispose();
            }

            this.pnlRows = null;
            this.columns = null;
            this.readOnlyColumns = null;
            this.factory = null;

            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Because Cleanup calls GC.SuppressFinalize, this finalizer only runs when Dispose
        /// was not called on this class.
        /// </summary>
        ~SolmetorControlGridView()
        {
            this.Dispose(false);
        }

        public void SetControlFactory(SolmetorControlGridControlFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// Yields lazily, one entry per cell-panel column. This includes the filler column, which
        /// has no control, so the last entry is null.
        /// </summary>
        public IEnumerable<Control> GetRow(int row)
        {
            for (int col = 0; col < this.pnlRows.ColumnCount; col++)
            {
                yield return this.pnlRows.GetControlFromPosition(col, row);
            }
        }

        private SolmetorControlGridColumnInfo FindColumn(string name)
        {
            // Uses an ordinal, case-sensitive match and returns null when no column has that name.
            return this.columns.FirstOrDefault(c => String.Equals(c.Name, name));
        }

        #region ColumnStyle
        private int GetColumnWidth(int index)
        {
            return (int)pnlHeaders.ColumnStyles[index].Width;
        }

        /// <summary>
        /// Both tables receive the same fixed width so the headers stay aligned over the cells.
        /// </summary>
        private void SetColumnWidth(int index, int width)
        {
            pnlHeaders.SuspendLayout();
            pnlHeaders.ColumnStyles[index] = new ColumnStyle(SizeType.Absolute, width);
            pnlHeaders.ResumeLayout(true);

            pnlRows.SuspendLayout();
            pnlRows.ColumnStyles[index] = new ColumnStyle(SizeType.Absolute, width);
            pnlRows.ResumeLayout(true);
        }
        #endregion

        public Control this[int column, int row]
        {
            get
            {
                return this.pnlRows.GetControlFromPosition(column, row);
            }
        }

        /// <summary>
        /// An unknown name leaves column null, so reading Index throws NullReferenceException.
        /// </summary>
        public Control this[String columnName, int row]
        {
            get
            {
                var column = FindColumn(columnName);
                return this[column.Index, row];
            }
        }

        public int RowCount
        {
            get
            {
                // Subtracts the designer's filler row, so the result counts only rows added by
                // AddRow.
                return this.pnlRows.RowCount - 1;
            }
        }

        private void AddControl(SolmetorControlGridColumnType type, int c, int r)
        {
            var control = factory.GetControl(type);
            // Anchoring left and right without top or bottom stretches the control across its cell
            // and centers it vertically.
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            pnlRows.Controls.Add(control, c, r);
        }

        public void AddColumn(String header, String name, SolmetorControlGridColumnType type)
        {
            // The duplicate check runs before any layout change, so a rejected name leaves both
            // tables untouched.
            if (this.FindColumn(name) != null)
            {
                throw new ArgumentException("A column with that name already exists");
            }

            pnlHeaders.SuspendLayout();
            pnlHeaders.ColumnCount += 1;
            pnlHeaders.ColumnStyles.Insert(this.columnInsertIndex, new ColumnStyle(SizeType.Absolute, 80));

            pnlRows.SuspendLayout();
            pnlRows.ColumnCount += 1;
            pnlRows.ColumnStyles.Insert(this.columnInsertIndex, new ColumnStyle(SizeType.Absolute, 80));
            pnlRows.ResumeLayout(true);

            var label = new Cognex.InSight.Controls.UI.Label();
            label.Text = header;
            label.AutoSize = false;
            label.ForeColor = System.Drawing.Color.White;
            label.Dock = DockStyle.Fill;
            label.Margin = new Padding(0);
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;

            pnlHeaders.Controls.Add(label, this.columnInsertIndex, 0);
            this.columns.Add(new SolmetorControlGridColumnInfo(this.columnInsertIndex, name, label, type, this.GetColumnWidth, this.SetColumnWidth));

            // A row count above one means AddRow has added data rows. The loop stops one short of
            // the style count to skip the filler row.
            if (this.pnlRows.RowCount > 1)
            {
                for (int r = 0; r < this.pnlRows.RowStyles.Count - 1; r++)
                {
                    AddControl(type, this.columnInsertIndex, r);
                }
            }

            this.columnInsertIndex++;
            pnlHeaders.ResumeLayout(true);
        }

        public void AddRow()
        {
            this.pnlRows.SuspendLayout();
            this.pnlRows.RowCount += 1;
            this.pnlRows.RowStyles.Insert(this.rowInsertIndex, new RowStyle(SizeType.Absolute, this.rowHeight));

            // Uses i as the column index, which relies on each column's Index matching its
            // position in the columns list.
            for (int i = 0; i < columns.Count; i++)
            {
                AddControl(columns[i].Type, i, this.rowInsertIndex);
            }

            this.rowInsertIndex++;

            pnlRows.Height = pnlRows.RowStyles.Cast<RowStyle>().Where(r => r.SizeType == SizeType.Absolute).Sum(r => (int)r.Height);

            pnlRows.ResumeLayout(true);
        }
    }
}
