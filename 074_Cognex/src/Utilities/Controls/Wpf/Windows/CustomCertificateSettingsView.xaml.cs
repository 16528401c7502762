/*
 * Code-behind for a user control whose only logic is building its XAML-defined content.
 */
using System.Windows.Controls;


namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for CustomCertificateSettingsView.xaml
    /// </summary>
    public partial class CustomCertificateSettingsView : UserControl
    {
        public CustomCertificateSettingsView()
        {
            // This loads the elements declared in the markup.
            InitializeComponent();
        }
    }
}
