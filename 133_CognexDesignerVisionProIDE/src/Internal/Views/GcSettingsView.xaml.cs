/*
 * UserControl code-behind with no state or handlers; its constructor only builds the control from
 * the XAML markup.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for GcSettingsView.xaml
    /// </summary>
    public partial class GcSettingsView : UserControl
    {
        public GcSettingsView()
        {
            InitializeComponent();
        }
    }
}
