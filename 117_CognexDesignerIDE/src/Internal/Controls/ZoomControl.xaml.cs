/*
 * Code-behind for a WPF user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Internal.Controls
{
	public partial class ZoomControl : System.Windows.Controls.UserControl
    {
		public ZoomControl() => this.InitializeComponent();
	}
}
