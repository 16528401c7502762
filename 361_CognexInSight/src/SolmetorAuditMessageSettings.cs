#region Imports

using System;
using System.Runtime.InteropServices;

#endregion Imports

namespace Cognex.InSight
{
    /// <summary>
    /// Class that contains the SOLMETOR audit message settings.
    /// </summary>

    [Serializable]
    [Guid("DAD1E0D3-7025-4418-9698-8761F9CDFC93")]
    public class SolmetorAuditMessageSettings
    {
        /// <summary>
        /// The address is held as text and never parsed here, so any string, including null, is
        /// accepted and compared as an ordinary string.
        /// </summary>
        private string mIPAddress = "0.0.0.0";
        private int mPort;
        private bool mEnabled;
        private bool mEventsEnabled;
        private bool mTagsEnabled;
        private bool mSysChangesEnabled;

        #region Constructors
        /// <summary>
        /// Default Constructor.
        /// </summary>

        internal SolmetorAuditMessageSettings()
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="original">The original</param>

        internal SolmetorAuditMessageSettings(SolmetorAuditMessageSettings original)
        {
            if (original == null)
            {
                throw new ArgumentNullException(nameof(original));
            }

            // Copies through the public getters, so the copy always matches what the original
            // reports at this moment.
            Initialize(original.IPAddress, original.Port, original.Enabled, original.LogEventsEnabled,
                            original.LogTagsEnabled, original.LogSystemChangesEnabled);
        }

        #endregion Constructors

        #region Functions
        /// <summary>
        /// No value is checked; any port, address or flag combination is stored as given.
        /// </summary>
        internal void Initialize(string ipAdress, int port, bool enabled, bool eventsEnabled,
                                        bool tagsEnabled, bool sysChangesEnabled)
        {
            mIPAddress = ipAdress;
            mPort = port;
            mEnabled = enabled;
            mEventsEnabled = eventsEnabled;
            mTagsEnabled = tagsEnabled;
            mSysChangesEnabled = sysChangesEnabled;
        }
        /// <summary>
        /// Compares every field, so two settings differ if any single flag differs; the argument
        /// must not be null or this throws NullReferenceException.
        /// </summary>
        internal bool IsEqual(SolmetorAuditMessageSettings auditSettings)
        {
            return ((mIPAddress == auditSettings.IPAddress) &&
                (mPort == auditSettings.mPort) &&
                (mEnabled == auditSettings.mEnabled) &&
                (mEventsEnabled == auditSettings.mEventsEnabled) &&
                (mTagsEnabled == auditSettings.mTagsEnabled) &&
                (mSysChangesEnabled == auditSettings.mSysChangesEnabled));
        }
        /// <summary>
        /// Clone the settings
        /// </summary>
        /// <returns>A clone of these settings.</returns>

        public object Clone()
        {
            // Returns a new object typed as object, so callers must cast it back to
            // SolmetorAuditMessageSettings.
            return new SolmetorAuditMessageSettings(this);
        }

        #endregion Functions

        #region Public Properties
        /// <summary>
        /// IP address of the PC receiving the audit messages.
        /// </summary>

        public string IPAddress
        {
            get { return mIPAddress; }
            // The setter takes any value unchecked, unlike the range-checked Modbus settings.
            set { mIPAddress = value; }
        }
        /// <summary>
        /// The port number for the PC receiving the audit messages
        /// </summary>
        public int Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        /// <summary>
        /// Whether or not the audit messages will be sent
        /// </summary>
        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        /// <summary>
        /// Enable logging of events
        /// </summary>
        public bool LogEventsEnabled
        {
            get { return mEventsEnabled; }
            set { mEventsEnabled = value; }
        }

        /// <summary>
        /// Enable logging of tags
        /// </summary>
        public bool LogTagsEnabled
        {
            get { return mTagsEnabled; }
            set { mTagsEnabled = value; }
        }

        /// <summary>
        /// Enable logging of system changes
        /// </summary>
        public bool LogSystemChangesEnabled
        {
            get { return mSysChangesEnabled; }
            set { mSysChangesEnabled = value;  }
        }
        #endregion Public Properties
    }
}
