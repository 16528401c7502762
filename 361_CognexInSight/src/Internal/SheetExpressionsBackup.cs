/*
 * Snapshots each cell's expression and any non-empty cell state reference from the client's
 * current results, keyed by location, and later writes back only what changed. Backup must run
 * before Restore. Restore compares the live cells with both dictionaries, sends the changed
 * expressions in order with one commit on the last send, then resends any backed-up cell state
 * reference that no longer matches. With no results object, Backup records nothing and Restore
 * sends nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Can backup the expressions of a sheet of an InSight and restore them.
    /// </summary>
    internal class SheetExpressionsBackup
    {
        /// <summary>
        /// Pairs a location with the backed-up expression to send back; GetExpressionsToUpdate
        /// fills these and Restore reads them in order.
        /// </summary>
        private struct LocationExpressionPair
        {
            public SolmetorCellLocation Location;
            public string Expression;
        }

        private readonly SolmetorIspClient mIspClient;
        /// <summary>
        /// Expression of each cell at the last Backup; cells created after Backup have no entry
        /// here, so they are never restored.
        /// </summary>
        private readonly Dictionary<SolmetorCellLocation, string> mExpressions;
        /// <summary>
        /// Only cells that had a non-empty cell state reference at Backup time get an entry.
        /// </summary>
        private readonly Dictionary<SolmetorCellLocation, string> mConditionalEnables;

        public SheetExpressionsBackup(SolmetorIspClient client)
        {
            mIspClient = client;

            mExpressions = new Dictionary<SolmetorCellLocation, string>();
            mConditionalEnables = new Dictionary<SolmetorCellLocation, string>();
        }

        public void Backup()
        {
            // Clearing first makes each Backup a fresh snapshot instead of a merge; without it,
            // Add would throw on the first location already stored.
            mExpressions.Clear();
            mConditionalEnables.Clear();

            if (mIspClient.Results != null)
            {
                SolmetorCellCollection cells = mIspClient.Results.Cells;
                foreach (SolmetorCell cell in cells)
                {
                    mExpressions.Add(cell.Location, cell.GetExpression());
                    if (!string.IsNullOrEmpty(cell.CellStateReference))
                    {
                        mConditionalEnables.Add(cell.Location, cell.CellStateReference);
                    }
                }
            }
        }

        /// <summary>
        /// Restore the expressions of all cells of the underlying InSight, except those in the given ranges.
        /// </summary>
        /// <param name="excludeRanges">Ranges to exclude.</param>
        public void Restore(IEnumerable<SolmetorCellRange> excludeRanges)
        {
            IList<LocationExpressionPair> expressionsToUpdate = GetExpressionsToUpdate(excludeRanges);
            for (int i = 0; i < expressionsToUpdate.Count; ++i)
            {
                // Only the last send commits, so a list of three sends false, false, true; an
                // empty list sends nothing.
                bool commitSend = i == expressionsToUpdate.Count - 1;
                SolmetorCellLocation location = expressionsToUpdate[i].Location;
                string expression = expressionsToUpdate[i].Expression;

                mIspClient.SetExpression(location, expression, commitSend);
            }

            // Cell state references are restored for every cell, including those inside
            // excludeRanges.
            if (mIspClient.Results != null)
            {
                SolmetorCellCollection cells = mIspClient.Results.Cells;
                foreach (SolmetorCell cell in cells)
                {
                    RestoreCellStateReference(cell);
                }
            }
        }

        /// <summary>
        /// Gets the amount of memory that is used to store this backup.
        /// </summary>
        public int Cost
        {
            // A fixed estimate that does not grow with the number of stored expressions.
            get { return UndoAction.BaseCost; }
        }

        private IList<LocationExpressionPair> GetExpressionsToUpdate(IEnumerable<SolmetorCellRange> excludeRanges)
        {
            List<LocationExpressionPair> result = new List<LocationExpressionPair>();
            if (mIspClient.Results != null)
            {
                SolmetorCellCollection cells = mIspClient.Results.Cells;
                foreach (SolmetorCell cell in cells)
                {
                    // Any runs over excludeRanges once per cell, so the sequence must not be null;
                    // an empty sequence excludes nothing.
                    bool gotExcluded = excludeRanges.Any(r => r.Contains(cell.Location));
                    if (!gotExcluded)
                    {
                        string backupExpression;
                        if (mExpressions.TryGetValue(cell.Location, out backupExpression))
                        {
                            string expression = cell.GetExpression();
                            // Unchanged expressions are skipped, so only cells edited since Backup
                            // are sent.
                            if (!string.Equals(expression, backupExpression, StringComparison.InvariantCulture))
                            {
                                LocationExpressionPair expressionToRestore;
                                expressionToRestore.Expression = backupExpression;
                                expressionToRestore.Location = cell.Location;
                                result.Add(expressionToRestore);
                            }
                        }
                    }
                }
            }
            return result;
        }

        private void RestoreCellStateReference(SolmetorCell cell)
        {
            string cellStateReference = cell.CellStateReference;
            string backupCellStateReference;
            if (mConditionalEnables.TryGetValue(cell.Location, out backupCellStateReference))
            {
                // The cell was disabled before.
                // When the cell was disabled it might have lost its reference.
                if (!string.Equals(cellStateReference, backupCellStateReference, StringComparison.InvariantCulture))
                {
                    // Sent as a single-cell range; cells that had no reference at Backup are never
                    // touched here, even if they have gained one since.
                    mIspClient.SendCellState(new SolmetorCellRange(cell.Location), backupCellStateReference);
                }
            }
        }
    }
}
