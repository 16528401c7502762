/*
 * Dialog window whose OK and Cancel handlers set DialogResult to true or false respectively and
 * then close it, letting the caller see which button ended the dialog.
 */
using Cognex.Designer.Themes.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	/// <summary>
	/// Interaction logic for ProfilerWindow.xaml
	/// </summary>
	public partial class ProfilerWindow : DesignerDialogWindow
	{
		private void OnOkButtonClicked(object sender, RoutedEventArgs e)
		{
			base.DialogResult = true;
			Close();
		}

		private void Cancel_OnClick(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
			Close();
		}
	}
}
