/*
 * Renders the image as a one-color silhouette: the Source becomes an opacity mask, and a rectangle
 * filled with Foreground is painted through it across the element's render size. Background and
 * Foreground reuse Control's existing properties instead of registering new ones.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    public class MonochromeImage : System.Windows.Controls.Image
    {
        public static readonly DependencyProperty BackgroundProperty = System.Windows.Controls.Control.BackgroundProperty.AddOwner(typeof(MonochromeImage));
        public static readonly DependencyProperty ForegroundProperty = System.Windows.Controls.Control.ForegroundProperty.AddOwner(typeof(MonochromeImage));

        [Category("Appearance")]
        [Bindable(true)]
        public Brush Background
        {
            get { return (Brush)this.GetValue(MonochromeImage.BackgroundProperty); }
            set { this.SetValue(MonochromeImage.BackgroundProperty, value); }
        }

        [Category("Appearance")]
        [Bindable(true)]
        public Brush Foreground
        {
            get { return (Brush)this.GetValue(MonochromeImage.ForegroundProperty); }
            set { this.SetValue(MonochromeImage.ForegroundProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The tinting brush is a mask created from the source image on which we will draw a rectangle
            // the size of the image element.
            var brush = this.Source;
            // With no Source nothing is drawn, and base rendering is never called, so the element
            // stays blank.
            if (brush == null)
            {
                return;
            }

            var tintingBrush = new ImageBrush
            {
                ImageSource = brush,
                Stretch = this.Stretch
            };

            try
            {
                // Only the source's opaque pixels let the Foreground fill show through.
                drawingContext.PushOpacityMask(tintingBrush);
                drawingContext.DrawRectangle(Foreground, null, new Rect(new Point(), this.RenderSize));
            }
            finally
            {
                // Pop removes the pushed mask even if drawing throws, so later drawing in this
                // context is not masked.
                drawingContext.Pop();
            }
        }
    }
}
