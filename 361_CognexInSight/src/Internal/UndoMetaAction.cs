/*
 * Undoes a change to a whole sheet by swapping complete sheet snapshots. The constructor gets the
 * before-snapshot from the caller, SaveState asks the device for the after-snapshot, and Undo and
 * Redo paste the matching snapshot over the full sheet range. Do sends nothing.
 */
using Cognex.NetworkServer.ServiceBase;

namespace Cognex.InSight.Internal
{
    internal class UndoMetaAction : UndoAction, IUndoAction
    {
        private readonly SolmetorIspClient m_Isp;
        private readonly SolmetorCellRange m_Sheet;
        private readonly byte[] m_BackupSheet;
        private byte[] m_NewSheet;

        internal UndoMetaAction(SolmetorIspClient isp, byte[] backupSheet, string actionText)
        {
            m_Isp = isp;
            m_BackupSheet = backupSheet;
            // Starts at row 0, column 0 and spans SpreadsheetTotalRows by SpreadsheetColumns, so
            // each restore covers the whole sheet.
            m_Sheet = new SolmetorCellRange(0, 0, m_Isp.ProcessorConstants.SpreadsheetTotalRows, m_Isp.ProcessorConstants.SpreadsheetColumns);
            m_ActionText = actionText;
        }

        public int Cost
        {
            get
            {
                return 128
                    + UndoAction.CostOf(m_BackupSheet)
                    + UndoAction.CostOf(m_NewSheet);
            }
        }

        private readonly string m_ActionText;
        public string Text
        {
            get
            {
                return m_ActionText;
            }
        }

        public void SaveState()
        {
            // When undo is not available no after-snapshot is taken, and Redo then does nothing.
            if (UndoHandler.CanUndo(m_Isp))
            {
                m_NewSheet = m_Isp.UndoHandler.SendBackupCopy(m_Sheet);
            }
        }

        public void Do()
        {
        }

        public void Redo()
        {
            if (m_NewSheet != null)
            {
                m_Isp.SendRestorePaste(m_Sheet, m_NewSheet);
            }
        }

        public void Undo()
        {
            if (m_BackupSheet != null)
            {
                m_Isp.SendRestorePaste(m_Sheet, m_BackupSheet);
            }
        }
    }
}
