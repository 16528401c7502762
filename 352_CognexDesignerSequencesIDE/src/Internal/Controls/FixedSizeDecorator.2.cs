/*
 * Makes a child take its width and/or height from the space it was last arranged in, not from its
 * own content. The first measure reports the offered constraint on each fixed axis. Arrange
 * records the final size and, when it has changed, requests another measure. In that pass the
 * recorded size replaces the constraint on the fixed axes before the child is measured.
 */
using System.Windows;
using System.Windows.Controls;


namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    public class FixedSizeDecorator : Decorator
    {
        /// <summary>
        /// Last arrange size; null until the first arrange, which makes MeasureOverride take its
        /// first-pass branch.
        /// </summary>
        private Size? _decoratedSize;

        public static readonly DependencyProperty IsFixedWidthProperty = DependencyProperty.Register(nameof (IsFixedWidth), typeof (bool), typeof (FixedSizeDecorator), new PropertyMetadata(false));
        public bool IsFixedWidth
        {
            get => (bool) this.GetValue(FixedSizeDecorator.IsFixedWidthProperty);
            set => this.SetValue(FixedSizeDecorator.IsFixedWidthProperty, (object) value);
        }

        public static readonly DependencyProperty IsFixedHeightProperty = DependencyProperty.Register(nameof (IsFixedHeight), typeof (bool), typeof (FixedSizeDecorator), new PropertyMetadata(false));
        public bool IsFixedHeight
        {
            get => (bool) this.GetValue(FixedSizeDecorator.IsFixedHeightProperty);
            set => this.SetValue(FixedSizeDecorator.IsFixedHeightProperty, (object) value);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // Later passes: e.g. after an arrange at 250x40 with IsFixedWidth set, a constraint of
            // 400xInfinity becomes 250xInfinity.
            if (this._decoratedSize.HasValue)
            {
                if (this.IsFixedWidth)
                {
                    Size? decoratedSize = this._decoratedSize;
                    constraint.Width = decoratedSize.Value.Width;
                }
                if (this.IsFixedHeight)
                {
                    Size? decoratedSize = this._decoratedSize;
                    constraint.Height = decoratedSize.Value.Height;
                }
                return base.MeasureOverride(constraint);
            }

            this.Child.Measure(constraint);
            Size desiredSize = this.Child.DesiredSize;
            // First pass: an unbounded or NaN axis reports 0, so an infinite size is never
            // returned as the desired size.
            if (this.IsFixedWidth)
                desiredSize.Width = double.IsNaN(constraint.Width) || double.IsInfinity(constraint.Width) ? 0.0 : constraint.Width;
            if (this.IsFixedHeight)
                desiredSize.Height = double.IsNaN(constraint.Height) || double.IsInfinity(constraint.Height) ? 0.0 : constraint.Height;
            return desiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            Size? decoratedSize = this._decoratedSize;
            // Only a changed size invalidates measure, so two equal arranges in a row end the
            // measure/arrange cycle.
            if (!decoratedSize.HasValue || decoratedSize.Value != arrangeSize)
            {
                this._decoratedSize = new Size?(arrangeSize);
                this.InvalidateMeasure();
            }
            return base.ArrangeOverride(arrangeSize);
        }
    }
}
