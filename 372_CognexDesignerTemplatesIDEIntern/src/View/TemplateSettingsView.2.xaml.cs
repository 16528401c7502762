using Cognex.Designer.Core;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
	/// <summary>
	/// Interaction logic for TemplateSettingsView.xaml
	/// </summary>
	[DisplayName(typeof(Resources), "TemplateSettingsHeading")]
	public partial class TemplateSettingsView : Cognex.Designer.UI.Utils.View
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TemplateSettingsView"/> class.
		/// </summary>
		public TemplateSettingsView()
		{
			// The heading for this settings page comes from the TemplateSettingsHeading resource
			// named in the DisplayName attribute.
			InitializeComponent();
		}
	}
}
