namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
	using Cognex.Designer.UI.Utils;
	using Cognex.Designer.Core;
	using Cognex.Designer.VisionPro.IDE.Properties;

	#region Partial Class TelemetrySettingsView

	[DisplayName(typeof(Resources), "Privacy")]
	internal partial class TelemetrySettingsView : View
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TelemetrySettingsView"/> class.
		/// </summary>
		public TelemetrySettingsView()
		{
			// Loads the XAML layout. The page title comes from the Privacy resource named in the
			// DisplayName attribute.
			this.InitializeComponent();
		}

		#endregion Constructors
	}

	#endregion Partial Class TelemetrySettingsView
}
