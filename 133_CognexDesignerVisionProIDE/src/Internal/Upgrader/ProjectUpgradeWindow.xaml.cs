/*
 * Dialog window for project upgrades that brings itself to the foreground once it has loaded.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Themes.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
	public partial class ProjectUpgradeWindow : DesignerDialogWindow
	{
		public ProjectUpgradeWindow()
		{
			InitializeComponent();
			Loaded += delegate
			{
				WindowHelper.SetWindowToForeground(this);
			};
		}
	}
}
