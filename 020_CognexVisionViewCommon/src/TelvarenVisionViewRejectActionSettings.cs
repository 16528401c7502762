using System;
using System.Collections.Generic;
using System.IO;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Services;

namespace Cognex.VisionView.Common
{
    /// <summary>
    /// This class represents reject action settings for individual sensors.
    /// </summary>
    ///
    /// <remarks>
    /// The user can associate outgoing filmstrips, from a specific sensor, with network reject actions. The network reject action
    /// tells the receiving Permanence what action to take based on the filmstrip. Possible actions are Accept, Reroute, or Reject.
    /// The "Unspecified" state indicates that the user has not set a reject action for a particular sensor, and the filmstrip
    /// will be distributed without a reject action.
    ///
    /// In addition to network reject actions, the user can also associate a sensor with a local reject action which is subject to
    /// the reject conditions on the Persistence solution's current job.
    /// 
    /// <para>This class is only significant to a VisionView in "Developer Mode" because "Non-Developer Mode" uses the CfxSlave command
    /// "SLAVE_SETSTATUS" of SLAVE_USE_LOCAL_REJECT_ACTION to define which sensor is associated with a local reject action. In "Non-Developer Mode"
    /// the local reject action is always the same as the local reject condition.</para> 
    /// </remarks>
    [TelvarenSettingsStorageName("VisionViewRejectActions")]
    public class TelvarenVisionViewRejectActionSettings
    {
        private static TelvarenVisionViewRejectActionSettings _currentSettings;
        private List<TelvarenSensorRejectSettings> _rejectActions = new List<TelvarenSensorRejectSettings>();

        /// <summary>
        /// Create a new instance of TelvarenVisionViewRejectActionSettings.
        /// </summary>
        public TelvarenVisionViewRejectActionSettings()
        {
        }

        /// <summary>
        /// Gets or sets a list of network reject actions associated with 
        /// particular sensors. A value of null is not allowed.
        /// </summary>
        public List<TelvarenSensorRejectSettings> RejectActions
        {
            get { return _rejectActions; }
            // A null assignment becomes an empty list, so the list is never null.
            set { _rejectActions = (value == null) ? new List<TelvarenSensorRejectSettings>() : value; }
        }

        /// <summary>
        /// Get the network reject action associated with a sensor.
        /// </summary>
        /// 
        /// <param name="addr">The address of the sensor.</param>
        /// 
        /// <returns>The network reject action selected for this sensor. If no reject action 
        /// has been set for this sensor then "Unspecified" is returned.</returns>
        public TelvarenFilmstripRejectAction GetRejectAction(string addr)
        {           
            // Returns the first entry whose address matches exactly, case included;
            // SetRejectBehavior keeps at most one entry per address.
            foreach (TelvarenSensorRejectSettings action in _rejectActions)
            {
                if (action.Address == addr)
                    return action.RejectAction;
            }
            return TelvarenFilmstripRejectAction.Unspecified;
        }

        /// <summary>
        /// Return the number of seconds to pause when processing a "Pause" reject action.
        /// </summary>
        /// <param name="addr">The address of the sensor.</param>
        /// <returns>Number of seconds to pause</returns>
        public int GetPauseInterval(string addr)
        {
            foreach (TelvarenSensorRejectSettings action in _rejectActions)
            {
                if (action.Address == addr)
                    return action.PauseInterval;
            }
            // -1 means no entry exists for this address, which separates it from a stored
            // interval.
            return -1;
        }

        /// <summary>
        /// Associate a network reject action with a sensor, or change the network reject action if already associated. 
        /// The sensor address may be preceded with an IP address to indicate a sensor network node where n is the 
        /// network node number. When network reject actions are read from the device, the "Unspecified" action is 
        /// not included. This class will search the list for a sensor that matches, in which case the value is set 
        /// for that sensor, otherwise a new entry is added.
        /// </summary>
        /// <param name="addr">Either the name of the sensor, the IP address followed by the CFX sensor name, or the sensor node.</param>
        /// <param name="rejectAction">One of the network reject action codes.</param>
        /// <param name="pauseInterval">The number of seconds to pause</param>
        public void SetRejectBehavior(string addr, TelvarenFilmstripRejectAction rejectAction, int pauseInterval)
        {
            // A null or empty address is ignored without error, so no entry ever has an empty
            // address from this method.
            if (String.IsNullOrEmpty(addr))
                return;
            
            for (int index = 0; index < _rejectActions.Count; index++)
            {
                if (_rejectActions[index].Address == addr)
                {
                    // Saves only when something changed, so repeated identical calls do not
                    // rewrite storage.
                    if (_rejectActions[index].RejectAction != rejectAction ||
                        _rejectActions[index].PauseInterval != pauseInterval)
                    {
                        // Replaces the entry with a new object rather than changing it, so
                        // references held elsewhere keep the old values.
                        _rejectActions[index] = new TelvarenSensorRejectSettings(addr, rejectAction, pauseInterval);
                        // Saves the static CurrentSettings, not this instance, so changes to a
                        // different instance are stored only when it is the current one.
                        SaveCurrentSettings();
                    }
                    return;
                }
            }

            _rejectActions.Add(new TelvarenSensorRejectSettings(addr, rejectAction, pauseInterval));
            SaveCurrentSettings();
        }

        #region Static Methods to Manage Last Network Rejection Settings.
        /// <summary>
        /// Gets the static instance of this settings class. The first time this
        /// property gets called the settings are read from the device or if not 
        /// they are defaulted.
        /// </summary>
        public static TelvarenVisionViewRejectActionSettings CurrentSettings
        {
            get
            {
                // Loads on first use; afterwards the cached object is returned until
                // ReloadSettings or ResetSettings replaces it.
                if (_currentSettings == null)
                    ReadCurrentOrDefaultSettings();
                return _currentSettings;
            }
        }

        /// <summary>
        /// Reload the network reject settings. These settings are normally read from 
        /// the device the first time any of the static methods or properties are called.
        /// If the existing settings may have changed from an outside source, this 
        /// method will reload the settings from the current solution file.
        /// </summary>
        public static TelvarenVisionViewRejectActionSettings ReloadSettings()
        {
            // Drops the cache so the next read comes from storage again.
            _currentSettings = null;
            return CurrentSettings;
        }

        /// <summary>
        /// Reset the network reject settings. This will cause the next access to
        /// CurrentSettings to set these values to their defaults.
        /// </summary>
        public static TelvarenVisionViewRejectActionSettings ResetSettings()
        {
            // Installs empty settings in memory only; nothing is stored until SaveCurrentSettings
            // runs.
            _currentSettings = new TelvarenVisionViewRejectActionSettings();
            return CurrentSettings;
        }

        /// <summary>
        /// Clear all the network reject action settings. This will set all sensors to the "Unspecified" action, 
        /// the default. New sensors will be set to this action until a new action is selected for the sensor from the
        /// Reject Actions tab.
        /// </summary>
        public static void Clear()
        {
            // Saves only when entries exist, so clearing already empty settings does not write to
            // storage.
            if (CurrentSettings.RejectActions.Count > 0)
            {
                ResetSettings();
                SaveCurrentSettings();
            }
        }
        #endregion

        #region Private Methods
        /// Helper method to read the settings from persistent storage and update the
        /// static variable that caches the settings.
        private static void ReadCurrentOrDefaultSettings()
        {
            TelvarenVisionViewRejectActionSettings settings = null;

            ITelvarenSettingsStorageService ss = GetStorageService();
            if (ss != null)
            {
                try
                {
                    // Any read failure is logged and treated as missing settings, so a corrupt
                    // file falls back to defaults instead of throwing.
                    settings = ((TelvarenVisionViewRejectActionSettings)ss.GetSettings(typeof(TelvarenVisionViewRejectActionSettings)));
                }
                // This error could occur if the settings file was corrupt so catch and log.
                catch (Exception x)
                {
                    TelvarenTrace.TraceError(x.GetType().Name + " reading settings file.\\n" + x.ToString());
                }
            }

            // Missing storage, no stored settings and read errors all end in an empty list, so
            // CurrentSettings is never null.
            if (settings == null)
                settings = new TelvarenVisionViewRejectActionSettings();

            _currentSettings = settings;
        }

        /// <summary>
        /// Save the network reject settings to persistent storage.
        /// </summary>
        public static void SaveCurrentSettings()
        {
            ITelvarenSettingsStorageService settingsStorageService = GetStorageService();
            // Without a storage service the save is silently skipped and the settings stay only in
            // memory.
            if (settingsStorageService != null)
                GetStorageService().SaveSettings(CurrentSettings);
        }

        private static ITelvarenSettingsStorageService GetStorageService()
        {
            // During automated testing, settings go to a "BICS" folder under the temp path instead
            // of the device store.
            if (TelvarenBullInChinaShop.AutomatedTestingActive)
                return new TelvarenSettingsFileService(Path.Combine(Path.GetTempPath(), "BICS"));
            return (ITelvarenSettingsStorageService)((IServiceProvider)TelvarenPlatformServices.GetPlatform()).GetService(typeof(ITelvarenSettingsStorageService));
        }
        #endregion
    }
}
