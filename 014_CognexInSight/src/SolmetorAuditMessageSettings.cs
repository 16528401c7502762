using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    /// <summary>
    /// Contains the audit message settings.
    /// </summary>
    /// <since>5.8</since>
    [Serializable]
    [Guid("DAD1E0D3-7025-4418-9698-8761F9CDFC93")]
    public class SolmetorAuditMessageSettings
    {
        /// <summary>
        /// Internal constructor for streaming in old settings.
        /// </summary>
        internal SolmetorAuditMessageSettings() { }

        /// <summary>
        /// Private copy constructor used for cloning.
        /// </summary>
        /// <param name="original">Other SolmetorAuditMessageSettings object to be 
        /// replicated.</param>
        internal SolmetorAuditMessageSettings(SolmetorAuditMessageSettings original)
        {
            // Null input is rejected before any field is copied.
            if (original == null)
            {
                throw new ArgumentNullException(Strings.NL("original"));
            }
            // Goes through the public getters, so a copy always reproduces whatever those
            // properties currently return.
            Initialize(original.IPAddress, original.Port, original.Enabled, original.LogEventsEnabled, original.LogTagsEnabled, original.LogSystemChangesEnabled);
        }

        /// <summary>
        /// Sets private values of this object.
        /// </summary>
        internal void Initialize(string ipAdress, int port, bool enabled, bool eventsEnabled, bool tagsEnabled, bool sysChangesEnabled)
        {
            // Sets every field at once; nothing is validated, so any address or port is kept as
            // given.
            mIPAddress = ipAdress;
            mPort = port;
            mEnabled = enabled;
            mEventsEnabled = eventsEnabled;
            mTagsEnabled = tagsEnabled;
            mSysChangesEnabled = sysChangesEnabled;
        }

        /// <summary>
        /// Compares settings values against another object.
        /// </summary>
        internal bool IsEqual(SolmetorAuditMessageSettings auditSettings)
        {
            // A null argument throws here. The address uses string equality, so spelling
            // differences count as different settings.
            return mIPAddress == auditSettings.IPAddress &&
                   mPort == auditSettings.mPort &&
                   mEnabled == auditSettings.mEnabled &&
                   mEventsEnabled == auditSettings.mEventsEnabled &&
                   mTagsEnabled == auditSettings.mTagsEnabled &&
                   mSysChangesEnabled == auditSettings.mSysChangesEnabled;
        }

        /// <summary>
        /// Clones the SolmetorAuditMessageSettings object. 
        /// </summary>
        /// <returns>An exact duplicate of the SolmetorAuditMessageSettings 
        /// object.</returns>
        /// <since>5.8</since>
        public object Clone()
        {
            // Returns object rather than SolmetorAuditMessageSettings, so callers must cast the result.
            return new SolmetorAuditMessageSettings(this);
        }

        /// <summary>
        /// Gets or sets the IP Address the settings will use to publish 
        /// log events.
        /// </summary>
        /// <since>5.8</since>
        public string IPAddress
        {
            get { return mIPAddress; }
            set { mIPAddress = value; }
        }

        /// <summary>
        /// Gets or sets the port number the settings will use to publish 
        /// log events.
        /// </summary>
        /// <since>5.8</since>
        public int Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether audit messages are enabled.
        /// </summary>
        /// <since>1.7.6</since>
        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether audit messages for events are to be logged.
        /// </summary>
        /// <since>1.7.6</since>
        public bool LogEventsEnabled
        {
            get { return mEventsEnabled; }
            set { mEventsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether audit messages for each tag are to be 
        /// logged for each system cycle.
        /// </summary>
        /// <since>1.7.6</since>
        public bool LogTagsEnabled
        {
            get { return mTagsEnabled; }
            set { mTagsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether audit messages for system changes are  
        /// to be logged.
        /// </summary>
        /// <since>1.7.6</since>
        public bool LogSystemChangesEnabled
        {
            get { return mSysChangesEnabled; }
            set { mSysChangesEnabled = value; }
        }

        /// <summary>
        /// Default address for new settings; the port defaults to zero and every flag defaults to
        /// off.
        /// </summary>
        private string mIPAddress = "0.0.0.0";
        private int mPort;
        private bool mEnabled;
        private bool mEventsEnabled;
        private bool mTagsEnabled;
        private bool mSysChangesEnabled;
    }
}
