using Cognex.VisionPro;

using System;

namespace Cognex.VisionPro.ELSegment.Controls.ViewModels.DrawingTools
{
    /// <summary>
    /// Base for the interactive tools: the view forwards mouse events in image coordinates,
    /// subclasses build preview graphics in DrawnShapes, and a finished shape is handed on through
    /// DrawingCompleted.
    /// </summary>
    internal abstract class CogDrawingTool: Cognex.VisionPro.Implementation.ViewModels.CogViewModelBase
    {
        private bool _IsDrawing;

        /// <summary>
        /// Gets or sets whether or not the drawing tool activated and is in the process of drawing a graphic.
        /// </summary>
        public bool IsDrawing
        {
            get { return _IsDrawing; }
            // Goes through SetBackingField so bound views are notified when drawing starts or
            // stops.
            protected set { base.SetBackingField(ref this._IsDrawing, value); }
        }

        /// <summary>
        /// Gets the rendering settings for the drawing tool. This controls the visual style of the newly drawn shapes.
        /// </summary>
        public CogRenderSettings RenderSettings { get; }

        public CogDrawingTool(CogRenderSettings renderSettings)
        {
            this.RenderSettings = renderSettings ?? throw new ArgumentNullException(nameof(renderSettings));
        }

        /// <summary>
        /// Gets or sets the newly drawn shapes.
        /// </summary>
        public virtual CogCompositeShape DrawnShapes { get; set; } 
        /// <summary>
        /// Gets or sets the image used for reference when drawing. The image determines the active image coordinate space that the newly drawn shapes are based on.
        /// </summary>
       public ICogImage Image { get; set; }

        /// <summary>
        /// Gets the transform between Pixel space and ImageSpace
        /// </summary>
        protected CogTransform2DLinear PixelFromImageTransform => Image?.GetTransform("#", Image.SelectedSpaceName) as CogTransform2DLinear;
        /// <summary>
        /// Processes a mouse move event and updates in-progress shapes.
        /// </summary>
        /// <param name="pointImage">The mouse cursor's current location in image coordinates (after mapping to a <see cref="Image"/>).</param>
        public void MouseMove(CogDrawingPoint pointImage)
        {
            this.OnMouseMove(pointImage);
        }

        /// <summary>
        /// Processes a mouse up event.
        /// </summary>
        /// <param name="cursorPoint">The mouse cursor's current location in image coordinates (after mapping to a <see cref="Image"/>).</param>
        public void MouseUp(CogDrawingPoint cursorPoint)
        {
            this.OnMouseUp(cursorPoint);
        }

        /// <summary>
        /// Processes a mouse down event.
        /// </summary>
        /// <param name="cursorPoint">The mouse cursor's current location in image coordinates (after mapping to a <see cref="Image"/>).</param>
        public void MouseDown(CogDrawingPoint cursorPoint)
        {
            this.OnMouseDown(cursorPoint);
        }

        /// <summary>
        /// Key names the child in DrawnShapes; a shape that is not an ICogGraphicParentChild
        /// reaches Add as null after the cast.
        /// </summary>
        protected void AddShape(ICogShape shape, string key)
        {
            if (shape == null) throw new ArgumentNullException(nameof(shape));
            this.DrawnShapes.Children.Add(shape as ICogGraphicParentChild, key);
        }

        /// <summary>
        /// Called when the mouse moves while the drawing tool is active.
        /// </summary>
        /// <param name="pointImage">The mouse cursor's current location in image coordinates (after mapping to a <see cref="Image"/>).</param>
        protected abstract void OnMouseMove(CogDrawingPoint pointImage);
        /// <summary>
        /// Called when the left mouse button is released while the drawing tool is active.
        /// </summary>
        /// <param name="pointImage">The mouse cursor's current location in image coordinates (after mapping to a <see cref="Image"/>).</param>
        protected abstract void OnMouseUp(CogDrawingPoint pointImage);
        /// <summary>
        /// Called when the mouse button is pressed while the drawing tool is active.
        /// </summary>
        /// <param name="pointImage">The mouse cursor's current location in image coordinates (after mapping to a <see cref="Image"/>).</param>
        protected abstract void OnMouseDown(CogDrawingPoint pointImage);
        /// <summary>
        /// Called when the <see cref="CancelDrawing"/> method is called.
        /// </summary>
        protected abstract void OnCancelDrawing();
        /// <summary>
        /// Cancels the drawing process, discarding all in-progress drawn shapes.
        /// </summary>
        public void CancelDrawing()
        {
            // The subclass hook runs while IsDrawing is still true, so it can tell whether
            // anything is in progress before the flag is cleared.
            this.OnCancelDrawing();
            this.IsDrawing = false;
        }

        /// <summary>
        /// Occurs when the drawing tool finishes drawing the <see cref="DrawnShapes"/>.
        /// </summary>
        public event OnDrawingCompleted DrawingCompleted;
        public delegate void OnDrawingCompleted(object sender, ICogShape completedShapes);
        protected void CompleteDrawing(ICogShape shape)
        {
            // No handler means the completed shape is simply dropped; the tool state is already
            // reset by then.
            this.DrawingCompleted?.Invoke(this, shape);
        }
    }
}
