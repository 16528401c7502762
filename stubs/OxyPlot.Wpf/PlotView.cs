// Stands in for OxyPlot.Wpf's PlotView: a WPF control that shows a PlotModel (OxyPlot.Core). Here it holds the model
// and redraws on InvalidatePlot; the drawing of the model's series is the real library's and is not reproduced.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : Control
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register(nameof(Model), typeof(PlotModel), typeof(PlotView),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public PlotModel Model
        {
            get { return (PlotModel)this.GetValue(ModelProperty); }
            set { this.SetValue(ModelProperty, value); }
        }

        public void InvalidatePlot(bool updateData = true)
        {
            this.InvalidateVisual();
        }
    }
}
