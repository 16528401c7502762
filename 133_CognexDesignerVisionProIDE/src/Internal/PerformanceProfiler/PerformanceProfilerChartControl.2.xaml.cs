/*
 * Code-behind for a chart user control; the constructor builds the XAML-defined visual tree
 * through InitializeComponent and adds no further logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    /// <summary>
    /// Interaction logic for PerformanceProfilerChartControl.xaml
    /// </summary>
    public partial class PerformanceProfilerChartControl : UserControl
    {
        public PerformanceProfilerChartControl()
        {
            this.InitializeComponent();
        }
    }
}
