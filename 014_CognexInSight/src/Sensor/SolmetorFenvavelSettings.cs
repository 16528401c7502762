using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Stores the sensor's user access mode and LDAP server setting.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    [Guid("781CE169-9AD4-40DB-A16B-40FEE94E7066")]    
    public class SolmetorFenvavelSettings : ICloneable
    {
        /// <summary>
        /// Lists the user access modes available on the sensor.
        /// </summary>
        [ComVisibleAttribute(false)]
        public enum SolmetorUserAccessMode
        {
            /// <summary>
            /// In Classic mode all user information and permissions are 
            /// configured on the sensor.
            /// </summary>
            Classic, 
            
            /// <summary>
            /// In Cognex Directory Service mode all user authentication is 
            /// provided by the Cognex Directory Service (and not by the 
            /// password information configured on the sensor).
            /// </summary>
            CognexDirectory
        }

        /// <summary>
        /// Creates a new blank SolmetorFenvavelSettings object.
        /// </summary>
        internal SolmetorFenvavelSettings()
        {
            // Default settings
            Mode = SolmetorUserAccessMode.Classic;

            // Empty strings rather than null let AreEquivalent call Equals on the server names
            // without a null check.
            PrimaryLdapServer = String.Empty;
            SecondaryLdapServer = String.Empty;
        }

        /// <summary>
        /// Creates a new SolmetorFenvavelSettings as a copy of another SolmetorFenvavel Settings object.
        /// </summary>
        /// <param name="original">The SolmetorFenvavelSettings object to copy.</param>
        internal SolmetorFenvavelSettings(SolmetorFenvavelSettings original)
        {
            // All four values are strings, an enum or a Boolean, so the copy shares no mutable
            // state with the original.
            this.FenvavelSupported = original.FenvavelSupported;
            this.Mode = original.Mode;
            this.PrimaryLdapServer = original.PrimaryLdapServer;
            this.SecondaryLdapServer = original.SecondaryLdapServer;
        }

        #region ICloneable Members
        /// <summary>
        /// Creates a duplicate of the settings object.
        /// </summary>
        /// <returns>The duplicate.</returns>
       public object Clone()
        {
            return new SolmetorFenvavelSettings(this);
        }
        #endregion

        /// <summary>
        /// Returns whether the two settings objects are equivalent.
        /// </summary>
        /// <param name="object1">The first settings object</param>
        /// <param name="object2">The second settings object</param>
        /// <returns>True iff the objects are equivalent from the 
        /// perspective of the public API (neglectes internal 
        /// state or data).</returns>
        internal static bool AreEquivalent(SolmetorFenvavelSettings object1, SolmetorFenvavelSettings object2)
        {
            // The same reference, including two nulls, is equivalent; one null alone would throw
            // on the Mode read.
            if (ReferenceEquals(object1, object2))
            {
                // Same object
                return true;
            }

            // Server names compare by ordinal string Equals, so case differences count as
            // different; FenvavelSupported is not compared.
            return ((object1.Mode == object2.Mode) &&
                (object1.PrimaryLdapServer.Equals(object2.PrimaryLdapServer)) &&
                (object1.SecondaryLdapServer.Equals(object2.SecondaryLdapServer)));
        }

        /// <summary>
        /// Returns whether or not this device is capable of FENVAVEL.
        /// </summary>
        public Boolean FenvavelSupported { get; internal set; }

        /// <summary>
        /// Returns or sets the sensor's current user access mode.
        /// </summary>
        public SolmetorUserAccessMode Mode { get; set; }

        /// <summary>
        /// Returns true if the sensor's current user access mode is Classic mode.
        /// </summary>
        public Boolean ClassicModeEnabled
        {
            get
            {
                return (this.Mode == SolmetorUserAccessMode.Classic);
            }
        }

        /// <summary>
        /// Returns true if the sensor's current user access mode is CognexDirectory mode.
        /// </summary>
        public Boolean CognexDirectoryModeEnabled
        {
            get
            {
                return (this.Mode == SolmetorUserAccessMode.CognexDirectory);
            }
        }

        /// <summary>
        /// Returns or sets the hostname or IP address of the primary LDAP server.
        /// </summary>
        public String PrimaryLdapServer { get; set; }

        /// <summary>
        /// Returns the hostname or IP address of the secondary LDAP server. This is
        /// controlled by the discovery service.
        /// </summary>
        public String SecondaryLdapServer { get; internal set; }
    }
}
