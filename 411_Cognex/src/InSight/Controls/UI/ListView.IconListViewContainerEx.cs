/*
 * Lays out the visual items of the icon views. Group headers each take a line of their own, items
 * flow left to right and wrap into rows in vertical orientation, and items fill columns from top
 * to bottom in ungrouped horizontal orientation. BeginMeasure recomputes clientRect from the
 * available size minus padding, and both arrange methods read it, so a measure pass has to come
 * before arranging. Item sizes come from the element provider, the start position includes the
 * scroll offset, and right-to-left layouts mirror each rectangle inside clientRect.
 */
using System;
using System.Drawing;
using System.ComponentModel.Design;

using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.RenderingDimensions;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  partial class ListView
  {
    private class IconListViewContainerEx : IconListViewContainer
    {
      public IconListViewContainerEx(IconListViewElement owner)
        : base(owner)
      {
      }

      /// <summary>
      /// True only when the owning list shows groups and either custom or standard grouping is
      /// enabled. ArrangeVertical uses it to decide whether the first item of a row is indented.
      /// </summary>
      private bool Grouped
      {
        get
        {
          return this.owner.Owner.ShowGroups && ( 
            this.owner.Owner.EnableCustomGrouping || this.owner.Owner.EnableGrouping);
        }
      }

      protected override bool BeginMeasure(SizeF availableSize)
      {
        // Padding is taken off both dimensions. For example, a 200x100 available size with padding
        // 2 on every side gives a rectangle at (2,2) sized 196x96.
        this.clientRect = new RectangleF(
          this.Padding.Left,
          this.Padding.Top,
          availableSize.Width - this.Padding.Horizontal,
          availableSize.Height - this.Padding.Vertical
        );

        return base.BeginMeasure(availableSize);
      }

      protected override SizeF ArrangeVertical(SizeF finalSize)
      {
        float x = this.clientRect.X;
        // The vertical scroll offset is added to the start, so scrolling shifts every row by the
        // same amount.
        float y = this.clientRect.Y + this.ScrollOffset.Height;

        float currentLineHeight = 0.0f;
        float maxWidth =0.0f;

        foreach(RadElement element in this.Children)
        {
          var item = element as BaseListViewVisualItem;

          if(item != null && item.Data != null)
          {
            Size elementSize = this.ElementProvider.GetElementSize(item.Data).ToSize();

            // A group header starts on a fresh line. If the current row already holds items, y
            // first moves below that row.
            if(element is BaseListViewGroupVisualItem)
            {
              if(x != this.clientRect.X)
              {
                x = this.clientRect.X;
                y += currentLineHeight + this.ItemSpacing;
                currentLineHeight = (float)elementSize.Height;
              }

              currentLineHeight = Math.Max(currentLineHeight, (float)elementSize.Height);
              maxWidth = Math.Max(maxWidth, (float)elementSize.Width);
              RectangleF groupRect = new RectangleF(new PointF(x, y), elementSize);
              element.Arrange(groupRect);
              x = this.clientRect.X;
              // After the header, y moves past it and the line height resets, so the next item
              // opens a new row under the header.
              y += elementSize.Height + this.ItemSpacing;
              currentLineHeight = 0.0f;
            }
            else
            {
              // A row wraps only when the item would pass the right edge and the row is not empty,
              // so an item wider than the whole area is still placed alone at the row start. For
              // example, with clientRect from 0 to 100, x at 70 and an item 40 wide, 110 > 100, so
              // x returns to 0 and y advances by the tallest item in the row plus ItemSpacing.
              if(x + elementSize.Width > this.clientRect.Right && x != this.clientRect.X)
              {
                x = this.clientRect.X;
                y += currentLineHeight + this.ItemSpacing;
                currentLineHeight = (float)elementSize.Height;
              }

              currentLineHeight = Math.Max(currentLineHeight, (float)elementSize.Height);
              maxWidth = Math.Max(maxWidth, (float)elementSize.Width);

              // While groups exist, an item that begins a row is indented by GroupIndent, unless
              // full-row selection is on.
              if(x == this.clientRect.X && this.Grouped && this.owner.Owner.Groups.Count > 0 && !this.owner.Owner.FullRowSelect)
              {
                x += this.owner.Owner.GroupIndent;
              }

              RectangleF elementRect = new RectangleF(new PointF(x, y), elementSize);

              // Mirroring is applied after the position is worked out, so the wrapping logic is
              // the same for both reading directions.
              if(this.RightToLeft)
              {
                elementRect = LayoutUtils.RTLTranslateNonRelative(elementRect, this.clientRect);
              }

              element.Arrange(elementRect);
              x += elementSize.Width + this.ItemSpacing;
            }
          }
        }

        return finalSize;
      }

      /// <summary>
      /// Columns fill from top to bottom. When an item would pass the bottom edge and the column is
      /// not empty, y returns to the top and x moves right by the widest item of the finished
      /// column plus ItemSpacing.
      /// </summary>
      protected override SizeF ArrangeUngroupedHorizontal(SizeF finalSize)
      {
        float x = this.clientRect.X + this.ScrollOffset.Width;
        float y = this.clientRect.Y;
        float currentLineHeight = 0.0f;
        float maxWidth = 0.0f;

        foreach(RadElement radElement in this.Children)
        {
          var item = radElement as BaseListViewVisualItem;

          if(item != null && item.Data != null)
          {
            Size elementSize = this.ElementProvider.GetElementSize(item.Data).ToSize();

            if(y + elementSize.Height > this.clientRect.Bottom && y != this.clientRect.Y)
            {
              y = this.clientRect.Y;
              x += maxWidth + this.ItemSpacing;
              // The width of the new column starts from the item that opened it.
              maxWidth = elementSize.Width;
            }

            currentLineHeight = Math.Max(currentLineHeight, (float)elementSize.Height);
            maxWidth = Math.Max(maxWidth, (float)elementSize.Width);

            RectangleF elementRect = new RectangleF(new PointF(x, y), elementSize);

            if(this.RightToLeft)
            {
              elementRect = LayoutUtils.RTLTranslateNonRelative(elementRect, this.clientRect);
            }

            radElement.Arrange(elementRect);
            y += elementSize.Height + this.ItemSpacing;
          }
        }

        return finalSize;
      }

      /// <summary>
      /// Reports the base container type, so theme styles written for the standard icon container
      /// also apply here.
      /// </summary>
      protected override Type ThemeEffectiveType
      {
        get { return typeof(IconListViewContainer); }
      }

      /// <summary>
      /// Set in BeginMeasure and read by both arrange methods. It holds the padded area from the
      /// last measure pass.
      /// </summary>
      private RectangleF clientRect;
    }
  }
}
