/*
 * WPF user control whose code-behind only loads its XAML markup.
 */
namespace Cognex.Launcher.Controls.Wpf.Windows
{
    using System.Windows.Controls;

    public partial class UserEditControl : UserControl
    {
        public UserEditControl()
        {
            // Builds the XAML-declared content; without this the control shows nothing.
            this.InitializeComponent();
        }
    }
}
