/*
 * Icon view element that plugs the custom container into the list and changes how an item is
 * scrolled into view. If the item has no visual element yet, the scroller first jumps to it, steps
 * back one page and lays out again. If the item is still not realized, the traverser is walked and
 * the view scrolls one row at a time, by the tallest or widest item of each row, until the item
 * appears. The base EnsureItemVisible then does the final adjustment. In horizontal orientation
 * the vertical entry point hands the work to the horizontal variant.
 */
using System;
using System.Reflection;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.RenderingDimensions;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  partial class ListView
  {
    private class IconListViewElementEx : IconListViewElement
    {
      public IconListViewElementEx(RadListViewElement owner)
      : base(owner)
      {
      }

      protected override VirtualizedStackContainer<ListViewDataItem> CreateViewElement()
      {
        // Each new view element gets the custom container, so its arrangement overrides apply in
        // icon views.
        return new IconListViewContainerEx(this);
      }

      protected override void EnsureItemVisibleVerticalCore(ListViewDataItem item)
      {
        // List mode uses horizontal orientation, so the item is scrolled along the horizontal bar
        // instead.
        if(this.Orientation == Orientation.Horizontal)
        {
          this.EnsureItemVisibleHorizontal(item);
          return;
        }

        int scrollStep = 0;
        BaseListViewVisualItem itemContainer = this.GetElement(item);

        if(itemContainer == null)
        {
          // The jump to the item, one large step back and a layout pass give the item a chance to
          // be realized before the slower row-by-row scan.
          this.Scroller.ScrollToItem(item);
          this.Scroller.Scrollbar.PerformLargeDecrement(1);
          this.ViewElement.UpdateLayout();
          itemContainer = this.GetElement(item);
        }

        if(itemContainer != null)
        {
          // The item is realized but its bottom lies below the view, so the base method is asked
          // to bring it fully into view.
          if(itemContainer.ControlBoundingRectangle.Bottom > this.ViewElement.ControlBoundingRectangle.Bottom)
          {
            this.EnsureItemVisible(item);
          }
        }
        else
        {
          var simulatedTraverser = (ListViewTraverser)this.Scroller.Traverser.GetEnumerator();

          while(simulatedTraverser.MoveNext())
          {
            // scrollStep keeps the tallest item of the current row plus spacing. For example,
            // items of height 40, 52 and 40 with spacing 12 give a step of 64 when the row ends.
            scrollStep = Math.Max(scrollStep, (int)this.ViewElement.ElementProvider.GetElementSize(simulatedTraverser.Current).Height + this.ItemSpacing);

            // IsLastInRow is a non-public property read through reflection. If the property is not
            // found, no scrolling happens and the loop just runs through the remaining items.
            PropertyInfo isLastInRowProp = simulatedTraverser.Current.GetType().GetProperty(
              "IsLastInRow", BindingFlags.Instance | BindingFlags.NonPublic
            );

            if(isLastInRowProp != null && (bool)isLastInRowProp.GetValue(simulatedTraverser.Current, null))
            {
              // Scrolls by exactly one row, resets the step for the next row, and lays out again
              // so GetElement can see items that have just been realized.
              this.SetScrollValue(this.VScrollBar, this.VScrollBar.Value + scrollStep);
              scrollStep = 0;
              this.UpdateLayout();

              itemContainer = this.GetElement(item);

              if(itemContainer != null)
              {
                // Once the bottom of the item is above the bottom of the view, the scan stops;
                // otherwise the base method finishes the scrolling.
                if(itemContainer.ControlBoundingRectangle.Bottom <= this.ViewElement.ControlBoundingRectangle.Bottom)
                {
                  break;
                }
                else
                {
                  this.EnsureItemVisible(item);
                  return;
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Same scan as the vertical case, but using widths, right edges and the horizontal scroll
      /// bar. Here a "row" ends a column of items.
      /// </summary>
      protected override void EnsureItemVisibleHorizontal(ListViewDataItem item)
      {
        int scrollStep = 0;
        BaseListViewVisualItem itemContainer = this.GetElement(item);

        if(itemContainer == null)
        {
          this.Scroller.ScrollToItem(item);
          this.Scroller.Scrollbar.PerformLargeDecrement(1);
          this.ViewElement.UpdateLayout();
          itemContainer = this.GetElement(item);
        }

        if(itemContainer != null)
        {
          if(itemContainer.ControlBoundingRectangle.Right > this.ViewElement.ControlBoundingRectangle.Right)
          {
            this.EnsureItemVisible(item);
          }
        }
        else
        {
          var simulatedTraverser = (ListViewTraverser)this.Scroller.Traverser.GetEnumerator();

          while(simulatedTraverser.MoveNext())
          {
            scrollStep = Math.Max(scrollStep, (int)this.ViewElement.ElementProvider.GetElementSize(simulatedTraverser.Current).Width + this.ItemSpacing);

            PropertyInfo isLastInRowProp = simulatedTraverser.Current.GetType().GetProperty(
              "IsLastInRow", BindingFlags.Instance | BindingFlags.NonPublic
            );

            if(isLastInRowProp != null && (bool)isLastInRowProp.GetValue(simulatedTraverser.Current, null))
            {
              this.SetScrollValue(this.HScrollBar, this.HScrollBar.Value + scrollStep);
              scrollStep = 0;
              this.UpdateLayout();

              itemContainer = this.GetElement(item);

              if(itemContainer != null)
              {
                if(itemContainer.ControlBoundingRectangle.Right <= this.ViewElement.ControlBoundingRectangle.Right)
                {
                  break;
                }
                else
                {
                  this.EnsureItemVisible(item);
                  return;
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Reports the base element type, so theme styles for the standard icon element still apply.
      /// </summary>
      protected override Type ThemeEffectiveType
      {
        get
        {
          return typeof(IconListViewElement);
        }
      }
    }
  }
}
