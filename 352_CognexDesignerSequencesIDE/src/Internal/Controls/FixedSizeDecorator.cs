namespace Cognex.Designer.Sequences.IDE.Internal.Controls;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Decorator that fixes a size of an element.
/// </summary>
public class FixedSizeDecorator : Decorator
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FixedSizeDecorator" /> class.
    /// </summary>
    public FixedSizeDecorator()
    {
    }

    static FixedSizeDecorator()
    {
        // Both flags default to true, and toggling either re-runs measure and arrange so the new
        // mode takes effect at once.
        IsFixedWidthProperty = DependencyProperty.Register("IsFixedWidth", typeof(bool), typeof(FixedSizeDecorator), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));
        IsFixedHeightProperty = DependencyProperty.Register("IsFixedHeight", typeof(bool), typeof(FixedSizeDecorator), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));
    }

    /// <summary>
    /// The <see cref="IsFixedHeightProperty" />  property.
    /// </summary>
    public static readonly DependencyProperty IsFixedHeightProperty;

    /// <summary>
    /// The <see cref="IsFixedWidthProperty" />  property.
    /// </summary>
    public static readonly DependencyProperty IsFixedWidthProperty;

    /// <summary>
    /// The size in which the <see cref="FixedSizeDecorator" /> has been arranged.
    /// </summary>
    private Size? childSize;

    /// <summary>
    /// Gets or sets a value indicating whether the decorated element's height should be fixed.
    /// </summary>
    public bool IsFixedHeight
    {
        get
        {
            return (bool)this.GetValue(IsFixedHeightProperty);
        }

        set
        {
            this.SetValue(IsFixedHeightProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the decorated element's width should be fixed.
    /// </summary>
    public bool IsFixedWidth
    {
        get
        {
            return (bool)this.GetValue(IsFixedWidthProperty);
        }

        set
        {
            this.SetValue(IsFixedWidthProperty, value);
        }
    }

    /// <summary>
    /// Measures the child element of a <see cref="T:System.Windows.Controls.Decorator" /> to prepare for arranging it during the <see cref="M:System.Windows.Controls.Decorator.ArrangeOverride(System.Windows.Size)" /> pass.
    /// </summary>
    /// <param name="constraint">An upper limit <see cref="T:System.Windows.Size" /> that should not be exceeded.</param>
    /// <returns>The <see cref="T:System.Windows.Size" /> that represents the desired size of the element.</returns>
    protected override Size MeasureOverride(Size constraint)
    {
        // After the first arrange, the fixed dimensions use the last arranged size instead of the
        // offered constraint, so content size cannot change them.
        if (this.childSize != null)
        {
            if (this.IsFixedWidth)
            {
                constraint.Width = this.childSize.Value.Width;
            }

            if (this.IsFixedHeight)
            {
                constraint.Height = this.childSize.Value.Height;
            }

            return base.MeasureOverride(constraint);
        }

        this.Child.Measure(constraint);
        var desiredSize = this.Child.DesiredSize;

        // Before any arrange, a fixed dimension asks for the whole available space so that the
        // first arrange hands over that full size.
        if (this.IsFixedWidth)
        {
            // A desired size must be finite, so an unbounded or NaN constraint reports 0.
            desiredSize.Width = double.IsNaN(constraint.Width) || double.IsInfinity(constraint.Width) ? 0 : constraint.Width;
        }

        if (this.IsFixedHeight)
        {
            desiredSize.Height = double.IsNaN(constraint.Height) || double.IsInfinity(constraint.Height) ? 0 : constraint.Height;
        }

        return desiredSize;
    }

    /// <summary>
    /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement" />-derived class.
    /// </summary>
    /// <param name="arrangeSize">The final area in which the object should position itself.</param>
    /// <returns>The actual size that is used after the element is arranged in layout.</returns>
    protected override Size ArrangeOverride(Size arrangeSize)
    {
        var previousSize = this.childSize;
        var currentSize = arrangeSize;

        // Invalidate only on a real change. Invalidating on every arrange would keep the layout
        // pass repeating.
        if (previousSize == null || previousSize.Value != currentSize)
        {
            this.childSize = arrangeSize;
            // The next measure then constrains the child to this size. For example, an arrange at
            // 300x200 then at 400x200 re-measures with width 400.
            this.InvalidateMeasure();
        }

        return base.ArrangeOverride(arrangeSize);
    }
}
