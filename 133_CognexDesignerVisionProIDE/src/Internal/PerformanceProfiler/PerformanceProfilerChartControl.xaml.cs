/*
 * Code-behind for a WPF user control whose construction only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    /// Interaction logic for PerformanceProfilerChartControl.xaml
    public partial class PerformanceProfilerChartControl : UserControl
    {
        public PerformanceProfilerChartControl()
        {
            this.InitializeComponent();
        }
    }
}
