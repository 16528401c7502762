/*
 * Records the sensor's communication configuration before and after an edit so that the edit can
 * be undone and redone as one step. The constructor captures the old state: serial port 1
 * settings, MC protocol scanner settings, six CC-Link values, a byte backup of the whole
 * spreadsheet and the cell-name tag map. SaveState captures the same items as the new state. Undo
 * and Redo write one of the two sets back in a fixed order, clear and reapply the cell names,
 * refresh results, reparse the sheet and reinitialize the optional control. Redo depends on
 * SaveState having run, because the new-state fields are filled only there.
 */
using System;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Old-state fields are readonly and set only in the constructor. New-state fields are
    /// overwritten on every SaveState call, because that method has no guard flag, unlike
    /// UndoIOChanges.
    /// </summary>
    internal class UndoCommChanges : IUndoAction
    {
        private readonly EasyBuilderSystem mEasyBuilderSystem;
        private readonly SolmetorInSight mInSight;
        private readonly IUndoCommChangesControl mControl;
        /// <summary>
        /// Spans from row 0 and column 0 across the sensor's total row and column counts. Every
        /// backup and restore therefore covers every cell.
        /// </summary>
        private readonly SolmetorCellRange mSheet;
        private readonly SolmetorSerialSettings mOldSerialSettings;
        private readonly byte[] mOldSpreadsheet;
        private readonly SolmetorSymbolicTagCollection mOldOpcTagMapCollection;
        private SolmetorSerialSettings mNewSerialSettings;
        private byte[] mNewSpreadsheet;
        private SolmetorSymbolicTagCollection mNewOpcTagMapCollection;
        /// <summary>
        /// Both scanner-settings objects are created once here and passed to the controller's
        /// GetSettings for each snapshot. That is why they can be readonly while SaveState still
        /// records new values into the second one.
        /// </summary>
        private readonly SolmetorMCProtocolScannerSettings mOldMCProtocolScannerSettings = new SolmetorMCProtocolScannerSettings();
        private readonly SolmetorMCProtocolScannerSettings mNewMCProtocolScannerSettings = new SolmetorMCProtocolScannerSettings();
        /// <summary>
        /// The six CC-Link values are filled through ref parameters in the constructor, which is
        /// why they can be readonly.
        /// </summary>
        private readonly bool mOldCcEnable;
        private readonly int mOldCcVersion;
        private readonly int mOldCcBaudRate;
        private readonly int mOldCcStationNumber;
        private readonly int mOldCcNumberOfStations;
        private readonly int mOldCcExtensionCycles;
        private bool mNewCcEnable;
        private int mNewCcVersion;
        private int mNewCcBaudRate;
        private int mNewCcStationNumber;
        private int mNewCcNumberOfStations;
        private int mNewCcExtensionCycles;
        internal UndoCommChanges(EasyBuilderSystem system, IUndoCommChangesControl control)
        {
            mEasyBuilderSystem = system;
            mInSight = mEasyBuilderSystem.InSight;
            mControl = control;

            // Any exception ends the capture early. Fields assigned before the failure keep their
            // values, later ones keep their defaults, and the object is still created.
            try
            {
                // ensure that all system config info is up to date.
                mInSight.GetInternalIsp().UpdateSystemConfigSettings();
                SolmetorSettings settings = mInSight.Sensor.GetSettings();
                mOldSerialSettings = (SolmetorSerialSettings)settings.SerialPort1Settings.Clone();

                SolmetorMCProtocolScannerSettingsController.GetSettings(mInSight, mOldMCProtocolScannerSettings);

                CcLinkSettingsController.GetSettings(mInSight,
                                                     ref mOldCcEnable,
                                                     ref mOldCcVersion,
                                                     ref mOldCcBaudRate,
                                                     ref mOldCcStationNumber,
                                                     ref mOldCcNumberOfStations,
                                                     ref mOldCcExtensionCycles);

                mSheet = new SolmetorCellRange(0,
                                          0,
                                          mInSight.Sensor.ProcessorConstants.SpreadsheetTotalRows,
                                          mInSight.Sensor.ProcessorConstants.SpreadsheetColumns);
                // This byte image of the whole sheet is what Undo later hands to SendRestorePaste.
                mOldSpreadsheet = mInSight.GetInternalIsp().UndoHandler.SendBackupCopy(mSheet);
                mOldOpcTagMapCollection =
                    new SolmetorSymbolicTagCollection(mInSight.GetInternalIsp().EvMessageHandler.TagMapCollection);
            }
            catch (Exception)
            {
                // We got an exception most likely because we are not connected.
            }
        }

        #region IUndoAction Members

        /// <summary>
        /// A fixed cost, not derived from snapshot sizes as it is in UndoToolEdits.
        /// </summary>
        public int Cost
        {
            get { return 5000; }
        }

        public string Text
        {
            get { return Resources.EZBuilderView.CommunicationChanges; }
        }

        /// <summary>
        /// Records the after-edit state. Only not-connected, locked and network failures of the
        /// refresh are swallowed. Errors from reading settings, the controllers or the spreadsheet
        /// backup reach the caller.
        /// </summary>
        public void SaveState()
        {
            SolmetorIspClient ispClient = mInSight.GetInternalIsp();

            try
            {
                ispClient.UpdateSystemConfigSettings();
            }
            catch (SolmetorNotConnectedException) { }
            catch (SolmetorInSightLockedException) { }
            catch (SolmetorNetworkException) { }

            SolmetorSettings settings = mInSight.Sensor.GetSettings();

            // A null settings object leaves the new serial snapshot null, which SettingsChanged
            // treats as changed only when an old snapshot exists.
            if (settings != null)
            {
                // Cloned so that SettingsChanged compares against a separate object from the one
                // just read.
                mNewSerialSettings = (SolmetorSerialSettings)settings.SerialPort1Settings.Clone();
            }
            else
            {
                mNewSerialSettings = null;
            }

            SolmetorMCProtocolScannerSettingsController.GetSettings(mInSight, mNewMCProtocolScannerSettings);
            CcLinkSettingsController.GetSettings(mInSight,
                                                   ref mNewCcEnable,
                                                   ref mNewCcVersion,
                                                   ref mNewCcBaudRate,
                                                   ref mNewCcStationNumber,
                                                   ref mNewCcNumberOfStations,
                                                   ref mNewCcExtensionCycles);
            mNewSpreadsheet = ispClient.UndoHandler.SendBackupCopy(mSheet);
            mNewOpcTagMapCollection = new SolmetorSymbolicTagCollection(ispClient.EvMessageHandler.TagMapCollection);

            PrintTags();
        }

        private void PrintTags()
        {
        }

        /// <summary>
        /// Performs no work; the sensor is only written to by Undo and Redo.
        /// </summary>
        public void Do()
        {
        }

        /// <summary>
        /// Reads the current settings and replaces only serial port 1 in them, so other sensor
        /// settings keep their live values.
        /// </summary>
        public void Redo()
        {
            SolmetorIspClient ispClient = mInSight.GetInternalIsp();

            // The settings, MC protocol, CC-Link and spreadsheet writes share one try block. If
            // one write fails, the writes after it are skipped, but the name restore below still
            // runs.
            try
            {
                ispClient.UpdateSystemConfigSettings();

                SolmetorSettings settings = mInSight.Sensor.GetSettings();
                settings.SetSerialPort1Settings(mNewSerialSettings);
                mInSight.Sensor.SetSettings(settings);

                SolmetorMCProtocolScannerSettingsController.SetSettings(mInSight,
                                                                   mNewMCProtocolScannerSettings,
                                                                   true);

                CcLinkSettingsController.SetSettings(mInSight,
                                                     mNewCcEnable,
                                                     mNewCcVersion,
                                                     mNewCcBaudRate,
                                                     mNewCcStationNumber,
                                                     mNewCcNumberOfStations,
                                                     mNewCcExtensionCycles);

                ispClient.SendRestorePaste(mSheet, mNewSpreadsheet);
            }
            catch (Exception)
            {
                // We got an exception most likely because we are not connected.
            }

            PrintTags();
            // Kept in a separate try so that cell names are reapplied even when the writes above
            // failed. Clearing all names first removes any name that is absent from the snapshot.
            try
            {
                ispClient.EvMessageHandler.SendClearAllNames();
                ispClient.EvMessageHandler.SendSetCellNames(mNewOpcTagMapCollection);
            }
            catch (ArgumentException) { }
            catch (SolmetorCommunicationException) { }

            // Results are refreshed and the sheet is reparsed only after both the spreadsheet and
            // the names are in place. The control then reloads its view from that state.
            mEasyBuilderSystem.UpdateResults();
            mEasyBuilderSystem.Parse(false);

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
            SolmetorIspClient ispClient = mInSight.GetInternalIsp();

            // As in Redo, a failure in any of these writes skips the remaining ones in this block.
            try
            {
                ispClient.UpdateSystemConfigSettings();

                SolmetorSettings settings = mInSight.Sensor.GetSettings();
                settings.SetSerialPort1Settings(mOldSerialSettings);
                mInSight.Sensor.SetSettings(settings);
                SolmetorMCProtocolScannerSettingsController.SetSettings(mInSight,
                                                                   mOldMCProtocolScannerSettings,
                                                                   true);
                CcLinkSettingsController.SetSettings(mInSight,
                                                       mOldCcEnable,
                                                       mOldCcVersion,
                                                       mOldCcBaudRate,
                                                       mOldCcStationNumber,
                                                       mOldCcNumberOfStations,
                                                       mOldCcExtensionCycles);
                ispClient.SendRestorePaste(mSheet, mOldSpreadsheet);
            }
            catch (Exception)
            {
                // We got an exception most likely because we are not connected.
            }

            PrintTags();
            // Runs even if the settings or spreadsheet restore above failed.
            try
            {
                ispClient.EvMessageHandler.SendClearAllNames();
                ispClient.EvMessageHandler.SendSetCellNames(mOldOpcTagMapCollection);
            }
            catch (ArgumentException) { }
            catch (SolmetorCommunicationException) { }

            mEasyBuilderSystem.UpdateResults();
            mEasyBuilderSystem.Parse(false);

            if (mControl != null)
            {
                mControl.Init();
            }
        }

        /// <summary>
        /// Compares only serial port 1 settings; MC protocol, CC-Link and tag map differences are
        /// not counted. A missing new snapshot counts as changed only when an old snapshot exists.
        /// </summary>
        public bool SettingsChanged
        {
            get
            {
                if (mNewSerialSettings == null)
                {
                    return mOldSerialSettings != null;
                }
                return !mNewSerialSettings.IsEqual(mOldSerialSettings);
            }
        }

        #endregion
    }
}
