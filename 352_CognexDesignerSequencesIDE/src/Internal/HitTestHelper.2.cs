#nullable enable

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    /// <summary>
    /// Provides extended functionality over the default <see cref="VisualTreeHelper.HitTest(System.Windows.Media.Visual, System.Windows.Media.HitTestFilterCallback, System.Windows.Media.HitTestResultCallback, System.Windows.Media.HitTestParameters)"/>.
    /// </summary>
    public static class HitTestHelper
    {
        /// <summary>
        /// Attached per element so a visual can opt itself or its subtree out of selection hit
        /// testing. The default Continue means every element is tested unless it is marked
        /// otherwise.
        /// </summary>
        public static readonly DependencyProperty HitTestFilterBehaviorProperty = DependencyProperty.RegisterAttached("HitTestFilterBehavior", typeof(HitTestFilterBehavior), typeof(HitTestHelper), new PropertyMetadata(HitTestFilterBehavior.Continue));

        public static HitTestFilterBehavior GetHitTestFilterBehavior(DependencyObject obj)
        {
            return (HitTestFilterBehavior)obj.GetValue(HitTestFilterBehaviorProperty);
        }

        public static void SetHitTestFilterBehavior(DependencyObject obj, HitTestFilterBehavior value)
        {
            obj.SetValue(HitTestFilterBehaviorProperty, value);
        }

        /// <summary>
        /// Get enumeration of visuals that are hit by <paramref name="point"/>.
        /// </summary>
        public static IEnumerable<UIElement> EnumSelectElements(this Visual visual, Point point)
        {
            // Point hits are all collected; unlike the geometry overload there is no intersection
            // detail to filter on.
            var insertionPoint = new PointHitTestParameters(point);
            var elements = new List<UIElement>();

            VisualTreeHelper.HitTest(visual,
                // should we traverse this element at all?
                (potentialHitTestTarget) => GetHitTestFilterBehavior(potentialHitTestTarget),
                // this is called after the given sub-element is hit and before its children are checked
                (result) =>
                {
                    // only UIElements are collected
                    var element = result.VisualHit as UIElement;

                    if (element is null)
                        return HitTestResultBehavior.Continue;

                    elements.Add(element);

                    return HitTestResultBehavior.Continue;
                },
                insertionPoint);

            // Each raw hit may be a deep descendant, so it is mapped to the child directly under
            // the root visual. Several hits inside one child collapse to a single entry through
            // Distinct.
            return elements.Select(element => DependencyObjectExtensions.GetImmediateChild(visual, element))
                .OfType<UIElement>()
                .Where(i => i != null)
                .Distinct();
        }

        /// <summary>
        /// Get enumeration of visuals that are hit by <paramref name="selectionRect"/>.
        /// </summary>
        public static IEnumerable<UIElement> EnumSelectElements(this Visual visual, Rect selectionRect)
        {
            return EnumSelectElements(visual, new RectangleGeometry(selectionRect));
        }

        /// <summary>
        /// Only elements lying wholly within the geometry are selected; partly covered ones are
        /// skipped.
        /// </summary>
        public static IEnumerable<UIElement> EnumSelectElements(this Visual visual, Geometry selectionGeometry)
        {
            var insertionPoint = new GeometryHitTestParameters(selectionGeometry);
            var elements = new List<UIElement>();

            VisualTreeHelper.HitTest(visual,
                // should we traverse this element at all?
                (potentialHitTestTarget) => GetHitTestFilterBehavior(potentialHitTestTarget),
                // this is called after the given sub-element is hit and before its children are checked
                (result) =>
                {
                    var element = result.VisualHit as UIElement;

                    if (element is null)
                        return HitTestResultBehavior.Continue;

                    // only visuals fully inside the selectionGeometry are accumulated into the list of hit test results
                    switch (((GeometryHitTestResult)result).IntersectionDetail)
                    {
                        case IntersectionDetail.FullyInside:
                            elements.Add(element);
                            return HitTestResultBehavior.Continue;

                        // A container that encloses or crosses the selection is not collected
                        // itself, but its children are still tested and may be fully inside.
                        case IntersectionDetail.FullyContains:
                        case IntersectionDetail.Intersects:
                            return HitTestResultBehavior.Continue;

                        // Stop the hit testing if the intersection is empty or not calculated
                        default:
                            // Stop ends the whole traversal, so any elements not yet visited are
                            // not returned.
                            return HitTestResultBehavior.Stop;
                    }
                },
                insertionPoint);

            return elements.Select(element => DependencyObjectExtensions.GetImmediateChild(visual, element))
                .OfType<UIElement>()
                .Where(i => i != null)
                .Distinct();
        }
    }
}
