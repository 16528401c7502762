using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>A <see cref="Canvas"/>-based compositing surface that allows the items it contains
    /// to participate as sources and targets in drag/drop operations.</summary>
    /// <remarks>Allows for dragging items either from or within the Drag/Drop surface.</remarks>
    [TemplatePart(Name = @"PART_LayoutSurface", Type=typeof(Canvas))]
    public class DragLayoutCanvas : ItemsControl
    {
        /// <summary>The name of the template part that identifies the <see cref="Canvas"/> this
        /// control uses to render its content.</summary>
        private const string PART_LayoutSurface = "PART_LayoutSurface";

        static DragLayoutCanvas()
        {
            // Sets the style key so that the control default template is used.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DragLayoutCanvas),
                new FrameworkPropertyMetadata(typeof(DragLayoutCanvas)));
        }

        /// <summary>Called or overridden when a control template is applied.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template has no Canvas named PART_LayoutSurface, the control still renders
            // but no drag/drop behavior is attached.
            if (Template.FindName(PART_LayoutSurface, this) is Canvas panel)
            {
                InitializeLayoutSurface(panel);
            }
        }

        private static void InitializeLayoutSurface(Panel panel)
        {
            // The element must be a FrameworkElement because the drop sets its alignment and
            // margin. IsDescendantOf limits moves to elements already inside this panel, so
            // foreign drag sources are refused.
            Func<UIElement, bool> canExecute = uiElement =>
            {
                return (uiElement is FrameworkElement)
                    && DragDropBehavior.GetDragStartOffset(uiElement).HasValue
                    && DragDropBehavior.GetDropPosition(panel).HasValue
                    && uiElement.IsDescendantOf(panel);
            };

            // During drag-over the command only accepts or refuses the handle, and nothing moves
            // until the drop.
            DragDropBehavior.SetReceiveDragOverCommand(panel, DataObjectCommand<DragDropBehavior.UIDragSourceHandle>.Create(
                handle => canExecute(handle.UIElement),
                handle => canExecute(handle.UIElement)));

            DragDropBehavior.SetReceiveDropCommand(panel, DataObjectCommand<DragDropBehavior.UIDragSourceHandle>.Create(
                handle => canExecute(handle.UIElement),
                handle =>
                {
                    // The check is repeated so Execute never moves an element the can-execute test
                    // would refuse.
                    if (canExecute(handle.UIElement))
                    {
                        var uiElement = (FrameworkElement)handle.UIElement;
                        // The margin below is used as the position. Pinning alignment to top-left
                        // makes the Left and Top margins measure from the panel's top-left corner.
                        uiElement.HorizontalAlignment = HorizontalAlignment.Left;
                        uiElement.VerticalAlignment = VerticalAlignment.Top;
                        Point finalOffset = DragDropBehavior.GetDropPosition(panel).Value;
                        Point initialOffset = DragDropBehavior.GetDragStartOffset(handle.UIElement).Value;
                        // The grab point stays under the cursor. A drop at (120, 80) on an element
                        // grabbed at (20, 10) gives a margin of (100, 70, 0, 0).
                        uiElement.Margin = new Thickness(
                            finalOffset.X - initialOffset.X,
                            finalOffset.Y - initialOffset.Y,
                            0d,
                            0d);
                    }
                }));

            DragDropBehavior.SetIsDropTarget(panel, true);
            DragDropBehavior.SetIsDragItemsHost(panel, true);
        }
    }
}
