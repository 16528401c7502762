// Stands in for the busy indicator of the Extended WPF Toolkit (Xceed.Wpf.Toolkit.BusyIndicator): a content control
// that, while IsBusy is set, shows its BusyContent (a text or any element) in the middle over its content.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Xceed.Wpf.Toolkit
{
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            nameof(IsBusy), typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false));

        public static readonly DependencyProperty BusyContentProperty = DependencyProperty.Register(
            nameof(BusyContent), typeof(object), typeof(BusyIndicator), new PropertyMetadata(null));

        public BusyIndicator()
        {
            var grid = new FrameworkElementFactory(typeof(Grid));
            grid.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            var busy = new FrameworkElementFactory(typeof(ContentPresenter));
            busy.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            busy.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            busy.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(BusyContent)) { RelativeSource = RelativeSource.TemplatedParent });
            busy.SetBinding(VisibilityProperty, new Binding(nameof(IsBusy)) { RelativeSource = RelativeSource.TemplatedParent, Converter = new BooleanToVisibilityConverter() });
            grid.AppendChild(busy);
            Template = new ControlTemplate(typeof(BusyIndicator)) { VisualTree = grid };
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public object BusyContent
        {
            get => GetValue(BusyContentProperty);
            set => SetValue(BusyContentProperty, value);
        }
    }
}
