/*
 * Takes a backup of the whole spreadsheet before and after a setup-image edit, and pastes one of
 * the two back for Undo and Redo before reinitializing the optional control. The old backup is
 * taken in the constructor and the new one on the first SaveState call only.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal class UndoSetupImageChanges:IUndoAction
    {
        private readonly SolmetorInSight mInSight;
        private readonly IUndoSetupImageChangesControl mControl;
        private readonly SolmetorCellRange mSheet;
        /// <summary>
        /// Guards SaveState so that a second call cannot replace the first after-edit backup.
        /// </summary>
        private bool mSavedState;
        private readonly byte[] mOldSpreadsheet;
        private byte[] mNewSpreadsheet;

        internal UndoSetupImageChanges(SolmetorInSight insight, IUndoSetupImageChangesControl control)
        {
            mInSight = insight;
            mControl = control;
            // Nothing here catches exceptions, so a failed backup stops construction.
            mSheet = new SolmetorCellRange(0, 0, mInSight.Sensor.ProcessorConstants.SpreadsheetTotalRows, mInSight.Sensor.ProcessorConstants.SpreadsheetColumns);
            mOldSpreadsheet = mInSight.GetInternalIsp().UndoHandler.SendBackupCopy(mSheet);
        }
 
        #region IUndoAction Members

        public int Cost
        {
            get { return 5000; }
        }

        public string Text
        {
            get { return Resources.EZBuilderView.SetupImageChanges; }
        }

        public void SaveState()
        {
            if (!mSavedState)
            {
                mNewSpreadsheet = mInSight.GetInternalIsp().UndoHandler.SendBackupCopy(mSheet);
                mSavedState = true;
            }
        }

        public void Do()
        {
        }

        /// <summary>
        /// An error from the paste reaches the caller and skips the control reinitialization.
        /// </summary>
        public void Redo()
        {
            mInSight.GetInternalIsp().SendRestorePaste(mSheet, mNewSpreadsheet);
            if (mControl != null)
            {
                mControl.Init();
            }
        }

        public void Undo()
        {
            mInSight.GetInternalIsp().SendRestorePaste(mSheet, mOldSpreadsheet);
            if (mControl != null)
            {
                mControl.Init();
            }
        }

        #endregion
    }
}
