using Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Base Undo class that encapsulates functionality for Solmetor Tasks that operate on the entire sheet
    /// (DataExchange, Script and Barcode tasks)
    /// </summary>
    public abstract class UndoEntireSheetAction : UndoAction
    {
        /// <summary>
        /// Derived tasks use this client for their own edits; the constructor dereferences it, so
        /// it must not be null.
        /// </summary>
        protected SolmetorIspClient m_Isp;           // link to sensor
        SolmetorCellRange m_Sheet;      // entire sheet
        byte[] m_BackupSheet;   // backup copy of the sheet prior to an edit

        internal UndoEntireSheetAction(SolmetorIspClient isp)
            : base()
        {
            m_Isp = isp;
            // The backup range starts at row 0, column 0 and spans every row and column the
            // processor reports, so undo covers any cell a task might touch.
            m_Sheet = new SolmetorCellRange(0, 0, m_Isp.ProcessorConstants.SpreadsheetTotalRows, m_Isp.ProcessorConstants.SpreadsheetColumns);
        }

        public virtual void SaveState()
        {
            // Must run before Redo changes the sheet, otherwise Undo restores the edited state
            // instead of the earlier one.
            m_BackupSheet = m_Isp.UndoHandler.SendBackupCopy(m_Sheet);
        }
        public abstract void Redo();

        public virtual void Do()
        {
            Redo();
        }
        public virtual void Undo()
        {
            m_Isp.SendRestorePaste(m_Sheet, m_BackupSheet);
        }
        public virtual int Cost
        {
            get
            {
                // The fixed 128 is added to the size cost of the backup, so even an empty backup
                // is never free.
                return 128 + CostOf(m_BackupSheet);
            }
        }

    }
}
