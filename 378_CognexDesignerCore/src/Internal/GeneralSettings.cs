using System.ComponentModel;

namespace Cognex.Designer.Core.Internal
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Contains Project specific general Meta Data.
	/// </summary>
	[DataContract(Name = "GeneralSettings")]
	public class GeneralSettings : IProjectSetting
	{
		/// <summary>
		/// The Key of the Settings.
		/// </summary>
		public const string Key = "General";

		/// <summary>
		/// Gets the unchangeable name of the configuration container.
		/// </summary>
		public string Name => Key;
		/// <summary>No feature is needed for this page.</summary>
		public string RequiredFeature => null;

		/// <summary>
		/// Gets or sets the project password.
		/// </summary>
		[DataMember]
		public string ProjectPassword{ get; set; }

		/// <summary>
		/// Gets or sets the name of the project.
		/// </summary>
		[DataMember]
		public string ProjectName{ get; set; }

		/// <summary>
		/// Gets or sets the version the GeneralSettings.
		/// </summary>
		[DataMember]
		public Version Version { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralSettings"/> class.
		/// </summary>
		public GeneralSettings()
		{
		}
	}
}
