/*
 * Records the sensor's I/O configuration and spreadsheet before and after an edit so that the edit
 * can be undone and redone. The constructor captures the local, expansion, universal and Ethernet
 * I/O settings, the active I/O module, the de-energize-while-offline flag and a backup of the
 * whole spreadsheet. The first SaveState call captures the same items as the new state. Undo and
 * Redo apply one set onto freshly read sensor settings, write them back, restore the spreadsheet
 * and reinitialize the optional control.
 */
using System;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal class UndoIOChanges:IUndoAction
    {
        private readonly SolmetorInSight mInSight;
        private readonly IUndoIOChangesControl mControl;
        private readonly SolmetorCellRange mSheet;
        /// <summary>
        /// Set by the first SaveState call, so later calls keep the first after-edit snapshot.
        /// </summary>
        private bool mSavedState;
        private readonly SolmetorLocalIOSettings mOldLocalIO;
        private readonly SolmetorExpansionIOSettings mOldExpansionIO;
        private readonly SolmetorUniversalIOSettings mOldUniversalIO;
        private readonly SolmetorExpansionIOSettings mOldEthernetIO;
        private readonly SolmetorIOModule mOldModule;
        private readonly bool mOldDeEnergizeOutputsWhileOffline;
        private readonly byte[] mOldSpreadsheet;
        private SolmetorLocalIOSettings mNewLocalIO;
        private SolmetorExpansionIOSettings mNewExpansionIO;
        private SolmetorUniversalIOSettings mNewUniversalIO;
        private SolmetorExpansionIOSettings mNewEthernetIO;
        private SolmetorIOModule mNewModule;
        private bool mNewDeEnergizeOutputsWhileOffline;
        private byte[] mNewSpreadsheet;

        internal UndoIOChanges(SolmetorInSight insight, IUndoIOChangesControl control)
        {
            mInSight = insight;
            mControl = control;

            // Only not-connected, locked and network failures of the refresh are swallowed; the
            // settings read below still runs.
            try
            {
                mInSight.GetInternalIsp().UpdateSystemConfigSettings();
            }
            catch (SolmetorNotConnectedException) { }
            catch (SolmetorInSightLockedException) { }
            catch (SolmetorNetworkException) { }

            SolmetorSettings settings = mInSight.Sensor.GetSettings();

            // When no settings come back, every old-state field, including the sheet range and the
            // spreadsheet backup, stays at its default.
            if (settings != null)
            {
                mOldLocalIO = (SolmetorLocalIOSettings)settings.LocalIOSettings.Clone();
                mOldExpansionIO = (SolmetorExpansionIOSettings)settings.ExpansionIOSettings.Clone();
                mOldUniversalIO = (SolmetorUniversalIOSettings)settings.UniversalIOSettings.Clone();
                mOldEthernetIO = (SolmetorExpansionIOSettings) settings.EthernetIOSettings.Clone();
                mOldModule = settings.ActiveIOModule;
                mOldDeEnergizeOutputsWhileOffline = settings.DeEnergizeOutputsWhileOffline;

                // Covers the whole spreadsheet, from row 0 and column 0 across the total row and
                // column counts.
                mSheet = new SolmetorCellRange(0, 0, mInSight.Sensor.ProcessorConstants.SpreadsheetTotalRows, mInSight.Sensor.ProcessorConstants.SpreadsheetColumns);
                mOldSpreadsheet = mInSight.GetInternalIsp().UndoHandler.SendBackupCopy(mSheet);
            }
        }
 
        #region IUndoAction Members

        public int Cost
        {
            get { return 5000; }
        }

        public string Text
        {
            get { return Resources.EZBuilderView.IoChanges; }
        }

        /// <summary>
        /// Runs only once per object, so it should be called after the edit is complete.
        /// </summary>
        public void SaveState()
        {
            if (!mSavedState)
            {
                try
                {
                    mInSight.GetInternalIsp().UpdateSystemConfigSettings();
                }
                catch (SolmetorNotConnectedException) { }
                catch (SolmetorInSightLockedException) { }
                catch (SolmetorNetworkException) { }

                SolmetorSettings settings = mInSight.Sensor.GetSettings();

                if (settings != null)
                {
                    mNewLocalIO = (SolmetorLocalIOSettings)settings.LocalIOSettings.Clone();
                    mNewExpansionIO = (SolmetorExpansionIOSettings)settings.ExpansionIOSettings.Clone();
                    mNewUniversalIO = (SolmetorUniversalIOSettings)settings.UniversalIOSettings.Clone();
                    mNewEthernetIO = (SolmetorExpansionIOSettings)settings.EthernetIOSettings.Clone();
                    mNewModule = settings.ActiveIOModule;
                    mNewDeEnergizeOutputsWhileOffline = settings.DeEnergizeOutputsWhileOffline;
                }
                else
                {
                    mNewLocalIO = null;
                    mNewExpansionIO = null;
                    mNewUniversalIO = null;
                    mNewEthernetIO = null;
                    mNewModule = (SolmetorIOModule) (-1);
                    mNewDeEnergizeOutputsWhileOffline = true;
                }

                mNewSpreadsheet = mInSight.GetInternalIsp().UndoHandler.SendBackupCopy(mSheet);

                mSavedState = true;
            }
        }

        public void Do()
        {
        }

        public void Redo()
        {
            // Refresh failures are swallowed so that the restore is still attempted.
            try
            {
                mInSight.GetInternalIsp().UpdateSystemConfigSettings();
            }
            catch (SolmetorCommunicationException) { }

            // If the sensor returns no settings, the restore is skipped, as in the constructor.
            SolmetorSettings settings = mInSight.Sensor.GetSettings();
            if (settings != null)
            {
                // The new snapshot replaces the I/O part of the freshly read settings; all other
                // settings keep the sensor's current values.
                settings.SetIOSettings(mNewLocalIO, mNewExpansionIO, mNewUniversalIO, mNewEthernetIO, mNewModule, mNewDeEnergizeOutputsWhileOffline);

                // The settings write and the spreadsheet restore share one try block, so a failed
                // settings write also skips the spreadsheet restore.
                try
                {
                    mInSight.Sensor.SetSettings(settings);
                    mInSight.GetInternalIsp().SendRestorePaste(mSheet, mNewSpreadsheet);
                }
                catch (SolmetorCommunicationException) { }
                catch (ArgumentNullException) { }
            }

            // The control is reinitialized whether or not the writes succeeded.
            if (mControl != null)
            {
                mControl.Init();
            }
        }

        /// <summary>
        /// Same sequence as Redo, applying the snapshot taken in the constructor.
        /// </summary>
        public void Undo()
        {
            try
            {
                mInSight.GetInternalIsp().UpdateSystemConfigSettings();
            }
            catch (SolmetorCommunicationException) { }

            SolmetorSettings settings = mInSight.Sensor.GetSettings();
            if (settings != null)
            {
                settings.SetIOSettings(mOldLocalIO, mOldExpansionIO, mOldUniversalIO, mOldEthernetIO, mOldModule, mOldDeEnergizeOutputsWhileOffline);

                try
                {
                    mInSight.Sensor.SetSettings(settings);
                    mInSight.GetInternalIsp().SendRestorePaste(mSheet, mOldSpreadsheet);
                }
                catch (SolmetorCommunicationException) { }
                catch (ArgumentNullException) { }
            }

            if (mControl != null)
            {
                mControl.Init();
            }
        }

        /// <summary>
        /// This method will return true if the changes made to the I/O
        /// settings differ from what was originally in the sensor.
        /// </summary>
        public bool SettingsChanged
        {
            get
            {
                // The flag and the module are compared first, so the IsEqual comparisons run only
                // when both of them match.
                return mNewDeEnergizeOutputsWhileOffline != mOldDeEnergizeOutputsWhileOffline ||
                       mNewModule != mOldModule ||
                       !mNewLocalIO.IsEqual(mOldLocalIO) ||
                       !mNewExpansionIO.IsEqual(mOldExpansionIO) ||
                       !mNewUniversalIO.IsEqual(mOldUniversalIO) ||
                       !mNewEthernetIO.IsEqual(mOldEthernetIO);
            }
        }

        #endregion
    }
}
