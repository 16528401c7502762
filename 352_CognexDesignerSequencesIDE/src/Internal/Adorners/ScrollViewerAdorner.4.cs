/*
 * Draws a small viewport indicator over a ScrollViewer in a fixed 200 by 150 box at offset (20,
 * 20). Each arrange pass maps the scroll offsets and viewport size into unit coordinates and
 * writes that rectangle into the thumb's combined geometry. Scroll changes make the adorner layer
 * re-arrange this adorner, and Dispose detaches that handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
  public partial class ScrollViewerAdorner : Adorner, IDisposable
  {
    // ---------------- Properties ----------------
    #region Properties

    /// <summary>
    /// Gets or sets the MapMode property. This dependency property
    /// indicates should show the minimap.
    /// </summary>
    public bool MapMode
    {
      get { return (bool)GetValue( MapModeProperty ); }
      set { SetValue( MapModeProperty, value ); }
    }

    protected override int VisualChildrenCount
    {
      get
      {
        // The count comes from the same array that GetVisualChild indexes, so every valid index
        // maps to an entry.
        return arrVisualChildren.Length;
      }
    }

    #endregion Properties
    // ---------------- Methods ----------------

    #region Public Methods

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    #endregion Public Methods
    #region Protected Methods

    protected override Visual GetVisualChild( int index )
    {
      return arrVisualChildren[index];
    }

    protected override Size ArrangeOverride( Size finalSize )
    {
      double dViewportRatioWidth = 0; ;
      double dViewportRatioHeight = 0; ;

      Rect arrangeRect = new Rect( 20, 20, 200, 150 );
      contentCanvas.Arrange( arrangeRect );

      {
        // The 0.998 scale plus the 0.001 offset below keeps the rectangle inside the unit square
        // with a small margin. For example, an ExtentWidth of 1000 gives a ratio of 0.000998, so a
        // HorizontalOffset of 500 maps to x = 0.5.
        dViewportRatioWidth = 0.998 / scrollViewer.ExtentWidth;
      }

      {
        dViewportRatioHeight = 0.998 / scrollViewer.ExtentHeight;
      }

      // Sizes are capped at 0.998. For example, a ViewportWidth of 250 in an extent of 1000 gives
      // a width of 0.2495.
      Rect arrangeRect2 = new Rect( 0.001 + dViewportRatioWidth * scrollViewer.HorizontalOffset,
          0.001 + dViewportRatioHeight * scrollViewer.VerticalOffset,
          Math.Min( 0.998, scrollViewer.ViewportWidth * dViewportRatioWidth ),
          Math.Min( 0.998, scrollViewer.ViewportHeight * dViewportRatioHeight ) );

      {
        CombinedGeometry rectGeometry = (CombinedGeometry)viewportThumb.Data;
        ( (RectangleGeometry)rectGeometry.Geometry1 ).Rect = new Rect( 0, 0, 1, 1 );
        ( (RectangleGeometry)rectGeometry.Geometry2 ).Rect = arrangeRect2;
      }

      viewportThumb.Width = arrangeRect.Width;
      viewportThumb.Height = arrangeRect.Height;
      viewportThumb.Arrange( arrangeRect );

      return finalSize;
    }


    protected virtual void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if ( scrollViewer != null )
        {
          // A new delegate still removes the handler, because delegates compare equal by target
          // and method.
          scrollViewer.ScrollChanged -= new ScrollChangedEventHandler( ScrollViewer_ScrollChanged );
        }
      }
    }
    #endregion Protected Methods
    #region Private Methods

    private void ScrollViewer_ScrollChanged( object sender, ScrollChangedEventArgs e )
    {
      UpdateThumbControls();
    }

    private void UpdateThumbControls()
    {
      AdornerLayer parent = this.Parent as AdornerLayer;

      // Parent is an AdornerLayer only after the adorner has been added to one.
      if ( parent == null )
        return;

      // Updating the layer re-runs ArrangeOverride, so the indicator follows scrolling.
      parent.Update( AdornedElement );
    }

    #endregion Private Methods
    // ---------------- Lifecycle ----------------

    #region Lifecycle

    static ScrollViewerAdorner()
    {
      // The metadata default makes MapMode true.
      MapModeProperty = DependencyProperty.Register( "MapMode", typeof( bool ), typeof( ScrollViewerAdorner ), new UIPropertyMetadata( true ) );
    }

    #endregion Lifecycle

  }
}
