/*
 * Places each child at its Canvas.Left and Canvas.Top inside a scrollable area whose extent always
 * covers a fixed square from -2000 to 2000 on both axes, grown as needed to hold all children plus
 * padding. MeasureOverride recomputes the extent. When a ScrollViewer owns the panel, it stores
 * the viewport, the extent and a clamped offset in the nested ImplementationFields object, which
 * every IScrollInfo member reads. ArrangeOverride shifts positioned children by the extent's
 * top-left and the scroll offset, and GetLogicalPosition applies the reverse shift to pointer
 * positions. After arranging, a DrawingBrush background is translated to stay aligned with the
 * extent, and the Measured and Arranged events are raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    /// <summary>
    /// A canvas class that implements IScrollInfo to allow automatic resizing with smooth and efficent scrolling via virtualizing panel.
    /// </summary>
    public class AutoFitCanvas : Canvas, IScrollInfo, INotifyLayoutEvents
    {
        /// <summary>
        /// Handle to the non-public Shape.GetRenderableBounds instance method, so that shapes
        /// contribute their drawn geometry bounds rather than their desired size.
        /// GetRenderableBounds(Shape) invokes it with no arguments and casts the result to Rect.
        /// </summary>
        private static readonly MethodInfo getBoundingBox = typeof(Shape).GetMethod("GetRenderableBounds", BindingFlags.NonPublic | BindingFlags.Instance);

        #region Dependency Properties
        /// <summary>
        /// Shares Control.PaddingProperty, and CalculateExtent adds this padding on each side of
        /// the children's bounding box.
        /// </summary>
        public static DependencyProperty PaddingProperty = Control.PaddingProperty.AddOwner(typeof(AutoFitCanvas));
        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }
        #endregion

        #region Public Methods
        public Point GetLogicalPosition(DragEventArgs e)
        {
            var point = e.GetPosition(this);
            return GetLogicalPosition(point);
        }

        public Point GetLogicalPosition(MouseEventArgs e)
        {
            var point = e.GetPosition(this);
            return GetLogicalPosition(point);
        }

        public Point GetLogicalPosition(Point point)
        {
            // Reuses the extent cached by the current layout pass when one exists, so the shift
            // matches the one ArrangeOverride applied.
            var extent = CalculateExtent();
            // Converts a point relative to the control into canvas coordinates by adding the
            // extent's top-left and the scroll offset. With the extent's Left at -2000 and no
            // scrolling, a mouse X of 150 becomes -1850.
            return new Point(point.X + extent.Left + HorizontalOffset, point.Y + extent.Top + VerticalOffset);
        }

        #endregion
        #region Private Fields
        /// <summary>
        /// Scroll state (owner, viewport, extent, offset) behind all the IScrollInfo members below.
        /// </summary>
        private readonly ImplementationFields _implementation = new ImplementationFields();
        /// <summary>
        /// MeasureOverride and ArrangeOverride clear this before recomputing, so later
        /// CalculateExtent calls within the pass reuse their result.
        /// </summary>
        private Rect? _cachedExtent;
        #endregion

        #region IScrollInfo Implementation
        public ScrollViewer ScrollOwner
        {
            get => _implementation.ScrollOwner;
            set
            {
                if (_implementation.ScrollOwner == value)
                {
                    return;
                }

                _implementation.ScrollOwner = value;
            }
        }

        public bool CanHorizontallyScroll
        {
            get => _implementation.CanHorizontallyScroll;
            set => _implementation.CanHorizontallyScroll = value;
        }

        public bool CanVerticallyScroll
        {
            get => _implementation.CanVerticallyScroll;
            set => _implementation.CanVerticallyScroll = value;
        }

        /// <summary>
        /// These values come from the last CalculateScroll, so they stay zero until a measure runs
        /// with a scroll owner.
        /// </summary>
        public double ExtentHeight => _implementation.Extent.Height;

        public double ExtentWidth => _implementation.Extent.Width;

        public double HorizontalOffset => _implementation.Offset.X;

        public double VerticalOffset => _implementation.Offset.Y;

        public double ViewportHeight => _implementation.Viewport.Height;

        public double ViewportWidth => _implementation.Viewport.Width;

        /// <summary>
        /// Line steps move 16 pixels; wheel and horizontal page steps move 48 (three lines);
        /// vertical page steps move one viewport height.
        /// </summary>
        public void LineLeft() => SetHorizontalOffset(HorizontalOffset - 16);

        public void LineRight() => SetHorizontalOffset(HorizontalOffset + 16);

        public void LineUp() => SetVerticalOffset(VerticalOffset - 16);

        public void LineDown() => SetVerticalOffset(VerticalOffset + 16);

        public void MouseWheelLeft() => LineLeft();

        public void MouseWheelRight() => LineRight();

        public void MouseWheelUp() => SetVerticalOffset(VerticalOffset - 16 * 3);

        public void MouseWheelDown() => SetVerticalOffset(VerticalOffset + 16 * 3);

        public void PageLeft() => SetHorizontalOffset(HorizontalOffset - 16 * 3);

        public void PageRight() => SetHorizontalOffset(HorizontalOffset + 16 * 3);

        public void PageUp() => SetVerticalOffset(VerticalOffset - ViewportHeight);

        public void PageDown() => SetVerticalOffset(VerticalOffset + ViewportHeight);

        public void SetHorizontalOffset(double offset)
        {
            // Clamps the offset to the range 0 to ExtentWidth - ViewportWidth. If the viewport is
            // wider than the extent, the upper bound is negative and Max forces 0. For example,
            // with an extent of 4000 and a viewport of 800, a request of 3500 becomes 3200.
            offset = Math.Max(0, Math.Min(offset, ExtentWidth - ViewportWidth));

            if (offset == HorizontalOffset) return;

            _implementation.Offset.X = offset;
            // Scrolling only changes where ArrangeOverride places children, so a new arrange pass
            // is enough.
            InvalidateArrange();
        }

        public void SetVerticalOffset(double offset)
        {
            offset = Math.Max(0, Math.Min(offset, ExtentHeight - ViewportHeight));

            if (offset == VerticalOffset) return;

            _implementation.Offset.Y = offset;
            InvalidateArrange();
        }

        /// <summary>
        /// Returns the rectangle unchanged without touching the offset, so bring-into-view requests
        /// do not scroll this panel.
        /// </summary>
        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            return rectangle;
        }

        public event EventHandler Measured;

        public event EventHandler Arranged;
        #endregion

        #region Protected Methods
        protected Rect CalculateExtent()
        {
            // The following code finds the minimal bounding box for all children.
            var extent = new Rect(-2000, -2000, 4000, 4000);

            if (!_cachedExtent.HasValue)
            {
                // With no counted children, GetBoundingBox yields a zero-size rect at the origin,
                // so only the padding around the origin is unioned in.
                var boundingBox = GetBoundingBox(InternalChildren.OfType<UIElement>());
                var padding = Padding;

                extent.Union(new Rect(
                    boundingBox.Left - padding.Left,
                    boundingBox.Top - padding.Top,
                    padding.Left + boundingBox.Width + padding.Right,
                    padding.Top + boundingBox.Height + padding.Bottom
                ));
                // The cached value already includes the fixed square.
                _cachedExtent = extent;
            }
            else
            {
                // Because the cached value already contains the seed square, this union returns
                // the cached value unchanged.
                extent.Union(_cachedExtent.Value);
            }

            return extent;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Measures children with infinite space so that each reports its natural desired size,
        /// which GetRenderableBounds uses for elements that are not shapes.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            var infinity = new Size(double.PositiveInfinity, double.PositiveInfinity);

            foreach (UIElement element in InternalChildren)
            {
                element.Measure(infinity);
            }

            // Cleared so that the extent reflects the freshly measured children.
            _cachedExtent = null;
            var extent = CalculateExtent();

            // With a scroll owner, the panel takes the given constraint and scrolls its content.
            // Without one, it asks for the whole extent, for example 4000 by 4000 when all
            // children lie inside the seed square.
            if (_implementation.HasScrollOwner)
            {
                _implementation.CalculateScroll(constraint, extent);
            }
            else
            {
                OnMeasured(EventArgs.Empty);
                return extent.Size;
            }

            OnMeasured(EventArgs.Empty);
            return constraint;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            _cachedExtent = null;
            var extent = CalculateExtent();
            // If the extent differs from the one stored at the last measure, for example because a
            // child moved, a new measure is requested so the owner gets the new extent and a
            // re-clamped offset.
            if (_implementation.HasScrollOwner && extent != _implementation.Extent)
            {
                InvalidateMeasure();
            }

            foreach (UIElement element in InternalChildren)
            {
                // A child at Left -1500, with the extent's Left at -2000 and a horizontal offset
                // of 100, lands at x = 400. For shapes, the size used is the geometry bounds size
                // rather than the desired size.
                if (GetValidLayout(element, out var location))
                {
                    var bounds = GetRenderableBounds(element);
                    element.Arrange(new Rect(new Point(location.X - extent.Left - HorizontalOffset, location.Y - extent.Top - VerticalOffset), bounds.Size));
                }
                else
                {
                    // A child missing Canvas.Left or Canvas.Top is placed at the panel origin with
                    // its desired size and ignores the scroll offset.
                    element.Arrange(new Rect(location, element.DesiredSize));
                }
            }

            OnArranged(EventArgs.Empty);
            return arrangeSize;
        }

        protected virtual void OnMeasured(EventArgs e)
        {
            var handler = Measured;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnArranged(EventArgs e)
        {
            // Shifts a tiled DrawingBrush by the extent origin modulo the tile size, so the
            // pattern stays fixed in canvas coordinates. With an extent X of -2000 and a tile
            // width of 30, -2000 % 30 is -20, giving a translation of 20.
            if (_cachedExtent.HasValue && Background is DrawingBrush drawingBrush)
            {
                drawingBrush.Transform = new TranslateTransform(-(_cachedExtent.Value.X % drawingBrush.Viewport.Width), -(_cachedExtent.Value.Y % drawingBrush.Viewport.Height));
            }

            var handler = Arranged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// For a shape, returns its reflected geometry bounds moved to its Canvas location;
        /// otherwise returns its desired size at that location. The location is (0,0) when Left or
        /// Top is NaN.
        /// </summary>
        private Rect GetRenderableBounds(UIElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            var size = element.DesiredSize;
            GetValidLayout(element, out var location);

            if (element is Shape shape)
            {
                var temp = GetRenderableBounds(shape);

                // If the shape reports Rect.Empty, the method falls back to the desired size.
                if (temp != Rect.Empty)
                {
                    return new Rect(temp.Left + location.X, temp.Top + location.Y, temp.Width, temp.Height);
                }
            }

            return new Rect(location, size);
        }

        private Rect GetRenderableBounds(Shape shape)
        {
            return (Rect)getBoundingBox.Invoke(shape, new object[] { });
        }

        /// <summary>
        /// Calculates the bounding box of the given UIElements, ignoring sequence links.
        /// </summary>
        /// <param name="elements">Source collection of UIElements.</param>
        /// <returns>The bounding box of the elements, or an empty rectangle if there are none.</returns>
        public Rect GetBoundingBox(IEnumerable<UIElement> elements)
        {
            if (elements == null)
            {
                throw new ArgumentNullException(nameof(elements));
            }

            // The infinite seeds let the first counted element set all four edges. If no element
            // is counted, right stays below left and a zero-size rect is returned.
            double left = double.PositiveInfinity;
            double right = double.NegativeInfinity;
            double top = double.PositiveInfinity;
            double bottom = double.NegativeInfinity;

            foreach (UIElement element in elements)
            {
                if (element == null)
                {
                    continue;
                }

                // Items whose content is a link view model are skipped, so connecting links never
                // enlarge the extent.
                if ((element as SmartCanvasItem)?.Content is SequenceLinkViewModel)
                {
                    continue;
                }

                var bounds = GetRenderableBounds(element);
                left = Math.Min(left, bounds.Left);
                right = Math.Max(right, bounds.Right);
                top = Math.Min(top, bounds.Top);
                bottom = Math.Max(bottom, bounds.Bottom);
            }

            if (right < left || bottom < top)
            {
                return new Rect();
            }

            return new Rect(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Find a valid (i.e. non-NaN) location on this element.
        /// </summary>
        /// <param name="element">The UIElement to search a valid location from.</param>
        /// <param name="location">The point which, when valid coordinates are found, will hold the top-left of the UIElement.</param>
        /// <returns>Whether a valid location was found or not.</returns>
        private bool GetValidLayout(UIElement element, out Point location)
        {
            // A location counts as valid only when both Left and Top are set; Right and Bottom are
            // not considered.
            double x = Canvas.GetLeft(element);
            if (!double.IsNaN(x))
            {
                double y = Canvas.GetTop(element);
                if (!double.IsNaN(y))
                {
                    location = new Point(x, y);
                    return true;
                }
            }

            location = new Point();
            return false;
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Scroll values that the owning ScrollViewer reads back through the IScrollInfo members.
        /// </summary>
        private class ImplementationFields
        {
            //These fields should be synced with their ScrollViewer counterpart
            private ScrollViewer _scrollOwner;
            public bool CanHorizontallyScroll = true;
            public bool CanVerticallyScroll = true;

            public Size Viewport;
            public Rect Extent;
            public Vector Offset;

            public ScrollViewer ScrollOwner
            {
                get => _scrollOwner;
                set
                {
                    if (_scrollOwner == value)
                    {
                        return;
                    }

                    _scrollOwner = value;
                    // A new owner resets the offset to the origin and is told to re-read the
                    // scroll info.
                    InvalidateScrollInfo();
                }
            }

            public bool HasScrollOwner => _scrollOwner != null;

            /// <summary>
            /// Called from MeasureOverride with the available size as the viewport.
            /// </summary>
            public void CalculateScroll(Size viewport, Rect extent)
            {
                // An unconstrained axis takes the extent's size as its viewport, so the offset on
                // that axis clamps to 0.
                if (double.IsInfinity(viewport.Width))
                {
                    viewport.Width = extent.Width;
                }
                if (double.IsInfinity(viewport.Height))
                {
                    viewport.Height = extent.Height;
                }

                Viewport = viewport;
                Extent = extent;

                // Re-clamps the offset in case the extent shrank or the viewport grew. For
                // example, an offset of 3500 with an extent of 4000 and a viewport of 1000 becomes
                // 3000.
                Offset.X = Math.Max(0, Math.Min(Offset.X, Extent.Width - Viewport.Width));
                Offset.Y = Math.Max(0, Math.Min(Offset.Y, Extent.Height - Viewport.Height));

                if (_scrollOwner != null)
                {
                    // Prompts the owner to re-read the extent, viewport and offset so its
                    // scrollbars update.
                    _scrollOwner.InvalidateScrollInfo();
                }
            }

            private void InvalidateScrollInfo()
            {
                Offset = new Vector(0, 0);
                if (_scrollOwner != null)
                {
                    _scrollOwner.InvalidateScrollInfo();
                }
            }
        }
        #endregion
    }
}
