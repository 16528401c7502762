/*
 * A WPF control whose width and height track the actual size of the one framework element passed
 * to its constructor, so it can be drawn over that element at matching size; derived types reach
 * that element through AdornedElement.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    public class AdornedDecoration : Control
    {
        static AdornedDecoration()
        {
            // Points the default style key at this type, so WPF looks up a theme style for
            // AdornedDecoration rather than using Control's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdornedDecoration), new FrameworkPropertyMetadata(typeof(AdornedDecoration)));
        }
        public AdornedDecoration(UIElement adornedElement)
        {
            if (adornedElement == null)
                throw new ArgumentNullException();
            if (!(adornedElement is FrameworkElement))
                throw new NotSupportedException();
            _adorned = (FrameworkElement)adornedElement;
            //Size follows that of the adorned element
            Binding widthBinding = new Binding("ActualWidth");
            widthBinding.Source = _adorned;
            SetBinding(WidthProperty, widthBinding);
            Binding heightBinding = new Binding("ActualHeight");
            heightBinding.Source = _adorned;
            SetBinding(HeightProperty, heightBinding);
        }
        protected FrameworkElement AdornedElement
        {
            get {return _adorned;}
        }

        private readonly FrameworkElement _adorned;
    }
}
