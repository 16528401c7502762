using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Properties;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// This class manages the privates and painting of a handle for editing
    /// a displayable DisplayGraphic.
    /// </summary>
    public abstract class SolmetorEditHandle : ISolmetorEditHandle  
    {
        /// <summary>
        /// Paints the handle to the framing buffer.
        /// </summary>
        /// <param name="buffer">Image buffer to paint into.</param>
        /// <param name="context">Manages dispaly coordinates.</param>
        virtual public void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
        }
        /// <summary>
        /// Called by Mouse Adjust to handle everything when the user moves the mouse.
        /// </summary>
        /// <param name="originalMouse">Location when mouse was pressed.</param>
        /// <param name="mouse">New mouse location.</param>
        /// <param name="context">Display manager.</param>
        abstract public void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context);
        /// <summary>
        /// Returns the location of the handle, or NaN if it has none.
        /// </summary>
        /// <param name="context">Display manager.</param>
        /// <returns></returns>
        virtual public SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
        {
            // NaN is the default for handles with no fixed position.
            return SolmetorImageLocation.NaN;
        }
        /// <summary>
        /// Test when the mouse moves. IE highlow the handle.
        /// </summary>
        /// <param name="mouse">Location of mouse in image coordinates.</param>
        /// <param name="context">Display manager.</param>
        /// <returns></returns>
        abstract public bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context);
        /// <summary>
        /// Returns the cursor to show over the handle.
        /// </summary>
        /// <param name="context">Display manager.</param>
        /// <returns></returns>
        abstract public Cursor GetMouseCursor(ISolmetorDisplayContext context);
        /// <summary>
        /// Called by Mouse Adjust to handle everything when the user
        /// presses the mouse button.
        /// </summary>
        virtual public void MouseAdjustStart()
        {
        }
        /// <summary>
        /// Called by Mouse Adjust to handle everything when the user
        /// releases the mouse button.
        /// </summary>
        virtual public void MouseAdjustStop()
        {
        }
        /// <summary>
        /// This is the string that would coorespond to the data entry part of
        /// the mouse adjust control.
        /// </summary>
        abstract public string CurrentAdjustmentString
        {
            // Shown in the edit control while this handle is being dragged.
            get;
        }
        /// <summary>
        /// The edit mode to use when the handle is adjusted by the keypad.
        /// </summary>
        abstract public SolmetorEditFlags KeyboardEditMode
        {
            get;
        }
        /// <summary>
        /// Hook for drawing a resize handle centered at the point; draws nothing.
        /// </summary> 
        /// <param name="buffer">The image buffer to paint into.</param>
        /// <param name="pt">The location on the image canvas of this handle.</param>
        protected void DrawResizeHandle(ISolmetorImageBuffer buffer, Point pt)
        {
        }

        /// <summary>
        /// Hook for drawing a rotation handle centered at the point; draws nothing.
        /// </summary>
        /// <param name="buffer">The image buffer to paint into.</param>
        /// <param name="pt">The location on the image canvas of this handle.</param>
        protected void DrawRotateHandle(ISolmetorImageBuffer buffer, Point pt)
        {
        }

        /// <summary>
        /// Hook for drawing a bend handle centered at the point; draws nothing.
        /// </summary>
        /// <param name="buffer">The image buffer to paint into.</param>
        /// <param name="pt">The location on the image canvas of this handle.</param>
        protected void DrawBendHandle(ISolmetorImageBuffer buffer, Point pt)
        {
        }

        /// <summary>
        /// Hook for drawing an icon centered at the point; draws nothing.
        /// </summary>
        /// <param name="buffer">The image buffer to paint into.</param>
        /// <param name="bmp">The image to paint into the buffer.</param>
        /// <param name="pt">The location on the image canvas of this icon.</param>
        private void DrawIcon(ISolmetorImageBuffer buffer, ISolmetorImageBuffer bmp, Point pt)
        {
        }

        /// <summary>
        /// Performs and mouse hit testing on the specified handle given
        /// the current mouse coordinates and the context.
        /// </summary>
        /// <param name="mouse">Location of the mouse</param>
        /// <param name="point">Point to compare with mouse</param>
        /// <param name="handleScreenSize">Screen size of the displayed handle</param>
        /// <param name="context">A display context to convert location and screen images.</param>
        /// <returns>True if the mouse is within the specified testing distance of the handle</returns>
        protected bool TestPointHandle(SolmetorImageLocation mouse, SolmetorImageLocation point, int handleScreenSize, ISolmetorDisplayContext context)
        {
            // Converts the image distance to screen pixels before comparing, so the hit size holds
            // at any zoom. The comparison is inclusive.
            return (GraphicMath.PointToPointDist(mouse, point) * context.ImageScale <= handleScreenSize);
        }
        /// <summary>
        /// Rotation handles call this function to get the mouse cursor for
        /// the current angle. The default cursor is returned for every angle.
        /// </summary>
        /// <param name="angle">Angle to rotate the cursor to</param>
        /// <returns>The windows cursor associated with the angle</returns>
        protected Cursor GetAngleCursor(double angle, ISolmetorDisplayContext context)
        {
            // The angle is ignored; every rotation handle shows the default cursor.
            return Cursors.Default;
        }
    }
}
