/*
 * Draws eight gray square handles around a selected designer element's corners and edge midpoints,
 * and turns drags on them into resize commands. The constructor builds the handles into a visual
 * collection that the WPF overrides expose, and ArrangeOverride positions them from the adorned
 * element's desired size. SelectElement and ClearSelection attach the adorner to the element's
 * adorner layer and detach it again. A press on a handle records the pointer position and sets the
 * drag flag. Each later move passes the incremental delta to one handler per handle, which calls
 * DevCommands.Resize on UIHelper.Selection.Multiple. Release or leave ends the drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public class EightPointAdorner : Adorner, IElementSelector, ISelector<IElement>
    {
        /// <summary>
        /// Set once in the constructor. ClearSelection uses its Content to find the adorner layer
        /// to remove this adorner from.
        /// </summary>
        public IElement SelectedElement
        {
            get;
        }

        // Size of the handles, in pixels
        private const double HandleSize = 10d;

        // Handles that will let you resize the control
        private Rectangle botRightHandle, botLeftHandle, topRightHandle, topLeftHandle;  //corners
        private Rectangle botHandle, topHandle, leftHandle, rightHandle; //sides

        // The collection of UI elements used here
        private VisualCollection visualChildren;  //the handles and adorner itself

        // Track the start of the mouse drag
        private Point prevMousePositionInPixels;

        // Flag to set when the mouse button is pressed
        private bool mouseDown;

        // Overriden functions for adorners to work.

        protected override int VisualChildrenCount
        {
            get
            {
                // After construction this is the eight handles, because the adorner draws nothing
                // else of its own.
                return visualChildren.Count;
            }
        }

        /// <summary>
        /// Looks up the adorner layer again rather than storing it. If the content is not a Visual
        /// or has no layer, nothing is removed.
        /// </summary>
        public void ClearSelection()
        {
            AdornerLayer aLayer = AdornerLayer.GetAdornerLayer(SelectedElement.Content as Visual);
            aLayer?.Remove(this);
        }

        /// <summary>
        /// Adds this adorner to the layer that belongs to the passed element. If that element's
        /// content has no adorner layer, the call does nothing and no handles appear.
        /// </summary>
        public void SelectElement(IElement element)
        {
            object content = AdornerLayer.GetAdornerLayer(element.Content as Visual);
            if (content == null)
            {
                return;
            }
            ((AdornerLayer)content).Add(this);
        }


		/// <summary>
		/// Handles are placed from AdornedElement.DesiredSize, not from finalSize. Each one is
		/// centred on its point, so half of every handle lies outside the element's bounds.
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
        {
            double desiredWidth = AdornedElement.DesiredSize.Width;
            double desiredHeight = AdornedElement.DesiredSize.Height;

            // Set the position of dragging handles on resize.
            {
				// For a 100 by 40 element, the bottom-right handle occupies the rectangle at (95,
				// 35) with size 10 by 10, centred on the corner (100, 40).
				botRightHandle.Arrange(new Rect(desiredWidth - HandleSize / 2, desiredHeight - HandleSize / 2, HandleSize, HandleSize));
				botLeftHandle.Arrange(new Rect(-HandleSize / 2, desiredHeight - HandleSize / 2, HandleSize, HandleSize));
				topLeftHandle.Arrange(new Rect(-HandleSize / 2, -HandleSize / 2, HandleSize, HandleSize));
				topRightHandle.Arrange(new Rect(desiredWidth - HandleSize / 2, -HandleSize / 2, HandleSize, HandleSize));

				// Edge handles are centred on the midpoints. For 100 by 40, the bottom handle sits
				// at (45, 35) and the left handle at (-5, 15).
				botHandle.Arrange(new Rect(desiredWidth / 2 - (HandleSize / 2), desiredHeight - (HandleSize / 2), HandleSize, HandleSize));
				leftHandle.Arrange(new Rect(-HandleSize / 2, desiredHeight / 2 - (HandleSize / 2), HandleSize, HandleSize));
				rightHandle.Arrange(new Rect(desiredWidth - HandleSize / 2, desiredHeight / 2 - (HandleSize / 2), HandleSize, HandleSize));
				topHandle.Arrange(new Rect(desiredWidth / 2 - (HandleSize / 2), -HandleSize / 2, HandleSize, HandleSize));
			}
		
            // The adorner reports the arrange size it was given, so the handles do not change the
            // layout slot.
            return finalSize;
        }


        protected override Visual GetVisualChild(int index)
        {
            // Index order is the order in which CreateHandle added the handles, so later handles
            // are drawn above earlier ones where they overlap.
            return visualChildren[index];
        }

        // Constructor
        public EightPointAdorner(IElement element)
            : base(element.Content as UIElement)
        {
            SelectedElement = element;
            // Parenting the collection to this adorner makes each added handle a visual child.
            // That is what lets the handles render and receive mouse input.
            visualChildren = new VisualCollection(this);

            // The specific cursors are loaded from the default system theme.
            CreateHandle(ref botRightHandle, Cursors.SizeNWSE);
			CreateHandle(ref botLeftHandle, Cursors.SizeNESW);
			CreateHandle(ref topLeftHandle, Cursors.SizeNWSE);
			CreateHandle(ref topRightHandle, Cursors.SizeNESW);

			CreateHandle(ref botHandle, Cursors.SizeNS);
			CreateHandle(ref topHandle, Cursors.SizeNS);
            CreateHandle(ref leftHandle, Cursors.SizeWE);
            CreateHandle(ref rightHandle, Cursors.SizeWE);
        }

        /// <summary>
        /// Takes the field by ref so that the new rectangle is stored directly in the handle field.
        /// A field that is already set is left untouched and is not added twice.
        /// </summary>
        private void CreateHandle(ref Rectangle handle, Cursor cursor)
        {
            if (handle == null)
            {
                handle = new Rectangle
                {
                    Fill = new SolidColorBrush(Colors.Gray),
                    Tag = -1,
                    Height = HandleSize,
                    Width = HandleSize,
                    Opacity = 0.4,
                    Cursor = cursor
                };
                // Must happen before the handle can render, because VisualChildrenCount and
                // GetVisualChild read this collection.
                visualChildren.Add(handle);

                // All eight handles share the same four handlers. The MouseMove handler tells them
                // apart by comparing sender with each field.
                handle.MouseLeave += handle_MouseLeaveHandle;
                handle.MouseMove += handle_MouseMoveHandle;
                handle.MouseDown += handle_MouseDownHandle;
                handle.MouseUp += handle_MouseUpHandle;
			}
        }

        // Give an element without an explicit size the size of the adorned element
        private void EnforceSize(FrameworkElement element)
        {
            if (double.IsNaN(element.Width))
            {
                element.Width = AdornedElement.DesiredSize.Width;
            }

            if (double.IsNaN(element.Height))
            {
                element.Height = AdornedElement.DesiredSize.Height;
            }
        }

        // Select the handle being pressed 
        private void handle_MouseDownHandle(object sender, MouseButtonEventArgs e)
        {
            // When a handle is clicked, the cursor is stored to allow us to determine the dragging movement for the resize operation.
            prevMousePositionInPixels = Mouse.GetPosition((IInputElement)Parent);

            // The mouse button is now pressed
            mouseDown = true;

            // Capture the mouse movement
            Mouse.Capture(sender as IInputElement);
        }

        // The ending of the handle dragging
        private void handle_MouseLeaveHandle(object sender, MouseEventArgs e)
		{
			// Moving the pointer off a handle ends the drag exactly as releasing the button does.
			// Further moves are then ignored until the next press.
			Mouse.Capture(null);
			mouseDown = false;
		}

        // Resize the adorned element
        private void handle_MouseMoveHandle(object sender, MouseEventArgs e)
        {
            // Without this check, moving the pointer over a handle would resize the element
            // without a press.
            if (!mouseDown)
            {
                return;
            }

            Point currentPoint = Mouse.GetPosition((IInputElement)Parent);
			// The delta is multiplied by SharedCurrentScale here, and every handler divides by it
			// again. Each resize therefore receives the raw pointer movement in Parent
			// coordinates.
			Vector deltaInPixels = Point.Subtract(currentPoint, prevMousePositionInPixels) * UIEditor.SharedCurrentScale;

			// Update the resize handle origin to a new relative position 
			prevMousePositionInPixels = currentPoint;

            //move the control using change in resize handler positions
			if (sender == botRightHandle)
            {
				// Because prevMousePositionInPixels was just updated, each call carries only the
				// movement since the last event, not the total since the press.
				ResizeDeltaInPixels(deltaInPixels);
				return;
			}

			if (sender == topLeftHandle)
            {
				MoveDeltaInPixels(deltaInPixels);
				return;
			}

			if (sender == topRightHandle)
			{
				ResizeTopRightWithDeltaInPixels(deltaInPixels);
				return;
			}

			if (sender == botLeftHandle)
			{
				ResizeWithControlPreservingRightSideInPixels(deltaInPixels);
				return;
			}

			if (sender == botHandle)
			{
				ResizeHeightDeltaInPixels(deltaInPixels);
				return;
			}

			if (sender == topHandle)
			{
				MoveResizeHeightDeltaInPixels(deltaInPixels);
				return;
			}

			if (sender == leftHandle)
			{
				MoveResizeWidthDeltaInPixels(deltaInPixels);
				return;
			}

			if (sender == rightHandle)
			{
				ResizeWidthDeltaInPixels(deltaInPixels);
				return;
			}
		}

        // The ending of the handle dragging.
        private void handle_MouseUpHandle(object sender, MouseButtonEventArgs e)
		{
			Mouse.Capture(null);
			mouseDown = false;
		}

		// resize and corner handle delta handlers

		private void ResizeDeltaInPixels(Vector deltaInPixels)
		{
			Vector dp = new Vector(deltaInPixels.X / UIEditor.SharedCurrentScale, deltaInPixels.Y / UIEditor.SharedCurrentScale);
			// Across the handlers, a handle on the right or bottom edge passes 0 in the first pair
			// and the negated delta in the second pair for that axis. A handle on the left or top
			// edge passes the negated delta first and the positive delta second. Axes that a
			// handle does not control get 0.
			DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -dp.X, -dp.Y);
		}

		private void MoveDeltaInPixels(Vector deltaInPixels)
        {
            Vector dp = new Vector(deltaInPixels.X / UIEditor.SharedCurrentScale, deltaInPixels.Y / UIEditor.SharedCurrentScale);
			// Dragging the top-left handle by (3, -2) yields Resize(..., -3, 2, 3, -2), which
			// combines the left-edge and top-edge patterns.
			DevCommands.Resize(UIHelper.Selection.Multiple, -dp.X, -dp.Y, dp.X, dp.Y);
		}

		private void ResizeWithControlPreservingRightSideInPixels(Vector deltaInPixels)
		{
            Vector dp = new Vector(deltaInPixels.X / UIEditor.SharedCurrentScale, deltaInPixels.Y / UIEditor.SharedCurrentScale);
			// Combines the left-edge pattern on X with the bottom-edge pattern on Y. A drag of (4,
			// 5) gives Resize(..., -4, 0, 4, -5).
			DevCommands.Resize(UIHelper.Selection.Multiple, -dp.X, 0, dp.X, -dp.Y);
		}

		private void MoveResizeWidthDeltaInPixels(Vector deltaInPixels)
        {
            Vector dp = new Vector(deltaInPixels.X / UIEditor.SharedCurrentScale, deltaInPixels.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize(UIHelper.Selection.Multiple, -dp.X, 0, dp.X, 0);
		}

		private void ResizeTopRightWithDeltaInPixels(Vector deltaInPixels)
		{
            Vector dp = new Vector(deltaInPixels.X / UIEditor.SharedCurrentScale, deltaInPixels.Y / UIEditor.SharedCurrentScale);
			// Combines the right-edge pattern on X with the top-edge pattern on Y. A drag of (4,
			// 5) gives Resize(..., 0, -5, -4, 5).
			DevCommands.Resize(UIHelper.Selection.Multiple, 0, -dp.Y, -dp.X, dp.Y);
		}

		private void ResizeHeightDeltaInPixels(Vector deltaInPixels)
		{
            Vector dp = new Vector(deltaInPixels.X / UIEditor.SharedCurrentScale, deltaInPixels.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, 0, -dp.Y);
		}

		private void MoveResizeHeightDeltaInPixels(Vector deltaInPixels)
		{
            Vector dp = new Vector(deltaInPixels.X / UIEditor.SharedCurrentScale, deltaInPixels.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize(UIHelper.Selection.Multiple, 0, -dp.Y, 0, dp.Y);
		}

		private void ResizeWidthDeltaInPixels(Vector deltaInPixels)
		{
            Vector dp = new Vector(deltaInPixels.X / UIEditor.SharedCurrentScale, deltaInPixels.Y / UIEditor.SharedCurrentScale);
			// Only the X movement is used, so vertical motion on the right handle has no effect. A
			// drag of (6, 9) gives Resize(..., 0, 0, -6, 0).
			DevCommands.Resize(UIHelper.Selection.Multiple, 0, 0, -dp.X, 0);
		}
	}
}
