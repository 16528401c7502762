/*
 * Part of a WPF adorner that draws a background and a content presenter as a panel near the
 * lower-left corner of the adorned element. ArrangeOverride sizes both children to the
 * background's measured size and gives them the same rectangle, so the content sits on top of the
 * background. The visual tree is read from the _visualChildren collection. The static helpers take
 * plain object arguments and cast them to the WPF type each one needs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public partial class BlockTimeVisualizerAdorner : Adorner
    {
        protected override int VisualChildrenCount => _visualChildren.Count;

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The background's actual size sets the panel size, so the background must already
            // have been measured. Example: finalSize height 600 and background height 100 give top
            // = 600 - 100 - 40 = 460 and a rect of (20, 460, width, 100).
            var height = _background.ActualHeight;
            var width = _background.ActualWidth;
            var top = finalSize.Height - height - 40;
            var margin = 20;
            var rect = new Rect(margin, top, width, height);
            _contentPresenter.Arrange(rect);
            _background.Arrange(rect);
            return finalSize;
        }

        // Provide a required override for the GetVisualChild method.
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        private void BlockWarmUpAdorner_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The new DataContext value is unboxed straight to bool, so it must be a boolean.
            _viewModel.IsVisible = (bool)e.NewValue;
        }

        /// <summary>
        /// Each helper below casts its object argument to a concrete WPF type; an argument of
        /// another type throws InvalidCastException.
        /// </summary>
        internal static object CreateBrush() => Brushes.White;
        internal static void SetShapeStretch(object shape, Stretch stretch) => ((Shape)shape).Stretch = stretch;
        internal static void SetColor(object effect, Color color) => ((DropShadowEffect)effect).Color = color;
        internal static void SetBlurRadius(object effect, double blurRadius) => ((DropShadowEffect)effect).BlurRadius = blurRadius;
        internal static void SetDirection(object effect, double direction) => ((DropShadowEffect)effect).Direction = direction;
        internal static void SetOpacity(object effect, double opacity) => ((DropShadowEffect)effect).Opacity = opacity;
        internal static void SetDataContext(object element, object dataContext) => ((FrameworkElement)element).DataContext = dataContext;
        internal static void SetContent(object element, object content) => ((ContentPresenter)element).Content = content;
        internal static int AddVisual(object visuals, object visual) => ((VisualCollection)visuals).Add((Visual)visual);
        internal static bool IsAdorned() => true;
        internal static bool IsNotAdorned() => false;
        internal static int GetVisualCount(object visuals) => ((VisualCollection)visuals).Count;
        internal static double GetHeight(object element) => ((FrameworkElement)element).ActualHeight;
        internal static double GetWidth(object element) => ((FrameworkElement)element).ActualWidth;
        internal static void Arrange(object element, Rect rect) => ((UIElement)element).Arrange(rect);
    }
}
