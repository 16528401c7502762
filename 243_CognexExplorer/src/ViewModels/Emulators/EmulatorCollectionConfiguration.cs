using System;
using System.Runtime.Serialization;

namespace Cognex.Explorer.ViewModels.Emulators
{
	/// <summary>
	/// Serializable class that stores an array of emulator configurations
	/// </summary>
	[DataContract]
	public class EmulatorCollectionConfiguration
	{
		/// <summary>
		/// Collection of emulator configurations
		/// </summary>
		[DataMember]
		public EmulatorConfiguration[] Configurations { get; set; }
	}
}
