/*
 * Undoes a paste into a cell range. The paste data is read from the clipboard at construction or
 * passed in. SaveState backs up the area the paste can touch, Do and Redo send the paste, and Undo
 * restores that backup.
 */
using System;
using Cognex.NetworkServer.ServiceBase;

namespace Cognex.InSight.Internal
{
    internal class UndoPasteAction : UndoAction, IUndoAction
    {
        private readonly SolmetorIspClient mIspClient;
        private readonly SolmetorCellRange mPasteRange;
        private readonly byte[] mData;
        private readonly CellRangeBackup mBackup;

        internal UndoPasteAction(SolmetorIspClient isp, SolmetorCellRange destination)
        {
            mIspClient = isp;
            mPasteRange = destination;
            // Reads the clipboard now, so a later Redo pastes the same data even if the clipboard
            // changes.
            mData = SolmetorCellTransferable.GetClipboard();
            mBackup = new CellRangeBackup(isp);
        }

        internal UndoPasteAction(SolmetorIspClient isp, SolmetorCellRange destination, byte[] data)
        {
            mIspClient = isp;
            mPasteRange = destination;
            mData = data;
            mBackup = new CellRangeBackup(isp);
        }

        public int Cost
        {
            get
            {
                return BaseCost
                    + CostOf(mData)
                    + mBackup.Cost;
            }
        }

        public string Text
        {
            get { return string.Format(Cognex.InSight.Resources.InSight.UndoActionPaste, mPasteRange.ToString()); }
        }

        public void SaveState()
        {
            // Extent of the pasted data itself, which can differ from the selected destination.
            SolmetorCellRange pasteRange = Snippet.GetPasteRange(mData, true, false);

            // Undo expands the pasted area to contain both cells to be deleted and cells restored in the 
            // stencil pasted in previous actions
            SolmetorCellRange deletedRange = new SolmetorCellRange();
            deletedRange.Location = mPasteRange.Location;
            // Example: pasting data three rows by two columns into one selected cell backs up
            // three rows by two columns starting at that cell.
            deletedRange.Rows = Math.Max(pasteRange.Rows, mPasteRange.Rows);
            deletedRange.Columns = Math.Max(pasteRange.Columns, mPasteRange.Columns);

            mBackup.Backup(deletedRange);
        }

        public void Do()
        {
            mIspClient.SendPaste(mPasteRange, mData);
        }

        public void Redo()
        {
            this.Do();
        }

        public void Undo()
        {
            mBackup.Restore();
        }
    }
}
