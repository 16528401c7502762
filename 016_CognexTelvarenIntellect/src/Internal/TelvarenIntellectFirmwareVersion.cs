using System;


namespace Cognex.Telvaren.Intellect.Internal
{
	////	This struct contains the version number of the Intellect firmware.
	////	It is populated by calling the method get_device_firmware_version.
	internal struct TelvarenIntellectFirmwareVersion
	{
		/// <summary>
		/// The build type.  This field is obsolete.  It is here for compatibility with the DotNet distribution.
		/// </summary>
		public TelvarenIntellectBuildType BuildType;
		/// <summary>
		/// The firmware's major version number.  If the version is 1.2.3, the major number is 1.
		/// </summary>
		public Byte Major;
		/// <summary>
		/// The firmware's minor version number.  If the version is 1.2.3, the minor number is 2.
		/// </summary>
		public Byte Minor;
		/// <summary>
		/// The firmware's refresh level.  If the version is 1.2.3, the refresh level is 3.
		/// </summary>
		public Byte Refresh;
		/// <summary>
		/// The firmware's unique build number.
		/// </summary>
		public UInt16 Build;
		/// <summary>
		/// Date that the firmware was built.
		/// </summary>
		public UInt32 Date;
		/// <summary>
		/// If true, the image data in the Intellect is colored.
		/// </summary>
		public Boolean Color;
		/// <summary>
		/// The firmware factory version number.
		/// </summary>
		public UInt32 FactoryVersion;
        /// <summary>
        /// Whether the given version is valid or not.
        /// </summary>
        public bool VersionValid;
	}
}
