// Stands in for OxyPlot.Wpf's PlotView: a WPF control that shows a PlotModel (OxyPlot.Core). Here it holds the model
// and redraws on InvalidatePlot, and keeps the input controller (ActualController) that callers bind commands to; the drawing of the model's series is the real library's and is not reproduced.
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

        private IController defaultController;

        /// <summary>The controller that the view's mouse and key input goes to: one of its own, made on first use.</summary>
        public IController ActualController => defaultController ?? (defaultController = new PlotController());

        public void InvalidatePlot(bool updateData = true)
        {
            this.InvalidateVisual();
        }
    }
}
