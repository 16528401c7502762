using System;
using System.Collections.Generic;

using Cognex.Telvaren.Services;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;

using Cognex.InSight.Sensor;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Class to store system settings
    /// </summary>
    public class TelvarenInSightSystemSettings : TelvarenVisionSystemSettings
    {
        /// <summary>
        /// Last used job load location for this system
        /// </summary>
        public TelvarenFileLocation JobLoadLocationConfiguration;

        /// <summary>
        /// The custom table view configuration
        /// </summary>
        public TelvarenTableConfiguration CustomViewTableConfiguration = new TelvarenTableConfiguration();

        /// <summary>
        /// Constructs new <see cref="TelvarenInSightSystemSettings"/>
        /// </summary>
        public TelvarenInSightSystemSettings()
        {
        }

        /// <summary>
        /// Constructs new <see cref="TelvarenInSightSystemSettings"/>
        /// </summary>
        public TelvarenInSightSystemSettings(string key)
            : base(key)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public TelvarenInSightSystemSettings(TelvarenInSightSystemSettings other)
            : base(other)
        {
            // copy the custom view table configuration
            this.CustomViewTableConfiguration = new TelvarenTableConfiguration(other.CustomViewTableConfiguration.TablePosition,
                                                                            other.CustomViewTableConfiguration.TableScale,
                                                                            other.CustomViewTableConfiguration.CellWidthScale,
                                                                            other.CustomViewTableConfiguration.CellHeightScale);

            // A new location object, filled field by field, so later edits to this copy don't
            // change the source; a null source location stays null in the copy.
            if (other.JobLoadLocationConfiguration != null)
            {
                JobLoadLocationConfiguration = new TelvarenFileLocation();

                // copy the last job load location configuration
                JobLoadLocationConfiguration.Domain = other.JobLoadLocationConfiguration.Domain;
                JobLoadLocationConfiguration.UserName = other.JobLoadLocationConfiguration.UserName;
                JobLoadLocationConfiguration.Password = other.JobLoadLocationConfiguration.Password;
                JobLoadLocationConfiguration.NetworkPath = other.JobLoadLocationConfiguration.NetworkPath;
                JobLoadLocationConfiguration.UsbPath = other.JobLoadLocationConfiguration.UsbPath;
                JobLoadLocationConfiguration.Location = other.JobLoadLocationConfiguration.Location;
            }
        }

    }

    /// <summary>
    /// Class to store settings for all InSight systems
    /// </summary>
    /// <remarks>
    /// Serializable object actually represents InSightSystemSettings.xml.
    /// </remarks>
    [TelvarenSettingsStorageName("InSightSystemSettings")]
    public class TelvarenInSightAllSystemsSettings
    {
        /// <summary>
        /// Never null: the InSightSystems setter replaces null with an empty list.
        /// </summary>
        private List<TelvarenInSightSystemSettings> _inSightSystems = new List<TelvarenInSightSystemSettings>();

        /// <summary>
        /// Defines load location for all InSight systems
        /// </summary>
        /// <remarks>
        /// For security reasons, location is available for configuration by systems manager only
        /// </remarks>
        public TelvarenFileLocation _jobLoadLocationConfiguration = new TelvarenFileLocation();

        /// <summary>
        /// Constructs new <see cref="TelvarenInSightAllSystemsSettings"/>
        /// </summary>
        public TelvarenInSightAllSystemsSettings()
        {
            _jobLoadLocationConfiguration.Domain = string.Empty;
            _jobLoadLocationConfiguration.Location = TelvarenFileLocation.LocationType.Device;
            _jobLoadLocationConfiguration.NetworkPath = string.Empty;
            _jobLoadLocationConfiguration.UsbPath = string.Empty;
            _jobLoadLocationConfiguration.UserName = string.Empty;
            _jobLoadLocationConfiguration.Password = string.Empty;
        }

        /// <summary>
        /// Returns the list of <see cref="TelvarenInSightSystemSettings"/> for all defined systems
        /// </summary>
        public List<TelvarenInSightSystemSettings> InSightSystems
        {
            get { return _inSightSystems; }
            set { _inSightSystems = value != null ? value : new List<TelvarenInSightSystemSettings>(); }
        }

        /// <summary>
        /// Gets or sets the job load location for all InSight systems
        /// </summary>
        public TelvarenFileLocation JobLoadLocationConfiguration
        {
            get { return _jobLoadLocationConfiguration; }
            set { _jobLoadLocationConfiguration = value; }
        }

        /// <summary>
        /// Gets setting for the system with the specified key
        /// </summary>
        public TelvarenInSightSystemSettings GetSettings(string key)
        {
            // Returns the first match by exact, case-sensitive key.
            foreach (TelvarenInSightSystemSettings settings in _inSightSystems)
            {
                if (settings.Key == key)
                {
                    return settings;
                }
            }

            // An unknown key gives new default settings that aren't stored; call SetSettings to
            // keep them.
            return new TelvarenInSightSystemSettings(key);
        }

        /// <summary>
        /// Sets new settings of the particular system
        /// </summary>
        /// <remarks>
        /// If the system with the same key does not exist, new system settings will be added
        /// </remarks>
        public void SetSettings(TelvarenInSightSystemSettings settings)
        {
            // Replaces the first entry with the same key; only an unmatched key is appended, so
            // each key is stored once through this method.
            for (int i = 0; i < _inSightSystems.Count; ++i)
            {
                if (_inSightSystems[i].Key == settings.Key)
                {
                    _inSightSystems[i] = settings;
                    return;
                }
            }

            _inSightSystems.Add(settings);
        }
    }
}
