/*
 * Settings view defined entirely in XAML; the code only loads that markup through
 * InitializeComponent.
 */
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    public partial class PerformanceSettingsView : View
    {
        public PerformanceSettingsView()
        {
            InitializeComponent();
        }
    }
}
