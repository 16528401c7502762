/*
 * Records an insertion of cells, rows or columns so it can be undone and redone. The constructor
 * widens the inserted range to whole rows or columns when the shift mode asks for it. SaveState
 * tests every sheet's custom view against that widened range and keeps a shifted view for each one
 * the insert moves, with null for the rest, so list index equals sheet index. Redo writes those
 * shifted views and sends the insert, while Undo shifts them back, writes them and sends the
 * matching remove. If SaveState has not run, no views are adjusted.
 */
using System.Collections.Generic;
using Cognex.NetworkServer.ServiceBase;

namespace Cognex.InSight.Internal
{
    internal class UndoInsertAction : UndoAction, IUndoAction
    {
        private readonly SolmetorIspClient m_Isp;
        /// <summary>
        /// The range as the caller gave it; the text and the insert and remove commands use this
        /// one, not the widened range.
        /// </summary>
        private SolmetorCellRange m_CellRange;
        private readonly ShiftCells m_Shift;
        /// <summary>
        /// For whole-row inserts this spans every column, and for whole-column inserts every row;
        /// other shift modes keep the caller's range.
        /// </summary>
        private readonly SolmetorCellRange m_InsertRange;

        internal UndoInsertAction(SolmetorIspClient isp, SolmetorCellRange cellRange, ShiftCells shift)
        {
            this.m_Isp = isp;
            this.m_CellRange = cellRange;
            this.m_Shift = shift;

            // This copies the range value before widening it. It assumes SolmetorCellRange is a value
            // type, so that the edits below leave m_CellRange unchanged.
            this.m_InsertRange = this.m_CellRange;
            // Example: inserting rows 5-6 with EntireRow gives a range starting at column 0 and
            // SpreadsheetColumns wide, so a view anywhere on those rows counts as affected.
            switch (this.m_Shift)
            {
                case ShiftCells.EntireRow:
                    m_InsertRange.Column = 0;
                    m_InsertRange.Columns = m_Isp.ProcessorConstants.SpreadsheetColumns;
                    break;

                case ShiftCells.EntireColumn:
                    m_InsertRange.Row = 0;
                    m_InsertRange.Rows = m_Isp.ProcessorConstants.SpreadsheetRows;
                    break;
            }
        }

        /// <summary>
        /// One entry per sheet, filled by SaveState: the view after the insert shift, or null when
        /// the sheet has no defined custom view or the shift left it unchanged.
        /// </summary>
        private readonly List<SolmetorView> mAdjustedViews = new List<SolmetorView>();

        /// <summary>
        /// Fixed cost, since the action holds only ranges and a few views.
        /// </summary>
        public int Cost { get { return 128; } }

        public string Text
        {
            get
            {
                string insText;
                switch (this.m_Shift)
                {
                    case ShiftCells.EntireRow:
                        if (m_CellRange.Rows == 1)
                        {
                            insText = string.Format(
                                Cognex.InSight.Resources.InSight.UndoActionInsertRow,
                                m_CellRange.Row);
                        }
                        else
                        {
                            insText = string.Format(
                                Cognex.InSight.Resources.InSight.UndoActionInsertRows,
                                m_CellRange.Row, m_CellRange.LastRow);
                        }
                        break;

                    case ShiftCells.EntireColumn:
                        if (m_CellRange.Columns == 1)
                        {
                            insText = string.Format(
                                Cognex.InSight.Resources.InSight.UndoActionInsertColumn,
                                (char)('A' + m_CellRange.Column));
                        }
                        else
                        {
                            insText = string.Format(
                                Cognex.InSight.Resources.InSight.UndoActionInsertColumns,
                                (char)('A' + m_CellRange.Column), (char)('A' + m_CellRange.LastColumn));
                        }
                        break;

                    default:
                        if (m_CellRange.Columns == 1 && m_CellRange.Rows == 1)
                        {
                            insText = string.Format(
                                Cognex.InSight.Resources.InSight.UndoActionInsertCell,
                                m_CellRange.Location.ToString());
                        }
                        else
                        {
                            insText = string.Format(
                                Cognex.InSight.Resources.InSight.UndoActionInsertCells,
                                m_CellRange.ToString());
                        }
                        break;
                }

                return insText;
            }
        }
        /// <summary>
        /// Adds to the list without clearing it, so it is meant to run once per action.
        /// </summary>
        public void SaveState()
        {
            // here we need to backup the custom views for all sheets because they
            // could be Adjusted by overlapping cell ranges
            for (int i = 0; i < m_Isp.JobInfo.NumberOfSheets; i++)
            {
                SolmetorView view = null;
                ISolmetorSheet sheet = m_Isp.JobInfo.GetSheet(i);
                if (sheet != null && sheet.CustomView.IsDefined)
                {
                    view = new SolmetorView(sheet.CustomView);
                    // see if the view is adjusted by the insert
                    if (!view.Shift(m_InsertRange, true))
                    {
                        // view is not adjusted so mark as such
                        view = null;
                    }
                }
                mAdjustedViews.Add(view);
            }
        }

        public void Do()
        {
            // The first run does the same work as a redo.
            this.Redo();
        }

        public void Redo()
        {
            for (int i = 0; i < mAdjustedViews.Count; i++)
            {
                SolmetorView oldView = mAdjustedViews[i];
                if (oldView != null)
                {
                    ISolmetorSheet sheet = m_Isp.JobInfo.GetSheet(i);
                    if (sheet != null)
                    {
                        sheet.SetCustomView(oldView.ActiveRange, oldView.VisibleCells, oldView.CurrentLocation);
                    }
                }
            }

            // The adjusted views are written before the insert is sent.
            this.m_Isp.UndoHandler.SendInsertCells(this.m_CellRange, this.m_Shift);
        }

        public void Undo()
        {
            for (int i = 0; i < mAdjustedViews.Count; i++)
            {
                SolmetorView oldView = mAdjustedViews[i];
                if (oldView != null)
                {
                    // yes we have to restore the original view of this sheet as
                    ISolmetorSheet sheet = m_Isp.JobInfo.GetSheet(i);
                    if (sheet != null)
                    {
                        // Shifts a new view built from the saved one rather than the saved entry
                        // itself, which Redo reuses.
                        SolmetorView view = new SolmetorView(oldView);
                        // False is passed here to shift the saved view back; SaveState passed true
                        // to compute it.
                        view.Shift(m_InsertRange, false);
                        sheet.SetCustomView(view.ActiveRange, view.VisibleCells, view.CurrentLocation);
                    }
                }
            }
            // Removes the same range that was inserted, with the same shift mode.
            this.m_Isp.UndoHandler.SendRemoveCells(this.m_CellRange, this.m_Shift);
        }
    }
}
