using System.Collections.Generic;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Can backup the formats and settings of a range of cells of an InSight and later restore that backup.
    /// </summary>
    internal class CellRangeBackup
    {
        private readonly SolmetorIspClient mIspClient;
        private readonly List<BackupElement> mBackupData = new List<BackupElement>();
        private readonly List<SolmetorEasyViewItem> mBackupEasyView = new List<SolmetorEasyViewItem>();

        public CellRangeBackup(SolmetorIspClient client)
        {
            mIspClient = client;
        }

        /// <summary>
        /// Backup data for a given cell range of an InSight.
        /// The backup won't include the data of custom dialogs within the given cell range.
        /// </summary>
        /// <param name="cellRanges">Cell ranges to backup.</param>
        public void Backup(IEnumerable<SolmetorCellRange> cellRanges)
        {
            Backup(cellRanges, false);
        }

        /// <summary>
        /// Backup data for a given cell range of an InSight including the custom dialogs' ranges if requested.
        /// </summary>
        /// <param name="cellRanges">Cell ranges to backup.</param>
        /// <param name="includeDialogs">Whether the custom dialogs' ranges should be 
        /// implied for backup.</param>
        public void Backup(IEnumerable<SolmetorCellRange> cellRanges, bool includeDialogs)
        {
            // Each backup replaces the previous one.
            mBackupData.Clear();
            if (includeDialogs)
            {
                cellRanges = AddDialogRanges(cellRanges);
            }

            // Every SendBackupCopy call also pushes an entry onto the sensor's undo stack.
            foreach (SolmetorCellRange range in cellRanges)
            {
                // Retrieving the backup data appends to the undo stack of the InSight
                byte[] data = mIspClient.UndoHandler.SendBackupCopy(range);

                mBackupData.Add(new BackupElement(range, data));
            }

            mBackupEasyView.Clear();
            // EasyView items are saved along with the cells and restored after the cells.
            mBackupEasyView.AddRange(SolmetorEasyView.Retrieve(mIspClient));
        }

        /// <summary>
        /// Backup data in a given cell range of an InSight.
        /// The backup won't include the data of custom dialogs within the given cell range.
        /// </summary>
        /// <param name="cellRange">Cell range to backup.</param>
        public void Backup(SolmetorCellRange cellRange)
        {
            Backup(cellRange, false);
        }

        /// <summary>
        /// Backup data for a given cell range of an InSight including the custom dialogs' ranges if requested.
        /// The backup won't include the data of custom dialogs within the given cell range.
        /// </summary>
        /// <param name="cellRange">Cell range to backup.</param>
        /// <param name="includeDialogs">Whether the custom dialogs' ranges should be 
        /// implied for backup.</param>
        public void Backup(SolmetorCellRange cellRange, bool includeDialogs)
        {
            Backup(new SolmetorCellRange[] { cellRange }, includeDialogs);
        }

        /// <summary>
        /// Restore previously backed up cell data.
        /// </summary>
        public void Restore()
        {
            foreach (BackupElement backup in mBackupData)
            {
                mIspClient.SendRestorePaste(backup.CellRange, backup.Data);
            }

            SolmetorEasyView.Update(mIspClient, mBackupEasyView);
        }

        /// <summary>
        /// Gets the amount of memory that is used to store this backup.
        /// </summary>
        public int Cost
        {
            get
            {
                int cost = 0;

                // Counts only the cell data; the EasyView items add nothing to the cost.
                foreach (BackupElement data in mBackupData)
                {
                    cost += UndoAction.CostOf(data.Data);
                }
                
                return cost;
            }
        }

        private IEnumerable<SolmetorCellRange> AddDialogRanges(IEnumerable<SolmetorCellRange> ranges)
        {
            // Starts from the given ranges and appends the range of each dialog cell found, so
            // duplicates may occur.
            List<SolmetorCellRange> dialogRanges = new List<SolmetorCellRange>(ranges);
            foreach (SolmetorCellRange range in ranges)
            {
                foreach (object cell in mIspClient.Results.Cells.GetCells(range))
                {
                    SolmetorCellDialog dialog = cell as SolmetorCellDialog;
                    if (dialog != null)
                    {
                        dialogRanges.Add(((SolmetorCellDialog) dialog).DialogRange);
                    }
                }
            }
            return dialogRanges;
        }

        private class BackupElement
        {
            public BackupElement(SolmetorCellRange range, byte[] data)
            {
                CellRange = range;
                Data = data;
            }

            public SolmetorCellRange CellRange { get; private set; }
            public byte[] Data { get; private set; }
        }
    }
}
