using System;

using Cognex.Controls.ViewModel;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.NativeMode;

using Cognex.Explorer.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines setting of Ethernet/IP job setting
    /// </summary>
    internal class SolmetorEIPSettings
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SolmetorEIPSettings()
        {
        }

        /// <summary>
        /// Constructor which will clone settings.
        /// </summary>
        /// <param name="settings"></param>
        public SolmetorEIPSettings(SolmetorEIPSettings settings)
        {
            // This copies from settings, which must not be null.
            this.mEIPPnG5604Mode = settings.mEIPPnG5604Mode;
        }

        /// <summary>
        /// Indicates the compatibility mode of PnG5604 for Ethernet/iP.
        /// </summary>
        public bool EIPPnG5604Mode
        {
            get
            {
                return mEIPPnG5604Mode;
            }
            set
            {
                mEIPPnG5604Mode = value;
            }
        }

        /// <summary>
        /// Compares two SolmetorEIPSettings instances for equality.
        /// </summary>
        /// <param name="obj">
        /// The other SolmetorEIPSettings instance to compare with this instance.
        /// </param>
        /// <returns>
        /// True if instances are equal, otherwise false.
        /// </returns>
        public override bool Equals(System.Object obj)
        {
            SolmetorEIPSettings comparand = obj as SolmetorEIPSettings;
            if (comparand == null)
            {
                return false;
            }
            // Equality compares only the compatibility mode flag.
            return this.EIPPnG5604Mode == comparand.EIPPnG5604Mode;
        }

        /// <summary>
        /// Gets the Hash Code for this object.
        /// </summary>
        /// <returns>
        /// The Hash Code (int).
        /// </returns>
        public override int GetHashCode()
        {
            return mEIPPnG5604Mode.GetHashCode();
        }

        private bool mEIPPnG5604Mode;
    }

    /// <summary>
    /// Controller for EthernetIP settings.
    /// </summary>
    internal class SolmetorEIPSettingsContoller
    {
        /// <summary>Constructs a new SolmetorEIPSettingsContoller instance</summary>
        /// <param name="view">The SolmetorEIPSettingsView object.</param>
        public SolmetorEIPSettingsContoller(IEthernetIPSettingsView view)
        {
            mView = view;
        }

        /// <summary>Gets or sets the controlled InSight data model.</summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }

            set
            {
                mInSight = value;
            }
        }
 
        /// <summary>Gets or sets the SolmetorEIPSettings to associate with the controller.</summary>
        public SolmetorEIPSettings Settings
        {
            get
            {
                return mSettings;
            }

            set
            {
                mSettings = value;
                UpdateView();
            }
        }

        /// <summary>
        /// Updates the property values of the view with the property values of the current settings.
        /// </summary>
        private void UpdateView()
        {
            // Settings must not be null. The Settings setter calls this immediately on assignment.
            this.mView.EIPPnG5604Mode = this.mSettings.EIPPnG5604Mode;

            this.mView.UpdateControl();
        }

        /// <summary>
        /// Updates the associated InSight with the current view settings.
        /// </summary>
        internal void OnCommit()
        {
            // Only the settings object is updated here; SetSettings is what sends the value to the
            // sensor.
            if (this.mSettings.EIPPnG5604Mode != this.mView.EIPPnG5604Mode)
            {
                this.mSettings.EIPPnG5604Mode = this.mView.EIPPnG5604Mode;
            }
        }

        /// <summary>
        /// Returns whether the sensor supports the PnG5604 compatibility mode.
        /// </summary>
        public static bool IsEIPPnG5604ModeAvailable(SolmetorInSight inSight)
        {
            // model and firmware version supporting the mode
            if (inSight.Sensor.ModelNumber.StartsWith("9902") && (inSight.Sensor.Version.CompareTo(new Cognex.InSight.Sensor.SolmetorHostVersion(6, 1, 1, 1, 0)) >= 0))
            {
                return true;
            }

            // The mode requires a model number starting with "9902" and a host version of at least
            // (6, 1, 1, 1, 0).
            return false;
        }

        /// <summary>
        /// Returns the settings from the sensor.
        /// </summary>
        public static SolmetorEIPSettings GetSettings(SolmetorInSight inSight)
        {
            // A null InSight yields null rather than default settings, so callers must handle
            // null.
            if (inSight == null)
            {
                return null;
            }

            SolmetorEIPSettings settings = new SolmetorEIPSettings();
            if (!IsEIPPnG5604ModeAvailable(inSight))
            {
                // Unsupported sensors report the mode as off without opening a connection.
                settings.EIPPnG5604Mode = false;
                return settings;
            }

            // A separate native-mode connection is opened with the session's credentials. The
            // using block closes it even if reading fails. Exceptions from Connect or
            // GetProcSettingsEx are not caught and reach the caller.
            SolmetorHostTableEntry inSightEntry = new SolmetorHostTableEntry(inSight.Sensor.HostName, inSight.RemoteIPAddress, inSight.Sensor.SystemType);
            SolmetorInSightSensor sensor = new SolmetorInSightSensor((SolmetorHost)inSightEntry);

            string test = "";

            using (SolmetorNativeModeClient native = new SolmetorNativeModeClient() { UsePasswordEncryption = true })
            {
                native.Connect(sensor.IPAddress, inSight.Username, inSight.Password);
                test = sensor.GetProcSettingsEx(native);
            }

            // Search text between "EIP.PnG5604Mode" and ","
            // "EIP.PnG5604Mode"に対応する16進数文字列
            test = test.Replace("\r\n", ""); // GetProcSettingsEx will return text which is divided by cr+lf.
            string target = "224549502e506e47353630344d6f646522";
            // Matching ignores case, so hex digits in either case are found.
            int p = test.IndexOf(target, System.StringComparison.OrdinalIgnoreCase);
            // The value is read as two characters starting two past the end of the key. Example:
            // with the key at p = 10 and its length of 34, characters 46 and 47 are compared.
            if (p > 0)
            {
                // If the value following the key is "1" (hex "31"), the setting is enabled.
                if (test.Substring(p + target.Length + 2, 2) == "31")
                {
                    settings.EIPPnG5604Mode = true;
                }
                else
                {
                    settings.EIPPnG5604Mode = false;
                }
            }
            else
            {
                // A missing key reads as mode off.
                settings.EIPPnG5604Mode = false;
            }
            return settings;
        }

        /// <summary>
        /// Set the settings to the sensor.
        /// </summary>
        public static void SetSettings(SolmetorInSight inSight, SolmetorEIPSettings settings)
        {
            if (inSight == null)
            {
                // If InSight is null or the sensor lacks the mode, nothing is sent.
                return;
            }
            if (!IsEIPPnG5604ModeAvailable(inSight))
            {
                return;
            }
            try
            {
                int value = settings.EIPPnG5604Mode ? 1 : 0;
                // The invariant culture keeps the 1 or 0 as plain digits.
                string evCommand = string.Format(System.Globalization.CultureInfo.InvariantCulture, "SetSystemConfig(\"Eip.PnG5604Mode\",{0},1)", value);
                string response = "";
                inSight.SendEvCommand(evCommand, out response);
            }
            catch (Exception e)
            {
                // Send failures are only traced; the caller gets no indication that the setting
                // was not applied.
                System.Diagnostics.Trace.TraceError(e.Message);
            }
        }

        /// <summary>EIP Settings view object</summary>
        readonly IEthernetIPSettingsView mView;

        /// <summary>
        /// An internal reference to a passed reference for the purposes of editing
        /// </summary>
        SolmetorInSight mInSight;

        /// <summary>
        /// An internal reference to a passed reference for the purposes of editing
        /// </summary>
        SolmetorEIPSettings mSettings;
    }
}
