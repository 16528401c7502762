/*
 * Gives a WPF canvas a scrollable area that grows to cover its children, and lets the canvas act
 * as its own IScrollInfo so a hosting ScrollViewer scrolls by offsets the canvas keeps. Measuring
 * sizes each child without limits, computes the extent and passes viewport and extent to the
 * nested ScrollInfo. Arranging moves each positioned child by the extent origin and the scroll
 * offset, and GetLogicalPosition undoes that move for pointer input. The extent never shrinks,
 * because each calculation is unioned with the stored one. The Measured and Arranged events fire
 * after each pass, and arranging also shifts a DrawingBrush background to line up with the extent.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Controls;

using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;



    public class AutoFitCanvas : Canvas, IScrollInfo, INotifyLayoutEvents
    {
        /// <summary>
        /// Holds the viewport, extent and offset that are shared by the IScrollInfo members and
        /// both layout passes.
        /// </summary>
        private readonly ScrollInfo scrollInfo;

        /// <summary>
        /// Holds the last computed extent. CalculateExtent unions with it, so moving or removing
        /// children never shrinks the scroll area. OnArranged reads it to align the background
        /// tiles.
        /// </summary>
        private Rect? rect;

        public AutoFitCanvas()
        {
            this.scrollInfo = new ScrollInfo()
            {
                CanHorizontallyScroll = true,
                CanVerticallyScroll = true
            };
        }

        public Point GetLogicalPosition(System.Windows.DragEventArgs e)
        {
            var position = e.GetPosition(this);
            return this.GetLogicalPosition(position);
        }

        public Point GetLogicalPosition(MouseEventArgs e)
        {
            var position = e.GetPosition(this);
            return this.GetLogicalPosition(position);
        }

        public Point GetLogicalPosition(Point point)
        {
            // Calling CalculateExtent here also updates the stored extent as a side effect.
            var extent = this.CalculateExtent();
            // Logical coordinates are offset by the extent origin and the scroll offset. For
            // example, with the extent's Left at -2000 and no scrolling, a pointer at X 100 maps to
            // logical X -1900.
            return new Point(point.X + extent.Left + this.HorizontalOffset, point.Y + extent.Top + this.VerticalOffset);
        }

        public ScrollViewer ScrollOwner
        {
            get { return this.scrollInfo.ScrollOwner; }
            set
            {
                if (this.scrollInfo.ScrollOwner == value)
                {
                    return;
                }

                this.scrollInfo.ScrollOwner = value;
            }
        }

        public bool CanHorizontallyScroll
        {
            get { return this.scrollInfo.CanHorizontallyScroll; }
            set { this.scrollInfo.CanHorizontallyScroll = value; }
        }

        public bool CanVerticallyScroll
        {
            get { return this.scrollInfo.CanVerticallyScroll; }
            set { this.scrollInfo.CanVerticallyScroll = value; }
        }

        public double ExtentHeight
        {
            get { return this.scrollInfo.Extent.Height; }
        }

        public double ExtentWidth
        {
            get { return this.scrollInfo.Extent.Width; }
        }

        public double HorizontalOffset
        {
            get { return this.scrollInfo.Offset.X; }
        }

        public double VerticalOffset
        {
            get { return this.scrollInfo.Offset.Y; }
        }

        public double ViewportHeight
        {
            get { return this.scrollInfo.Viewport.Height; }
        }

        public double ViewportWidth
        {
            get { return this.scrollInfo.Viewport.Width; }
        }

        /// <summary>
        /// A line step is 16 units. A vertical wheel step and a horizontal page step are both 48
        /// units, while PageUp and PageDown move by a whole viewport height.
        /// </summary>
        public void LineLeft()
        {
            this.SetHorizontalOffset(this.HorizontalOffset - 16);
        }

        public void LineRight()
        {
            this.SetHorizontalOffset(this.HorizontalOffset + 16);
        }

        public void LineUp()
        {
            this.SetVerticalOffset(this.VerticalOffset - 16);
        }

        public void LineDown()
        {
            this.SetVerticalOffset(this.VerticalOffset + 16);
        }

        public void MouseWheelLeft()
        {
            this.LineLeft();
        }

        public void MouseWheelRight()
        {
            this.LineRight();
        }

        public void MouseWheelUp()
        {
            this.SetVerticalOffset(this.VerticalOffset - 48);
        }

        public void MouseWheelDown()
        {
            this.SetVerticalOffset(this.VerticalOffset + 48);
        }

        public void PageLeft()
        {
            this.SetHorizontalOffset(this.HorizontalOffset - 48);
        }

        public void PageRight()
        {
            this.SetHorizontalOffset(this.HorizontalOffset + 48);
        }

        public void PageUp()
        {
            this.SetVerticalOffset(this.VerticalOffset - this.ViewportHeight);
        }

        public void PageDown()
        {
            this.SetVerticalOffset(this.VerticalOffset + this.ViewportHeight);
        }

        public void SetHorizontalOffset(double offset)
        {
            // Clamps the offset to the range from 0 to the extent width minus the viewport width.
            // With an extent of 4000 and a viewport of 800, a request of 3300 becomes 3200, and -5
            // becomes 0. If the viewport is wider than the extent, the offset becomes 0. An
            // unchanged offset returns before layout is invalidated.
            offset = Math.Max(0, Math.Min(offset, this.ExtentWidth - this.ViewportWidth));
            if (offset == this.HorizontalOffset)
            {
                return;
            }

            this.scrollInfo.Offset.X = offset;
            // Only arrange is invalidated, because the offset changes where children are placed
            // but not their sizes.
            this.InvalidateArrange();
        }

        public void SetVerticalOffset(double offset)
        {
            offset = Math.Max(0, Math.Min(offset, this.ExtentHeight - this.ViewportHeight));
            if (offset == this.VerticalOffset)
            {
                return;
            }

            this.scrollInfo.Offset.Y = offset;
            this.InvalidateArrange();
        }

        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            return Rect.Empty;
        }

        /// <summary>
        /// Reuses Control.PaddingProperty. Padding widens the children's bounding box before it is
        /// merged into the extent.
        /// </summary>
        public static DependencyProperty PaddingProperty
                   = Control.PaddingProperty.AddOwner(typeof(AutoFitCanvas));

        public Thickness Padding
        {
            get { return (Thickness)this.GetValue(PaddingProperty); }
            set { this.SetValue(PaddingProperty, value); }
        }

        /// <summary>
        /// Looked up once by reflection among Shape's non-public instance methods. It is called
        /// only by the private MeasureCore helper.
        /// </summary>
        private static readonly MethodInfo MeasureCoreMethod = typeof(Shape)
            .GetMethod("MeasureCore", BindingFlags.Instance | BindingFlags.NonPublic);

        public event EventHandler Measured;

        public event EventHandler Arranged;

        /// <summary>
        /// Starts from a fixed 4000-unit square from -2000 to 2000, then unions in the previous
        /// extent and the padded bounding box of the children. For example, a child box of
        /// (100,50,300,200) with padding 10 becomes (90,40,320,220), which stays inside the square.
        /// A child reaching X 2600 with padding 10 widens the extent to 4610.
        /// </summary>
        protected Rect CalculateExtent()
        {
            var rect = new Rect(-2000, -2000, 4000, 4000);
            if (this.rect.HasValue)
            {
                rect.Union(this.rect.Value);
            }

            var localRect = this.GetBoundingBox(this.InternalChildren.OfType<UIElement>());
            var padding = this.Padding;

            rect.Union(new Rect(localRect.Left - padding.Left,
                localRect.Top - padding.Top,
                padding.Left + localRect.Width + padding.Right,
                padding.Top + localRect.Height + padding.Bottom));

            this.rect = rect;

            return rect;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // Children are measured with unlimited space so each DesiredSize is the child's
            // natural size, which the bounding box uses.
            var infinity = new Size(double.PositiveInfinity, double.PositiveInfinity);
            foreach (UIElement child in this.InternalChildren)
            {
                child.Measure(infinity);
            }

            var rect = this.CalculateExtent();
            // Without a scroll owner, the canvas asks for the full extent size. With an owner, it
            // takes the given constraint and lets the scroll bars cover the rest.
            if (!this.scrollInfo.HasScrollOwner)
            {
                this.OnMeasured(EventArgs.Empty);
                return rect.Size;
            }

            // AutoSize replaces an infinite constraint dimension with the matching extent
            // dimension before storing the viewport.
            this.scrollInfo.AutoSize(constraint, rect);
            this.OnMeasured(EventArgs.Empty);
            return constraint;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var rect = this.CalculateExtent();
            // If the extent changed since the last measure, a new measure is requested so the
            // ScrollViewer receives the updated extent.
            if (this.scrollInfo.HasScrollOwner && rect != this.scrollInfo.Extent)
            {
                this.InvalidateMeasure();
            }

            foreach (UIElement child in this.InternalChildren)
            {
                // A child at Canvas.Left 100, with extent Left -2000 and horizontal offset 500, is
                // arranged at X 1600. Its size comes from GetBoundingRectangle, which for shapes
                // may use the reflected bounds.
                if (this.TryGetPosition(child, out var childPosition))
                {
                    var childRect = this.GetBoundingRectangle(child);
                    child.Arrange(new Rect(new Point(childPosition.X - rect.Left - this.HorizontalOffset,
                        childPosition.Y - rect.Top - this.VerticalOffset), childRect.Size));
                }
                else
                {
                    // A child missing either Left or Top is placed at (0,0) with its desired size,
                    // and neither the extent nor the scroll offset moves it.
                    child.Arrange(new Rect(childPosition, child.DesiredSize));
                }
            }

            this.OnArranged(EventArgs.Empty);

            return arrangeSize;
        }

        protected virtual void OnMeasured(EventArgs e)
        {
            var eh = this.Measured;
            if (eh == null)
            {
                return;
            }

            eh(this, e);
        }

        protected virtual void OnArranged(EventArgs e)
        {
            // Translates the tiled brush by the extent origin modulo the tile size so the pattern
            // stays fixed to logical coordinates as the extent grows. With X -2000 and a tile
            // width of 30, the C# remainder is -20, so the brush shifts by 20.
            if (this.Background is DrawingBrush drawingBrush && this.rect.HasValue)
            {
                var rect = this.rect.Value;
                var x = rect.X % drawingBrush.Viewport.Width;
                var y = rect.Y % drawingBrush.Viewport.Height;
                (this.Background as Brush).Transform = new TranslateTransform(-x, -y);
            }

            var eh = this.Arranged;
            if (eh == null)
            {
                return;
            }

            eh(this, e);
        }

        private Rect GetBoundingRectangle(UIElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            var size = element.DesiredSize;
            // An element without a Canvas position is treated as sitting at (0,0).
            this.TryGetPosition(element, out var point);

            if (element is Shape shape)
            {
                // The reflected result is cast to Rect and moved by the shape's Canvas position.
                // An empty result falls back to the desired size at that position.
                var v = this.MeasureCore(shape);
                if (v != Rect.Empty)
                {
                    return new Rect(v.Left + point.X, v.Top + point.Y, v.Width, v.Height);
                }
            }

            return new Rect(point, size);
        }

        private Rect MeasureCore(Shape shape)
        {
            return (Rect)MeasureCoreMethod.Invoke(shape, new object[] { });
        }

        /// <summary>
        /// Takes the minimum and maximum edges over all children's bounding rectangles. It skips
        /// nulls and items whose content is a SequenceLinkViewModel, so link visuals do not stretch
        /// the extent.
        /// </summary>
        public Rect GetBoundingBox(IEnumerable<UIElement> elements)
        {
            if (elements == null)
            {
                throw new ArgumentNullException(nameof(elements));
            }

            var left = double.PositiveInfinity;
            var right = double.NegativeInfinity;
            var top = double.PositiveInfinity;
            var bottom = double.NegativeInfinity;

            foreach (var child in elements)
            {
                if (child == null)
                {
                    continue;
                }

                if (child is SmartCanvasItem smartCanvasItem && smartCanvasItem.Content is SequenceLinkViewModel)
                {
                    continue;
                }

                var rect = this.GetBoundingRectangle(child);
                left = Math.Min(left, rect.Left);
                right = Math.Max(right, rect.Right);
                top = Math.Min(top, rect.Top);
                bottom = Math.Max(bottom, rect.Bottom);
            }

            // If no element was counted, the infinities are left in place and the check fails, so
            // a zero-sized Rect at the origin is returned.
            if (right < left || bottom < top)
            {
                return default;
            }

            return new Rect(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Canvas.GetLeft and GetTop return NaN when they are not set. Both must be set for a
        /// position to count, and Right and Bottom are ignored.
        /// </summary>
        private bool TryGetPosition(UIElement element, out Point position)
        {
            var x = Canvas.GetLeft(element);
            var y = Canvas.GetTop(element);

            if (double.IsNaN(x) || double.IsNaN(y))
            {
                position = default;
                return false;
            }

            position = new Point(x, y);
            return true;
        }

        /// <summary>
        /// Holds scroll state in plain fields that the outer class changes directly, for example
        /// Offset.X, which works because Offset is a field and not a property.
        /// </summary>
        private class ScrollInfo
        {
            private ScrollViewer scrollOwner;

            internal bool CanHorizontallyScroll;
            internal bool CanVerticallyScroll;

            internal Size Viewport;
            internal Rect Extent;
            internal Vector Offset;

            internal ScrollViewer ScrollOwner
            {
                get => this.scrollOwner;
                set
                {
                    if (this.scrollOwner == value)
                    {
                        return;
                    }

                    this.scrollOwner = value;
                    // A new owner resets the offset to zero and is told to read the scroll values
                    // again.
                    this.Offset = default;
                    this.scrollOwner?.InvalidateScrollInfo();
                }
            }

            internal bool HasScrollOwner => this.scrollOwner != null;

            /// <summary>
            /// An infinite dimension takes the extent size, so the viewport equals the extent and
            /// the offset clamps to 0. Offsets are clamped again because a larger viewport lowers
            /// the maximum: with an extent of 4000 and a viewport growing from 800 to 1200, the
            /// maximum drops from 3200 to 2800.
            /// </summary>
            internal void AutoSize(Size size, Rect extent)
            {
                if (double.IsInfinity(size.Width))
                {
                    size.Width = extent.Width;
                }

                if (double.IsInfinity(size.Height))
                {
                    size.Height = extent.Height;
                }

                this.Viewport = size;
                this.Extent = extent;

                this.Offset.X = Math.Max(0, Math.Min(this.Offset.X, this.Extent.Width - this.Viewport.Width));
                this.Offset.Y = Math.Max(0, Math.Min(this.Offset.Y, this.Extent.Height - this.Viewport.Height));

                // Notifies the owner so its scroll bars show the new viewport, extent and offset.
                this.scrollOwner?.InvalidateScrollInfo();
            }
        }
    }
