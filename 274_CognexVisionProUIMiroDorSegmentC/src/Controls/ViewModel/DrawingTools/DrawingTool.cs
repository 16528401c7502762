using MivaNix;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel.DrawingTools {
    // The DrawingTool class is an abstract class that is used as the basis for different tools that allow users to draw on an image canvas in the Segment Editor.
    //
    // The provided tools are DrawingTools.SelectionTool, DrawingTools.PencilDrawingTool, and DrawingTools.PolygonDrawingTool.
    //
    // A derived tool overrides the mouse callbacks (MouseDownInternal, MouseMoveInternal, MouseUpInternal) and relies on the
    // helper functions of this class to add and remove shapes and to fire the corresponding events.
    public abstract class DrawingTool {
        public delegate void OnShapeAdded(object sender, IShape addedShape);

        public delegate void OnShapeRemoved(object sender, IShape removedShape);

        public delegate void OnDrawingCompleted(object sender, IEnumerable<IShape> completedShapes);

        public delegate void OnRedrawStarted(object sender);

        public delegate void OnRedrawFinished(object sender);

        /// <summary>
        /// DrawnShapes holds every shape currently on the canvas, both placed and preview shapes.
        /// Change it only through AddShape and RemoveShape so that each change raises its matching
        /// event.
        /// </summary>
        public ObservableCollection<IShape> DrawnShapes { get; } =
             new ObservableCollection<IShape>();

        private IImage _canvasImage;
        private bool _disposed;

        protected abstract void OnCancelDrawing();

        public bool IsDrawing { get; set; }

        public RenderSettings PrimaryRenderSettings { get; set; }

        public IImage CanvasImage {
            get {
                return _canvasImage;
            }

            set {
                // The setter dereferences the value, so null is not accepted. Assign an image
                // before the first mouse event, because the tools test points against CanvasImage.
                _canvasImage = value;
                var renderedSSN = _canvasImage.SelectedSpaceName;
                // The transform maps from the image's selected space into the "#" space. It is
                // computed only when the image is assigned.
                PixelFromImageSsnTransform = _canvasImage.GetTransform("#", renderedSSN);
            }
        }

        protected ITransform2D PixelFromImageSsnTransform { get; private set; }

        public event OnShapeAdded OnShapeAddedEvent;
        public event OnShapeRemoved OnShapeRemovedEvent;
        public event OnDrawingCompleted OnDrawingCompletedEvent;
        public event OnRedrawStarted OnRedrawStartedEvent;
        public event OnRedrawFinished OnRedrawFinishedEvent;

        // primaryRenderSettings indicates the rendering that should be used for user-defined drawing shapes.
        // The DrawingUtilities class's ApplyRenderSettingsToGraphic() function applies these settings to the graphics.
        public DrawingTool(RenderSettings primaryRenderSettings) {
            this.PrimaryRenderSettings = primaryRenderSettings;
        }
        /// <summary>
        /// Removes every drawn shape and raises the removed event for each one. A second call does
        /// nothing.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing) {
            if (_disposed) {
                return;
            }

            if (disposing && DrawnShapes != null) {
                RemoveShapes(DrawnShapes);
            }

            _disposed = true;
        }

        // Mouse callbacks, wrapped in redraw notifications.
        // The input parameters are the cursor location on the canvas.
        // Derived tools override MouseMoveInternal, MouseUpInternal and MouseDownInternal to define their behavior.
        public void MouseMove(Point cursorPoint) {
            // Each callback is bracketed by the redraw started and finished events, even when the
            // override does nothing. Listeners can therefore batch the add and remove events
            // raised in between.
            StartRedraw();
            MouseMoveInternal(cursorPoint);
            FinishRedraw();
        }
        public void MouseUp(Point cursorPoint) {
            StartRedraw();
            MouseUpInternal(cursorPoint);
            FinishRedraw();
        }
        public void MouseDown(Point cursorPoint) {
            StartRedraw();
            MouseDownInternal(cursorPoint);
            FinishRedraw();
        }
        protected virtual void MouseMoveInternal(Point cursorPoint) { }
        protected virtual void MouseUpInternal(Point cursorPoint) { }
        protected virtual void MouseDownInternal(Point cursorPoint) { }


        // CancelDrawing() cancels the shape the user is in the midst of creating and removes all drawn shapes from the canvas.
        // It resets the "IsDrawing" flag so no partial shape is continued upon any subsequent click.
        public void CancelDrawing() {
            StartRedraw();

            // Cleared first so that any handler running during the removal below already sees the
            // tool as idle.
            IsDrawing = false;
            // Removes placed shapes as well as the preview, then lets the derived tool drop its
            // own vertex and cache state.
            RemoveShapes(DrawnShapes);
            OnCancelDrawing();

            FinishRedraw();
        }

        protected void StartRedraw() {
            OnRedrawStartedEvent?.Invoke(this);
        }

        protected void FinishRedraw() {
            OnRedrawFinishedEvent?.Invoke(this);
        }

        // Adds a shape to the list of all shapes, and invokes the "shape added" event when done.
        protected void AddShape(IShape shape) {
            // Null is ignored because CreateLineSegment returns null for zero-length segments, and
            // its result is passed straight in.
            if (shape == null) { return; }

            DrawnShapes.Add(shape);
            OnShapeAddedEvent?.Invoke(this, shape);
        }

        // Removes a shape from the list of all shapes, and invokes the "shape removed" event when done.
        protected void RemoveShape(IShape shape) {
            if (shape == null) { return; }
            // The event fires only if the shape was in the collection, so removing a shape twice
            // raises nothing.
            if (DrawnShapes.Remove(shape)) {
                OnShapeRemovedEvent?.Invoke(this, shape);
            }
        }

        // Removes all shapes in the given list by invoking RemoveShape() for each of them.
        protected void RemoveShapes(IEnumerable<IShape> shapesToRemove) {
            // The snapshot is required because callers pass DrawnShapes itself or a lazy Except
            // over it. Removing items while enumerating the live collection would throw
            // InvalidOperationException.
            foreach (var currentShape in shapesToRemove.ToList()) {
                RemoveShape(currentShape);
            }
        }

        // Invokes the "OnDrawingCompletedEvent" event with the drawn shapes, then removes all shapes from the drawing canvas.
        protected void CompleteDrawing() {
            // Handlers receive the live DrawnShapes collection, which is emptied right afterwards.
            // Copy the shapes during the event if they are needed later.
            OnDrawingCompletedEvent?.Invoke(this, DrawnShapes);
            RemoveShapes(DrawnShapes);
        }
    }
}
