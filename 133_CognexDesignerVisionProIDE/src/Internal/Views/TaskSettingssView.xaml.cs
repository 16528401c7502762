/*
 * Code-behind for a view whose constructor loads its XAML markup through InitializeComponent.
 */
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
	public partial class TaskSettingsView : View
	{
		public TaskSettingsView()
		{
			InitializeComponent();
		}
	}
}
