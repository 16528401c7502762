/*
 * Shows arbitrary content over an adorned element through one ContentPresenter, which the
 * constructor adds as the adorner's sole visual child. Measuring forwards the constraint to the
 * presenter and reports either the content's desired size or, when FillAvailableSpace is set and
 * both axes are bounded, the whole constraint. Arranging offsets the presenter by the adorned
 * element's margin, and Content reads and writes the presenter's content.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;

namespace Cognex.Foundations.Wpf.Controls
{
    public partial class LauncherControlAdorner : Adorner
    {
        // The construction, which no copy held: the one visual child is the presenter of the content.
        public LauncherControlAdorner( UIElement adornedElement )
            : base( adornedElement )
        {
            _visualChildren = new VisualCollection( this );
            _contentPresenter = new ContentPresenter();
            _visualChildren.Add( _contentPresenter );
        }

        /// <summary>
        /// When true, measuring claims the full constraint instead of the content's desired size,
        /// provided neither axis is infinite.
        /// </summary>
        public bool FillAvailableSpace
        {
            get;
            set;
        }

        protected override Size MeasureOverride( Size constraint )
        {
            _contentPresenter.Measure( constraint );

            if ( !FillAvailableSpace )
                return _contentPresenter.DesiredSize;

            // An infinite constraint cannot be returned as a desired size, so in fill mode an
            // unbounded axis gives the content's desired size instead of filling.
            if ( double.IsInfinity(constraint.Height) || double.IsInfinity(constraint.Width) )
                return _contentPresenter.DesiredSize;

            return constraint;
        }

        protected override Size ArrangeOverride( Size finalSize )
        {
            double x = 0.0;
            double y = 0.0;

            FrameworkElement adornedElement = AdornedElement as FrameworkElement;
            if ( adornedElement != null )
            {
                // Negating the margin moves the presenter left and up; a Left 5, Top 10 margin
                // places it at (-5, -10).
                x = -adornedElement.Margin.Left;
                y = -adornedElement.Margin.Top;
            }

            _contentPresenter.Arrange( new Rect( x, y, finalSize.Width, finalSize.Height ) );

            // Reports the presenter's rendered size rather than finalSize.
            return _contentPresenter.RenderSize;
        }

        /// <summary>
        /// The index goes straight to the collection, so with its single child only 0 is valid.
        /// </summary>
        protected override Visual GetVisualChild( int index )
        {
            return _visualChildren[index];
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return _visualChildren.Count;
            }
        }

        public object Content
        {
            get
            {
                return _contentPresenter.Content;
            }

            set
            {
                _contentPresenter.Content = value;
            }
        }

        private readonly ContentPresenter _contentPresenter;

        private readonly VisualCollection _visualChildren;
    }
}
