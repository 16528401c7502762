using System;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace Cognex.Explorer.Common.Emulator
{
	/// <summary>
	/// This class simply includes the Information that is set in the "EmulatorDescription.xml" file.
	/// </summary>
	[Serializable]
	[DataContract]
	public class EmulatorInfo
	{
		/// <summary>
		/// The attached target icon.
		/// </summary>
		[NonSerialized]
		ImageSource icon;

		/// <summary>
		/// Gets or sets the unique Id which is assigned by each IDE.
		/// It is something like a GUID and is not displayed to the customer.
		/// </summary>
		/// <value>The unique Id.</value>
		[DataMemberAttribute]
		public string UniqueId { get; set; }

		/// <summary>
		/// Gets or sets the name of the target.
		/// </summary>
		/// <value>The name.</value>
		[DataMemberAttribute]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this target is 32 bit.
		/// This is necessary to compile in the correct "platform" under VS.NET.
		/// </summary>
		/// <value><c>true</c> if 32 bit is; otherwise, <c>false</c>.</value>
		[DataMemberAttribute]
		public bool Is32Bit { get; set; }

		/// <summary>
		/// Gets or sets the entry point.
		/// When the emulator is launched, it is the path used to call into the emulator .exe to launch it
		/// </summary>
		/// <value>The entry point.</value>
		[DataMemberAttribute]
		public string EntryPoint { get; set; }

		/// <summary>
		/// Gets or sets the host version.
		/// </summary>
		/// <value>The host version.</value>
		[DataMemberAttribute]
		public System.Version HostVersion { get; set; }
        
		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		[DataMemberAttribute]
		public System.Version Version { get; set; }
		
		/// <summary>
		/// Gets or sets the command line to call into the emulator to configure the emulator
		/// </summary>
		/// <value>The configuration entry point.</value>
		[DataMemberAttribute]
		public string ConfigurationEntryPoint { get; set; }

		/// <summary>
		/// Gets or sets the excluded emulators.
		/// </summary>
		/// <value>The excluded emulators.</value>
		[DataMemberAttribute]
		public string[] ExcludedEmulators { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is offline programming key supported.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is offline programming key supported; otherwise, <c>false</c>.
        /// </value>
        [DataMemberAttribute]
		public bool IsOfflineProgrammingKeySupported { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the 'Configure' button on the emulator launch dialog is supported.
		/// <see langword="true "/>/<see langword="false "/>
		/// </summary>
		[DataMemberAttribute]
		public bool EmulatorConfigureButtonSupported { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether 3D should be used.
		/// </summary>
		/// <value><c>true</c> if 3D is supported otherwise, <c>false</c>.</value>
        [DataMemberAttribute]
		public bool Supports3D { get; set; }
        
        /// <summary>
        /// The directory where the emulator exists (e.g. "installdir\Emulators\In-Sight Explorer 720")
        /// </summary>
        public string Directory { get; set; }

		/// <summary>
		/// Gets the attached target icon.
		/// </summary>
		/// <value>The icon.</value>
		public ImageSource Icon
		{
			// The icon field is NonSerialized and not a data member, so a deserialized instance
			// has no icon until one is set again.
			get { return icon; }
			set 
            {
                icon = value;
            }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EmulatorInfo"/> class.
		/// </summary>
		public EmulatorInfo()
		{
            // An empty array rather than null, so the copy constructor can clone it and callers
            // can iterate it. DataContractSerializer skips constructors, so these defaults do not
            // apply to objects it creates.
            ExcludedEmulators = new string[0];
            EmulatorConfigureButtonSupported = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmulatorInfo"/> class from the specified
        /// original item.
        /// 
        /// Will result in a deep copy
        /// </summary>
        /// <param name="original">The original.</param>
        public EmulatorInfo(EmulatorInfo original)
        {
            // The icon and the Version objects are shared with the original, not copied;
            // System.Version is immutable, so sharing it is enough.
            icon = original.icon;
            Name = original.Name;
            Is32Bit = original.Is32Bit;
            EntryPoint = original.EntryPoint;
            HostVersion = original.HostVersion;
            Version = original.Version;
            ConfigurationEntryPoint = original.ConfigurationEntryPoint;
            // Clone gives this copy its own array; the string elements are immutable, so sharing
            // them is enough. Throws if the original's array is null.
            ExcludedEmulators = (String[])original.ExcludedEmulators.Clone();
            IsOfflineProgrammingKeySupported = original.IsOfflineProgrammingKeySupported;
            EmulatorConfigureButtonSupported = original.EmulatorConfigureButtonSupported;
            UniqueId = original.UniqueId;
            Supports3D = original.Supports3D;
            Directory = original.Directory;
        }

        /// <summary>
        /// Gets the entry point path.
        /// </summary>
        /// <returns></returns>
        public string GetEntryPointPath()
        {
            // Path.Combine throws if either part is null and returns EntryPoint alone if it is
            // rooted. Example: "C:\Emu" and "bin\emu.exe" give "C:\Emu\bin\emu.exe". Directory is
            // not a data member, so it is null after data contract deserialization until set.
            return Path.Combine(Directory, EntryPoint);
        }

        /// <summary>
        /// Gets the config entry point path
        /// </summary>
        /// <returns></returns>
        public string GetConfigurationEntryPoint()
        {
            // Same rules as GetEntryPointPath, with ConfigurationEntryPoint as the second part.
            return Path.Combine(Directory, ConfigurationEntryPoint);
        }
    }
}
