/*
 * Control meant to sit over another element at the same size. Its Width and Height are bound to
 * that element's ActualWidth and ActualHeight, so it follows every resize. The static constructor
 * points the default style key at this type, so its look comes from a style keyed by
 * AdornedDecoration.
 */
namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    public class AdornedDecoration : Control
    {
        #region Fields

        private readonly FrameworkElement _adorned;

        #endregion

        #region Static Constructors

        static AdornedDecoration()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (AdornedDecoration), new FrameworkPropertyMetadata(typeof (AdornedDecoration)));
        }

        #endregion

        #region Public Constructors

        public AdornedDecoration(UIElement adornedElement)
        {
            if (null == adornedElement)
            {
                throw new ArgumentNullException();
            }

            // Only FrameworkElement has the ActualWidth and ActualHeight properties that the
            // bindings below read.
            if (!(adornedElement is FrameworkElement))
            {
                throw new NotSupportedException();
            }

            _adorned = (FrameworkElement) adornedElement;

            var widthBinding = new Binding("ActualWidth") { Source = _adorned };
            SetBinding(WidthProperty, widthBinding);

            var heightBinding = new Binding("ActualHeight") { Source = _adorned };
            SetBinding(HeightProperty, heightBinding);
        }

        #endregion

        #region Protected PropertiesAndFields

        protected FrameworkElement AdornedElement
        {
            get { return _adorned; }
        }

        #endregion
    }
}
