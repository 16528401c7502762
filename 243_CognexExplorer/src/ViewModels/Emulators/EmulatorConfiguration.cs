using System.Runtime.Serialization;

namespace Cognex.Explorer.ViewModels.Emulators
{
	[DataContract]
	public class EmulatorConfiguration
	{
		/// <summary>
		/// Identifier of the emulator.
		/// </summary>
		[DataMember]
		public string EmulatorId { get; set; }

		/// <summary>
		/// Is the emulator to be auto started?
		/// </summary>
		[DataMember]
		public bool IsAutoStart { get; set; }

		/// <summary>
		/// AutoStart Configuration in string form
		/// </summary>
		[DataMember]
		public string AutoStartConfig { get; set; }

		/// <summary>
		/// Default Constructor
		/// </summary>
		public EmulatorConfiguration()
		{
			// This constructor is not run when the data contract serializer creates an instance,
			// so a deserialized object keeps false only when the stored data gives no value.
			IsAutoStart = false;
		}
	}
}
