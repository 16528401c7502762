/*
 * Static helpers locate block items on a sequence editor canvas and in the WPF visual tree. Hit
 * testing and rubber-band selection scan the canvas's direct children in order, skipping anything
 * that is not a BlockItem. GetElement climbs from any clicked control to the nearest BlockItem and
 * then keeps climbing past grouped items, and past arranged ones when asked. IsChildOfType walks
 * the same ancestor chain to test for a type.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    internal class ElementTreeHelper
    {
        /// <summary>
        /// Returns the first ControlBlockElement, in child order, whose Bounds contain the point,
        /// or null when none does; other block items are ignored.
        /// </summary>
        public static BlockItem GetControlElementAtPoint(Canvas canvas, Point point)
        {
            BlockItem blockItem = null;
            BlockItem result = null;
            foreach (object childObj in canvas.Children)
            {
                blockItem = (childObj as BlockItem);
                if (blockItem == null)
                {
                    continue;
                }
                if (!(blockItem is ControlBlockElement))
                {
                    continue;
                }
                Rect bounds = blockItem.Bounds;
                if (bounds.Contains(point))
                {
                    result = blockItem;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Any existing selection is replaced, not extended. Rect.Contains(Rect) needs full
        /// containment, so a block that only overlaps the region is left out. Every BlockItem kind
        /// qualifies here, not only control elements.
        /// </summary>
        public static void SelectControlsWithRegion(Canvas canvas, Rect bounds)
        {
            var list = new System.Collections.Generic.List<BlockItem>();
            BlockSelection.ClearSelection();
            BlockItem blockItem = null;
            foreach (object childObj in canvas.Children)
            {
                blockItem = (childObj as BlockItem);
                if (blockItem == null)
                {
                    continue;
                }
                if (bounds.Contains(blockItem.Bounds))
                {
                    list.Add(blockItem);
                }
            }
            BlockSelection.SelectMultiple(list.ToArray());
        }

        public ElementTreeHelper()
        {
        }

        /// <summary>
        /// The element itself counts, so the check covers the element and then each ancestor. The
        /// climb stops with false at the root or at a parent that is not a UIElement.
        /// </summary>
        public static bool IsChildOfType<T>(UIElement element)
        {
            if (element == null)
            {
                return false;
            }
            if (TypeHelper.IsSubType(element.GetType(), typeof(T)))
            {
                return true;
            }
            return IsChildOfType<T>(VisualTreeHelper.GetParent(element) as UIElement);
        }

        /// <summary>
        /// A control whose Tag converts to 99 ends the search with null.
        /// </summary>
        public static BlockItem GetElement(FrameworkElement control, bool ignoreArranged)
        {
            if (Convert.ToInt32(control.Tag) == 99)
            {
                return null;
            }
            if (!(control is BlockItem))
            {
                if (VisualTreeHelper.GetParent(control) != null)
                {
                    return GetElement(VisualTreeHelper.GetParent(control) as FrameworkElement, ignoreArranged);
                }
                return null;
            }
            BlockItem blockItem = (BlockItem)control;
            // Grouped blocks hand off to their logical Parent, so the enclosing block is returned
            // instead.
            if (blockItem.IsGrouped)
            {
                return GetElement(control.Parent as FrameworkElement, ignoreArranged);
            }
            if (!blockItem.IsArranged || !ignoreArranged)
            {
                return blockItem;
            }
            return GetElement(control.Parent as FrameworkElement, ignoreArranged);
        }
    }
}
