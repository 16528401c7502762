/*
 * Finds the panel that hosts an ItemsControl's item containers and the ScrollViewer above it,
 * caching both. It then uses them to give unstyled items a default style and to scroll a given
 * element into view. The panel is found as the visual parent of the first generated container, and
 * the scroll viewer by walking up from that panel, so both stay null until containers exist.
 * ClearCachedElements empties the cache so that the next access searches the visual tree again.
 */
namespace ItemsStyling
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;

  internal sealed class ItemsStyler
  {
    private Panel itemsHost;
    private ScrollViewer containerScrollViewer;
    private ItemsControl parentItemsControl;

    internal ItemsStyler(ItemsControl parentItemsControl)
    {
      this.parentItemsControl = parentItemsControl;
    }

    internal Panel ItemsPanel
    {
      get
      {
        // The cache stays null while no container exists at index 0, so a later access retries the
        // lookup instead of keeping a failed result.
        if (this.itemsHost == null &&
            this.parentItemsControl?.ItemContainerGenerator != null)
        {
          DependencyObject child = this.parentItemsControl.ItemContainerGenerator.ContainerFromIndex(0);

          if (child != null)
          {
            this.itemsHost = VisualTreeHelper.GetParent(child) as Panel;
          }
        }

        return this.itemsHost;
      }
    }

    internal ScrollViewer ScrollViewerHost
    {
      get
      {
        if (this.containerScrollViewer == null)
        {
          var panel = this.ItemsPanel;
          DependencyObject material = panel;

          // The walk stops at the owning ItemsControl, so only a ScrollViewer between the panel
          // and that control is accepted; if none is found the field stays null and is searched
          // for again next time.
          while (material != null && material != this.parentItemsControl)
          {
            if (material is ScrollViewer scrollViewer)
            {
              this.containerScrollViewer = scrollViewer;
              break;
            }

            material = VisualTreeHelper.GetParent(material);
          }
        }

        return this.containerScrollViewer;
      }
    }

    internal void ClearCachedElements()
    {
      this.itemsHost = null;
      this.containerScrollViewer = null;
    }

    internal static void ApplyStyle(DependencyObject content, Style style)
    {
      if (style == null)
      {
        return;
      }

      // Only a Control whose Style is still null receives the style, so a style that is already
      // set is kept.
      if (content is Control contentControl)
      {
        if (contentControl.Style == null)
        {
          contentControl.SetValue(FrameworkElement.StyleProperty, style);
        }
      }
    }

    internal void ApplyStyleToItems(Style style)
    {
      if (style == null)
      {
        return;
      }

      var panel = this.ItemsPanel;
      if (panel?.Children == null)
      {
        return;
      }

      foreach (var child in panel.Children)
      {
        if (child is FrameworkElement element && element.Style == null)
        {
          element.Style = style;
        }
      }
    }

    internal void ScrollIntoView(FrameworkElement selectedItem)
    {
      var scrollViewer = this.ScrollViewerHost;
      if (scrollViewer == null)
      {
        return;
      }

      GeneralTransform transform;
      try
      {
        transform = selectedItem.TransformToVisual(scrollViewer);
      }
      catch (ArgumentException)
      {
        return;
      }
      catch (InvalidOperationException)
      {
        return;
      }

      // The bounds are the element's top-left and bottom-right corners in the scroll viewer's
      // coordinate space, which the viewport checks below compare against.
      var thisBounds = new Rect(transform.Transform(new Point()),
                     transform.Transform(new Point(selectedItem.ActualWidth, selectedItem.ActualHeight)));

      double verticalDelta = scrollViewer.VerticalOffset;
      double verticalShift = 0d;
      double viewportHeight = scrollViewer.ViewportHeight;

      // Example: viewport height 100, item top -10 and bottom 120; the bottom overflows by 20 and
      // the shifted top becomes -30, so the offset first rises by 20 and then falls by 30, a net
      // -10 that aligns the item's top, which wins over its bottom.
      if (viewportHeight < thisBounds.Bottom)
      {
        verticalShift = thisBounds.Bottom - viewportHeight;
        verticalDelta += verticalShift;
      }

      if (thisBounds.Top - verticalShift < 0)
      {
        verticalDelta -= verticalShift - thisBounds.Top;
      }

      scrollViewer.ScrollToVerticalOffset(verticalDelta);

      double horizontalDelta = scrollViewer.HorizontalOffset;
      double horizontalShift = 0d;
      double viewportWidth = scrollViewer.ViewportWidth;

      if (viewportWidth < thisBounds.Right)
      {
        horizontalShift = thisBounds.Right - viewportWidth;
        horizontalDelta += horizontalShift;
      }

      if (thisBounds.Left - horizontalShift < 0)
      {
        horizontalDelta -= horizontalShift - thisBounds.Left;
      }

      scrollViewer.ScrollToHorizontalOffset(horizontalDelta);
    }
  }
}
