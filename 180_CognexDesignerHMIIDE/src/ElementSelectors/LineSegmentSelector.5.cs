/*
 * A WPF adorner that draws selection handles over a line segment: a handle at each end point and a
 * move bar at the midpoint. SelectElement and ClearSelection attach and detach the adorner on the
 * adorner layer of an element's content. Pressing a handle records the pointer position and
 * captures the mouse. Each later move sends the offset since the previous event to the line
 * commands for the current multiple selection. Releasing the button or leaving the handle ends the
 * drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.Commands.LineCommands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors {
	public class LineSegmentSelector : Adorner, IElementSelector {
		public LineSegmentSelector(UIElement adornedElement) : base(adornedElement) {
		}

		public IElement SelectedElement {
			get {
				return this.selectedElement;
			}
		}

		/// <summary>
		/// The layer is found from the stored element's content; when no adorner layer exists above
		/// it, nothing is removed.
		/// </summary>
		public void ClearSelection() {
			UIElement selectedElementUI = (UIElement)this.selectedElement.Content;
			AdornerLayer layer = AdornerLayer.GetAdornerLayer(selectedElementUI);
			if (layer != null) {
				layer.Remove(this);
			}
		}

		/// <summary>
		/// The given element is used only to find the layer; SelectedElement still returns the
		/// stored field.
		/// </summary>
		public void SelectElement(IElement element) {
			UIElement selectedElementUI = (UIElement)element.Content;
			AdornerLayer layer = AdornerLayer.GetAdornerLayer(selectedElementUI);
			if (layer != null) {
				layer.Add(this);
			}
		}

		/// <summary>
		/// Both this count and GetVisualChild read visuals, so a handle renders only once it is
		/// added to that collection.
		/// </summary>
		protected override int VisualChildrenCount {
			get {
				return this.visuals.Count;
			}
		}

		/// <summary>
		/// End handles are 10x10 and centred on the line's end points; the 16x16 bar is centred on
		/// the midpoint, e.g. start (0,0) and end (100,40) give a bar rect at (42,12).
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize) {
			this.handleStart.Arrange(new Rect(this.line.LineStartX - 5, this.line.LineStartY - 5, 10, 10));
			this.handleEnd.Arrange(new Rect(this.line.LineEndX - 5, this.line.LineEndY - 5, 10, 10));
			double x = (this.line.StartX + this.line.EndX) / 2;
			double y = (this.line.StartY + this.line.EndY) / 2;
			this.moveBar.Arrange(new Rect(x - 8, y - 8, 16, 16));
			return finalSize;
		}

		protected override Visual GetVisualChild(int index) {
			return this.visuals[index];
		}

		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			base.OnRenderSizeChanged(sizeInfo);
		}

		/// <summary>
		/// Returns early when the reference already holds a rectangle, so repeated calls keep the
		/// first instance; the handlers attached here drive dragging.
		/// </summary>
		private void CreateThumb(ref Rectangle aControl, Cursor cursor, int tagValue) {
			if (aControl != null) {
				return;
			}
			aControl = new Rectangle();
			aControl.Width = 10;
			aControl.Height = 10;
			aControl.Fill = new SolidColorBrush(Colors.Gray);
			aControl.Tag = -1;
			aControl.Cursor = cursor;
			aControl.Opacity = 0.4;
			aControl.MouseDown += new MouseButtonEventHandler(mouseButtonDown);
			aControl.MouseMove += new MouseEventHandler(mouseDrag);
			aControl.MouseUp += new MouseButtonEventHandler(mouseButtonUp);
			aControl.MouseLeave += new MouseEventHandler(mouseLeave);
			this.visuals.Add(aControl);
		}

		/// <summary>
		/// This Thumb variant sizes a square from size and attaches no mouse handlers.
		/// </summary>
		private void CreateThumb(ref Thumb aControl, Cursor cursor, int size) {
			if (aControl != null) {
				return;
			}
			aControl = new Thumb();
			aControl.Background = new SolidColorBrush(Colors.Gray);
			aControl.Width = size;
			aControl.Height = size;
			aControl.Tag = -1;
			aControl.Cursor = cursor;
			aControl.Opacity = 0.4;
			aControl.Cursor = cursor;
			this.visuals.Add(aControl);
		}

		/// <summary>
		/// The delta is multiplied and then divided by SharedCurrentScale, so the offset equals the
		/// raw move: (4,-2) at scale 2 gives diff (8,-4) and offset (4,-2).
		/// </summary>
		private void mouseDrag(object sender, MouseEventArgs e) {
			if (!this.onDrag) {
				return;
			}
			Point newPosition = e.GetPosition(this.Parent as IInputElement);
			Vector diff = (newPosition - this.moveStart) * UIEditor.SharedCurrentScale;
			// Resetting the anchor on every event makes each offset incremental rather than
			// cumulative.
			this.moveStart = newPosition;
			Vector offset = new Vector(diff.X / UIEditor.SharedCurrentScale, diff.Y / UIEditor.SharedCurrentScale);
			// The start handle shifts only the first end point, the end handle only the second,
			// and the bar shifts the whole line.
			if (sender == this.handleStart) {
				DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, offset.X, offset.Y, 0, 0);
			}
			else if (sender == this.handleEnd) {
				DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, 0, 0, offset.X, offset.Y);
			}
			else if (sender == this.moveBar) {
				DevLineCommands.MoveLine(UIHelper.Selection.Multiple, offset.X, offset.Y);
			}
		}

		private void mouseLeave(object sender, MouseEventArgs e) {
			Mouse.Capture(null);
			this.onDrag = false;
		}

		private void mouseButtonUp(object sender, MouseButtonEventArgs e) {
			Mouse.Capture(null);
			this.onDrag = false;
		}

		private void mouseButtonDown(object sender, MouseButtonEventArgs e) {
			this.moveStart = e.GetPosition(this.Parent as IInputElement);
			Mouse.Capture((IInputElement)sender);
			this.onDrag = true;
		}

		readonly VisualCollection visuals;

		private readonly Thumb moveBar = null;
		private readonly Thumb handleEnd = null;
		private readonly Thumb handleStart = null;
		private readonly ILineSegment line = null;
		private readonly IElement selectedElement;

		/// <summary>
		/// Set on mouse-down and cleared on button-up or leave; mouseDrag ignores moves while it is
		/// false.
		/// </summary>
		private bool onDrag = false;
		private Point moveStart;
	}
}
