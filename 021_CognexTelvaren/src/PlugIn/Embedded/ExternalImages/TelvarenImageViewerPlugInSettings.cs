/*
 * Holds the image viewer plug-in's settings: two on/off flags and a table of per-system file
 * locations, with a fallback default. DefaultFileLocationFor picks a location for a system group
 * by looking up the first connected system's browse name, then the stored default, then the global
 * save-image settings. SetSetting, GetSettings and ApplyToAll keep the table keyed by string.
 * Clone goes through the copy constructor.
 */
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.Services;
using Cognex.VisionView.Common;


namespace Cognex.Telvaren.PlugIn.Embedded.ExternalImages
{
    [TelvarenSettingsStorageName("ImageViewerPlugInSettings")]
    public class TelvarenImageViewerPlugInSettings : TelvarenPlugInSettingsBase
    {
        private AllSystemFilelocationSettings _fileLocationSettings;
        private bool _enableSendImageToSensor;
        private bool _enableSettingForOperator;

        public TelvarenImageViewerPlugInSettings()
        {
            _fileLocationSettings = new AllSystemFilelocationSettings();
            _enableSendImageToSensor = false;
            _enableSettingForOperator = false;
        }

        public TelvarenImageViewerPlugInSettings(TelvarenImageViewerPlugInSettings other) : base(other)
        {
            // Reading through the property means a source whose field is null gives this copy a
            // new empty table. A non-null table is assigned as the same object, so the copy and
            // the source share it.
            _fileLocationSettings = other.FileLocations;
            _enableSendImageToSensor = other._enableSendImageToSensor;
            _enableSettingForOperator = other._enableSettingForOperator;
        }

        public AllSystemFilelocationSettings FileLocations
        {
            get { return _fileLocationSettings ?? new AllSystemFilelocationSettings(); }
            set { _fileLocationSettings = value; }
        }

        public bool EnableSendImageToSensor
        {
           get{ return _enableSendImageToSensor; }
           set{ _enableSendImageToSensor = value; }
        }

        public bool EnableSettingForOperator
        {
            get { return _enableSettingForOperator; }
            set { _enableSettingForOperator = value; }
        }

        /// <summary>
        /// Returns a new instance built by the copy constructor, so both flags carry over.
        /// </summary>
        protected override object Clone()
        {
            return new TelvarenImageViewerPlugInSettings(this);
        }

        /// <summary>
        /// systemGroup and its Connections array must be non-null. Only Connections[0] is
        /// consulted, and an empty array skips straight to the default. A per-system match is
        /// returned as the stored instance, not a copy.
        /// </summary>
        public TelvarenFileLocation DefaultFileLocationFor(TelvarenSystemGroup systemGroup)
        {
            TelvarenFileLocation returnValue = null;
            if (FileLocations != null && systemGroup.Connections.Length > 0 && systemGroup.Connections[0].ConnectedSystem != null)
            {
                returnValue = FileLocations.GetSettings(((ITelvarenNamedItem)systemGroup.Connections[0].ConnectedSystem).BrowseName);
            }

            // The stored default is cloned so that a caller editing the result does not change the
            // saved default.
            if (returnValue == null && FileLocations != null && FileLocations.DefaultFilelocation != null)
            {
                returnValue = (TelvarenFileLocation)FileLocations.DefaultFilelocation.Clone();
            }

            // With no table entry and no default, the location is built from the global VisionView
            // save-image settings. SaveImagesToUsb chooses USB, otherwise Network.
            if (returnValue == null)
            {
                returnValue = new TelvarenFileLocation();
                returnValue.Domain = TelvarenVisionViewSettings.CurrentSettings.SaveImageDomain;
                returnValue.NetworkPath = TelvarenVisionViewSettings.CurrentSettings.SaveImageNetworkLocation;
                returnValue.Password = TelvarenVisionViewSettings.CurrentSettings.SaveImagePassword;
                returnValue.UserName = TelvarenVisionViewSettings.CurrentSettings.SaveImageUserName;
                returnValue.UsbPath = TelvarenVisionViewSettings.CurrentSettings.SaveImageUsbLocation;
                returnValue.Location = TelvarenVisionViewSettings.CurrentSettings.SaveImagesToUsb
                    ? TelvarenFileLocation.LocationType.USB
                    : TelvarenFileLocation.LocationType.Network;
            }
            return returnValue;
        }

        public class AllSystemFilelocationSettings
        {
            private List<SystemFilelocationSettings> _allSettings;

            public AllSystemFilelocationSettings()
            {
                _allSettings = new List<SystemFilelocationSettings>();
            }

            public List<SystemFilelocationSettings> AllFilelocationSettings
            {
                get { return _allSettings; }
                // A null assignment becomes an empty list, so the loops below never have to check
                // for null.
                set { _allSettings = value ?? new List<SystemFilelocationSettings>(); }
            }

            public TelvarenFileLocation DefaultFilelocation { get; set; }

            /// <summary>
            /// Keys are compared with ordinal, case-sensitive string equality. The first matching
            /// entry is overwritten, otherwise one is appended. For example, setting "CamA" twice
            /// leaves one entry holding the second value.
            /// </summary>
            public void SetSetting(string key, TelvarenFileLocation filelocationSettings)
            {
                for (int i = 0; i < _allSettings.Count; i++)
                {
                    if (_allSettings[i].Key == key)
                    {
                        _allSettings[i].FilelocationSettings = filelocationSettings;
                        return;
                    }
                }

                SystemFilelocationSettings newSetting = new SystemFilelocationSettings(key, filelocationSettings);
                _allSettings.Add(newSetting);
            }

            /// <summary>
            /// Returns the first entry whose key matches, or null when there is none. The caller
            /// then falls back to the default.
            /// </summary>
            public TelvarenFileLocation GetSettings(string key)
            {
                foreach (SystemFilelocationSettings setting in _allSettings)
                {
                    if (setting.Key == key)
                    {
                        return setting.FilelocationSettings;
                    }
                }

                return null;
            }

            /// <summary>
            /// Every existing entry and the default receive the same instance. Keys without an
            /// entry are not added, but they still reach this value through the default fallback in
            /// DefaultFileLocationFor.
            /// </summary>
            public void ApplyToAll(TelvarenFileLocation filelocationSettings)
            {
                foreach (SystemFilelocationSettings setting in _allSettings)
                {
                    setting.FilelocationSettings = filelocationSettings;
                }
                DefaultFilelocation = filelocationSettings;
            }
        }

        /// <summary>
        /// One pairing of a system's key with its file location. The parameterless constructor
        /// leaves both properties null.
        /// </summary>
        public class SystemFilelocationSettings
        {
            public string Key { get; set; }
            public TelvarenFileLocation FilelocationSettings { get; set; }

            public SystemFilelocationSettings(string key, TelvarenFileLocation filelocationSettings)
            {
                Key = key;
                FilelocationSettings = filelocationSettings;
            }

            public SystemFilelocationSettings()
            {
            }
        }
    }
}
