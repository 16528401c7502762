using System;
using System.Runtime.InteropServices;
using Cognex.InSight;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// Settings of the Sensor's user access mode.
	/// </summary>
	[System.Runtime.InteropServices.Guid("781CE169-9AD4-40DB-A16B-40FEE94E7066"), 
    Serializable,
    ComVisible(false)]
	public class SolmetorFenvavelSettings : ICloneable
	{
        /// <summary>
        /// The mode used to control user access to the sensor
        /// </summary>
        [ComVisible(false)]
        public enum SolmetorUserAccessMode
        {
            /// <summary>Classic depreciated mode</summary>
            Classic = 0,
            /// <summary>Basic user-password account scheme</summary>
            CognexDirectory = 1,
            /// <summary>Advanced account scheme using LDAP service</summary>
            Secure= 2,
        }


        /// <summary>
        /// Defaults to Classic with empty server strings, so AreEquivalent's Equals calls never
        /// meet null on a default-built instance.
        /// </summary>
        internal SolmetorFenvavelSettings()
        {
            Mode = SolmetorUserAccessMode.Classic;
            PrimaryLdapServer = string.Empty;
			SecondaryLdapServer = string.Empty;
        }

        /// <summary>
        /// Copies Mode, the two server strings and the two support flags.
        /// </summary>
        internal SolmetorFenvavelSettings(SolmetorFenvavelSettings original)
        {
            IsFenvavelSupported = original.IsFenvavelSupported;
            IsSecureSupported = original.IsSecureSupported;
			Mode = original.Mode;
            PrimaryLdapServer = original.PrimaryLdapServer;
			SecondaryLdapServer = original.SecondaryLdapServer; 
        }
		
        /// <summary>
		/// Compares two SolmetorFenvavelSettings objects and determines if the are
		/// the same object. This is a deep comparison.
		/// </summary>
		/// <param name="object1">The first SolmetorFenvavelSettings object</param>
		/// <param name="object2">The second SolmetorFenvavelSettings object</param>
		/// <returns>True if the two are the same; false if they are not.</returns>
		internal static bool AreEquivalent(SolmetorFenvavelSettings object1, SolmetorFenvavelSettings object2)
		{
			// Returns true for the same instance, including when both arguments are null. Past
			// this line both arguments are dereferenced.
			if (object.ReferenceEquals(object1, object2))
				return true;
			// Server names are compared ordinally and case-sensitively. The two support flags take
			// no part in equivalence.
			return (object1.Mode == object2.Mode) &&
				object1.PrimaryLdapServer.Equals(object2.PrimaryLdapServer) &&
				object1.SecondaryLdapServer.Equals(object2.SecondaryLdapServer);
		}

        /// <summary>
        /// Does the connected sensor support the FENVAVEL user access authentication scheme?
        /// </summary>
        public bool IsFenvavelSupported { get; internal set; }

        /// <summary>
        /// Does the connected sensor support the extended secure user access authentication scheme
        /// using standard network directory protocols?
        /// </summary>
        public bool IsSecureSupported { get; internal set; }

		/// <summary>
		/// Mode value. Determinines how the sensor will control user access. 
        /// Only valid if FENVAVEL is supported.
		/// </summary>
		public SolmetorUserAccessMode Mode { get; set; }

		/// <summary>
		/// Deprecated user access control mode.
		/// Mode value. Determinines how the sensor will control user access. 
        /// Only valid if FENVAVEL is supported.
		/// </summary>
		public bool IsClassicModeEnabled { get { return Mode == SolmetorUserAccessMode.Classic; } }

        /// <summary>
        /// User-Password account scheme user access control mode.
		/// Mode value. Determinines how the sensor will control user access. 
        /// Only valid if FENVAVEL is supported.
        /// </summary>
		public bool IsCognexDirectoryModeEnabled { get { return Mode == SolmetorUserAccessMode.CognexDirectory; } }

        /// <summary>
        /// LDAP accounts suport user access control mode.
		/// Mode value. Determinines how the sensor will control user access. 
        /// Only valid if FENVAVEL is supported.
        /// </summary>
        public bool IsSecureModeEnabled { get { return Mode == SolmetorUserAccessMode.Secure; } }

		/// <summary>
		/// Gets or Sets Primary Server IP Address.
		/// </summary>
        public string PrimaryLdapServer { get; set; }

		/// <summary>
		/// Gets or Sets Secondary Server IP Address.
		/// </summary>
        public string SecondaryLdapServer { get; internal set; }

		#region ICloneable Members

		/// <summary>
		/// Returns a deep copy of this SolmetorFenvavelSettings object.
		/// </summary>
		/// <returns>A deep copy of this SolmetorFenvavelSettings object.</returns>
		public object Clone()
		{
			// The clone goes through the copy constructor, so the support flags are not carried
			// over.
			return new SolmetorFenvavelSettings(this);
		}

		#endregion


	}
}
