/*
 * Redirects references to one cell so they point to another, with undo. Redo scans all result
 * cells, collects rewritten expressions and rewritten cell state references, backs up each
 * affected cell, then sends the new expressions and states. If any send fails, the backups are
 * restored and the exception rethrown. Undo pastes each backup back. All state is built in Redo,
 * so SaveState does nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.NetworkServer.ServiceBase;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Perform an undo action on a change of reference location
    /// </summary>
    [Guid("AA3E8349-892D-4821-9807-10D3FC22DAC8")]
    public class UndoReferenceRedirectAction : IUndoAction
    {
        private readonly SolmetorIspClient m_Isp;
        private SolmetorCellLocation m_OldReference;
        private SolmetorCellLocation m_NewReference;
        /// <summary>
        /// Backup of each edited cell, keyed by its single-cell range; rebuilt on every Redo.
        /// </summary>
        private Dictionary<SolmetorCellRange, byte[]> mCells;

        internal UndoReferenceRedirectAction(SolmetorIspClient isp, SolmetorCellLocation oldReference, SolmetorCellLocation newReference)
        {
            this.m_Isp = isp;
            this.m_OldReference = oldReference;
            this.m_NewReference = newReference;
        }

        public int Cost
        {
            get { return 200; }
        }

        public string Text
        {
            get
            {
                // Shows the old and new locations joined by " >>> ".
                return this.m_OldReference.ToString() + " >>> " + this.m_NewReference.ToString();
            }
        }

        public void SaveState()
        {
        }

        public void Do()
        {
            this.Redo();
        }

        public void Redo()
        {
            // collect affected cells
            Dictionary<SolmetorCellLocation, string> newExpressions = new Dictionary<SolmetorCellLocation, string>();
            Dictionary<SolmetorCellLocation, string> newReferences = new Dictionary<SolmetorCellLocation, string>();
            this.mCells = new Dictionary<SolmetorCellRange, byte[]>();
            Cognex.InSight.Cell.SolmetorCellCollection cells = this.m_Isp.Results.Cells;
            foreach (Cognex.InSight.Cell.SolmetorCell cell in cells)
            {
                // The target cell itself is never rewritten.
                if (cell.Location == this.m_NewReference)
                    continue;

                // cell States (reference inputs)
                if (cell.CellStateReference != null)
                {
                    SolmetorCellLocation cellReference = SolmetorCellLocation.TryParse(cell.CellStateReference);
                    if (cellReference == this.m_OldReference)
                    {
                        // A reference starting with "$" is rewritten with both the row and column
                        // flags true, otherwise both false.
                        bool cellStateA1 = cell.CellStateReference.StartsWith("$");
                        newReferences.Add(cell.Location, this.m_NewReference.ToString(cellStateA1, cellStateA1));
                    }
                }

                // expressions
                SolmetorParse parse = SolmetorParse.Parse(this.m_Isp.FunctionTable, this.m_Isp.ProcessorConstants, cell.Expression, 0);
                CellRefRange[] refs = parse.CellReferences;
                string newExpression = null;
                // References are replaced from last to first so that splicing text into a later
                // reference leaves TextStart and TextEnd of earlier ones valid. Example: with old
                // A1 and new C5, "A1+B2" becomes "C5+B2".
                for (int i = refs.Length - 1; 0 <= i; i--)
                {
                    CellRefRange cellRef = refs[i];
                    // Only single-cell references to the old location are rewritten; ranges that
                    // contain it are left alone.
                    if (cellRef.Range.Columns != 1) continue;
                    if (cellRef.Range.Rows != 1) continue;
                    if (cellRef.Range.Location != this.m_OldReference) continue;

                    if (newExpression == null)
                        newExpression = cell.Expression;
                    // Each replacement keeps the absolute row and column flags of the reference it
                    // replaces.
                    newExpression = newExpression.Substring(0, cellRef.TextStart)
                        + this.m_NewReference.ToString(cellRef.AbsoluteRow, cellRef.AbsoluteColumn)
                        + newExpression.Substring(cellRef.TextEnd);
                }
                if (newExpression != null)
                {
                    newExpressions.Add(cell.Location, newExpression);
                }
            }

            // backup cells
            foreach (KeyValuePair<SolmetorCellLocation, string> pair in newExpressions)
            {
                SolmetorCellRange range = new SolmetorCellRange(pair.Key);
                // Indexer assignment replaces an entry, so a cell in both dictionaries is backed
                // up again without a duplicate-key error.
                this.mCells[range] = this.m_Isp.UndoHandler.SendBackupCopy(range);
            }
            foreach (KeyValuePair<SolmetorCellLocation, string> pair in newReferences)
            {
                SolmetorCellRange range = new SolmetorCellRange(pair.Key);
                this.mCells[range] = this.m_Isp.UndoHandler.SendBackupCopy(range);
            }

            // edit expressions, re-trigger
            try
            {
                foreach (KeyValuePair<SolmetorCellLocation, string> pair in newExpressions)
                {
                    this.m_Isp.SetExpression(pair.Key, pair.Value, true);
                }
                foreach (KeyValuePair<SolmetorCellLocation, string> pair in newReferences)
                {
                    this.m_Isp.SendCellState(new SolmetorCellRange(pair.Key), pair.Value);
                }
            }
            catch
            {
                // Puts back every backed up cell, including those not yet edited, before passing
                // the exception on.
                Undo();
                throw;
            }
        }

        public void Undo()
        {
            foreach (KeyValuePair<SolmetorCellRange, byte[]> pair in this.mCells)
            {
                // Restores in the dictionary's enumeration order, not the order of the edits.
                this.m_Isp.SendRestorePaste(pair.Key, pair.Value);
            }
        }
    }
}
