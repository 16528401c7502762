namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    using Cognex.Designer.Core;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.VisionPro.IDE.Properties;

	#region Partial Class PerformanceSettingsView

	public partial class PerformanceSettingsView : View
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PerformanceSettingsView"/> class.
		/// </summary>
		public PerformanceSettingsView()
		{
			// Loads the XAML-defined performance settings layout. This page has no code-behind
			// logic beyond this call.
			InitializeComponent();
		}

		#endregion Constructors
	}

	#endregion Partial Class PerformanceSettingsView
}
