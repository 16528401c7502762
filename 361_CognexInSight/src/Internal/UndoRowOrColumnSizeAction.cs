/*
 * Undoes changes to row heights or column widths, including hiding and unhiding, within a sheet's
 * active range. A private constructor checks that start and end lie in the range, reads the
 * current sizes of the whole range and clones them. The two internal constructors edit the clone
 * for start through end and set CanDo and the description only when a value really changes. Redo
 * writes the edited array and Undo the saved one, each for the whole active range. A negative size
 * marks a hidden row or column.
 */
using System;
using System.Globalization;
using Cognex.NetworkServer.ServiceBase;

namespace Cognex.InSight.Internal
{
    internal class UndoRowOrColumnSizeAction : UndoAction, IUndoAction
    {
        private readonly SolmetorCellRange m_ActiveRange;
        private readonly SolmetorIspClient m_Isp;
        /// <summary>
        /// True for row heights, false for column widths; selects which getter and setter are used.
        /// </summary>
        private readonly bool m_ResizingRows;
        private readonly int[] m_OldSizes;
        private readonly int[] m_NewSizes;
        private string m_Text;
        /// <summary>
        /// True only when at least one size from start to end differs from its old value.
        /// </summary>
        private readonly bool m_CanDo;
        /// <summary>
        /// Position of start in the size arrays, counted from the first row or column of the active
        /// range.
        /// </summary>
        private readonly int m_FirstIndex;

        public int Cost
        {
            get
            {
                return 128
                    + CostOf(m_OldSizes)
                    + CostOf(m_NewSizes);
            }
        }

        private UndoRowOrColumnSizeAction(SolmetorCellRange activeRange, SolmetorIspClient isp, bool resizingRows, int start, int end)
        {
            this.m_ActiveRange = activeRange;
            this.m_Isp = isp;
            this.m_ResizingRows = resizingRows;
            if (resizingRows)
            {
                // Both ends are checked against the active range; start greater than end is not
                // rejected, but then the loops below never run and CanDo stays false.
                if (!activeRange.ContainsRow(start))
                {
                    throw new ArgumentOutOfRangeException("start");
                }
                if (!activeRange.ContainsRow(end))
                {
                    throw new ArgumentOutOfRangeException("end");
                }
                // Example: an active range starting at row 10 with start 12 gives index 2, so rows
                // 12 to 14 map to array entries 2 to 4.
                m_FirstIndex = start - activeRange.Row;
                m_OldSizes = this.m_Isp.JobInfo.GetRowHeights(this.m_ActiveRange);
            }
            else
            {
                if (!activeRange.ContainsColumn(start))
                {
                    throw new ArgumentOutOfRangeException("start");
                }
                if (!activeRange.ContainsColumn(end))
                {
                    throw new ArgumentOutOfRangeException("end");
                }
                m_FirstIndex = start - activeRange.Column;
                m_OldSizes = this.m_Isp.JobInfo.GetColumnWidths(this.m_ActiveRange);
            }
            // A separate array, so edits to the new sizes leave the old ones for Undo.
            this.m_NewSizes = (int[])this.m_OldSizes.Clone();
        }

        internal UndoRowOrColumnSizeAction(SolmetorCellRange activeRange, SolmetorIspClient isp, bool resizingRows, int start,
            int end, int size)
            : this(activeRange, isp, resizingRows, start, end)
        {
            // i walks the array while n walks the row or column numbers, both from start to end.
            for (int i = this.m_FirstIndex, n = start; n <= end; n++, i++)
            {
                if (this.m_NewSizes[i] != size)
                {
                    this.m_NewSizes[i] = size;
                    this.m_CanDo = true;
                }
            }
            if (this.m_CanDo)
            {
                if (resizingRows)
                {
                    this.SetText(Cognex.InSight.Resources.InSight.UndoActionRowHeight, resizingRows, start, end);
                }
                else
                {
                    this.SetText(Cognex.InSight.Resources.InSight.UndoActionColumnWidth, resizingRows, start, end);
                }
            }
        }

        internal UndoRowOrColumnSizeAction(SolmetorCellRange activeRange, SolmetorIspClient isp, bool resizingRows, int start,
            int end, bool hide)
            : this(activeRange, isp, resizingRows, start, end)
        {
            for (int i = this.m_FirstIndex, n = start; n <= end; n++, i++)
            {
                if (hide)
                {
                    // Hiding flips positive sizes to negative; sizes already negative or zero are
                    // left alone.
                    if (0 < this.m_NewSizes[i])
                    {
                        this.m_NewSizes[i] = -this.m_NewSizes[i];
                        this.m_CanDo = true;
                    }
                }
                else
                {
                    // Unhiding flips negative sizes back to positive.
                    if (this.m_NewSizes[i] < 0)
                    {
                        this.m_NewSizes[i] = -this.m_NewSizes[i];
                        this.m_CanDo = true;
                    }
                }
            }
            // When nothing changed the text is never set, so Text returns null.
            if (this.m_CanDo)
            {
                string insText;
                if (hide)
                {
                    if (start == end)
                    {
                        if (resizingRows)
                        {
                            insText = Cognex.InSight.Resources.InSight.UndoActionHideRow;
                        }
                        else
                        {
                            insText = Cognex.InSight.Resources.InSight.UndoActionHideColumn;
                        }
                    }
                    else
                    {
                        if (resizingRows)
                        {
                            insText = Cognex.InSight.Resources.InSight.UndoActionHideRows;
                        }
                        else
                        {
                            insText = Cognex.InSight.Resources.InSight.UndoActionHideColumns;
                        }
                    }
                }
                else
                {
                    if (start == end)
                    {
                        if (resizingRows)
                        {
                            insText = Cognex.InSight.Resources.InSight.UndoActionUnhideRow;
                        }
                        else
                        {
                            insText = Cognex.InSight.Resources.InSight.UndoActionUnhideColumn;
                        }
                    }
                    else
                    {
                        if (resizingRows)
                        {
                            insText = Cognex.InSight.Resources.InSight.UndoActionUnhideRows;
                        }
                        else
                        {
                            insText = Cognex.InSight.Resources.InSight.UndoActionUnhideColumns;
                        }
                    }
                }
                SetText(insText, resizingRows, start, end);
            }
        }

        /// <summary>
        /// Builds text such as "description (B-D)" for columns 1 to 3, or "description (5)" for row
        /// 5 alone; rows use the current culture's number format and columns one letter counted
        /// from 'A'.
        /// </summary>
        private void SetText(string description, bool resizingRows, int start, int end)
        {
            string rowOrColumn;
            if (resizingRows)
            {
                rowOrColumn = start.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                rowOrColumn = ((char)('A' + start)).ToString();
            }

            if (start != end)
            {
                rowOrColumn += "-";
                if (resizingRows)
                {
                    rowOrColumn += end.ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    rowOrColumn += ((char)('A' + end)).ToString();
                }
            }

            this.m_Text = description + " (" + rowOrColumn + ")";
        }

        public string Text
        {
            get
            {
                return this.m_Text;
            }
        }
        /// <summary>
        /// Nothing to capture here; both arrays are filled in the constructors.
        /// </summary>
        public void SaveState()
        {
        }

        public void Do()
        {
            this.Redo();
        }

        public void Redo()
        {
            if (this.m_ResizingRows)
            {
                // Sends the whole array for the active range, not just the edited part.
                this.m_Isp.JobInfo.SetRowHeights(this.m_ActiveRange, this.m_NewSizes);
            }
            else
            {
                this.m_Isp.JobInfo.SetColumnWidths(this.m_ActiveRange, this.m_NewSizes);
            }
        }

        /// <summary>
        /// Tells whether the action changes any size.
        /// </summary>
        public bool CanDo
        {
            get { return this.m_CanDo; }
        }

        public void Undo()
        {
            if (this.m_ResizingRows)
            {
                this.m_Isp.JobInfo.SetRowHeights(this.m_ActiveRange, this.m_OldSizes);
            }
            else
            {
                this.m_Isp.JobInfo.SetColumnWidths(this.m_ActiveRange, this.m_OldSizes);
            }
        }
    }
}
