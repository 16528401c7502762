/*
 * Finds which elements of a WPF visual tree lie under a point, or wholly inside a rectangle or
 * geometry, for selecting elements on a surface. Each search runs VisualTreeHelper.HitTest with
 * the attached HitTestFilterBehavior as its filter, so a marked element can hide itself, its
 * children or both from every search. Hits are gathered in a list, then each is passed to
 * GetImmediateChild on the root visual; null or non-UIElement results are dropped and repeats are
 * removed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal
{
	/// <summary>
	/// Provides attached properties and methods for hit testing operations
	/// </summary>
	public static class HitTestHelper
	{
		/// <summary>
		/// Defaults to Continue, so unmarked elements and their children are all tested.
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
        /// Returns all UIElements at the specified point
        /// </summary>
        public static IEnumerable<UIElement> EnumSelectElements(this Visual visual, Point point)
        {
            var hitTestParameters = new PointHitTestParameters(point);
            var selectedElements = new List<UIElement>();

            // The filter reads the attached value of each candidate visual to decide whether to
            // test it and whether to descend into its children.
            VisualTreeHelper.HitTest(visual, potentialHitTestTarget => GetHitTestFilterBehavior(potentialHitTestTarget), result =>
            {
                var hit = result.VisualHit as UIElement;

                // Visual hits that are not UIElements, such as bare drawing visuals, are skipped
                // but the search goes on.
                if (null == hit)
                {
                    return HitTestResultBehavior.Continue;
                }

                selectedElements.Add(hit);
                return HitTestResultBehavior.Continue;
            }, hitTestParameters);

            // Several hits that resolve to the same element yield one entry.
            return selectedElements.Select(element => visual.GetImmediateChild(element) as UIElement).OfType<UIElement>().Where((i)=> null != i).Distinct();
        }

		/// <summary>
        /// Returns all UIElements in the specified rectangle
        /// </summary>
        public static IEnumerable<UIElement> EnumSelectElements(this Visual visual,Rect selectionRect)
        {
            // A rectangle selection is the geometry search with a RectangleGeometry.
            return EnumSelectElements(visual, new RectangleGeometry(selectionRect));
        }

        /// <summary>
        /// Returns all UIElements in the specified geometry
        /// </summary>
        public static IEnumerable<UIElement> EnumSelectElements(this Visual visual,Geometry selectionGeometry)
        {
            var hitTestParameters = new GeometryHitTestParameters(selectionGeometry);
            var selectedElements = new List<UIElement>();

            VisualTreeHelper.HitTest(visual, potentialHitTestTarget => GetHitTestFilterBehavior(potentialHitTestTarget), result =>
            {
                var hit = result.VisualHit as UIElement;

                if (null == hit)
                {
                    return HitTestResultBehavior.Continue;
                }

                // The cast holds because geometry parameters make WPF return GeometryHitTestResult
                // objects.
                switch (((GeometryHitTestResult)result).IntersectionDetail)
                {
                    case IntersectionDetail.NotCalculated:
                    case IntersectionDetail.Empty:
                        // An empty or uncalculated intersection ends the whole search, so elements
                        // not yet visited are not collected.
                        return HitTestResultBehavior.Stop;

                    // Only elements lying wholly inside the selection geometry are collected.
                    case IntersectionDetail.FullyInside:
                        selectedElements.Add(hit);
                        return HitTestResultBehavior.Continue;

                    // Elements that only partly overlap the selection, or that contain all of it,
                    // are passed over without being selected.
                    case IntersectionDetail.Intersects:
                    case IntersectionDetail.FullyContains:
                        return HitTestResultBehavior.Continue;

                    default:
                        return HitTestResultBehavior.Stop;
                }
            }, hitTestParameters);

            return selectedElements.Select(element => visual.GetImmediateChild(element) as UIElement).OfType<UIElement>().Where((i) => null != i).Distinct();
        }
	}
}
