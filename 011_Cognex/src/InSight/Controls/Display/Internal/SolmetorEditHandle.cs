/*
 * Defines the base for one grab point of an editable graphic. Subclasses hit-test the mouse,
 * choose a cursor, give a readout string and the keyboard edit mode, and apply a drag from the
 * original and current mouse locations. A caller brackets a drag with MouseAdjustStart and
 * MouseAdjustStop, and the base versions of those hooks do nothing.
 */
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Base class for handles used to edit a displayed graphic.
	/// </summary>
	public abstract class SolmetorEditHandle : ISolmetorEditHandle
	{
		#region Abstract members

		public abstract void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context);

		public abstract bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context);

		public abstract Cursor GetMouseCursor(ISolmetorDisplayContext context);

		public abstract string CurrentAdjustmentString
		{
			get;
		}

		public abstract SolmetorEditFlags KeyboardEditMode
		{
			get;
		}

		#endregion

		#region Methods

		public virtual void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
		{
		}

		public virtual SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
		{
			// NaN signals that the handle has no single point location.
			return SolmetorImageLocation.NaN;
		}

		/// <summary>
		/// Subclasses override this to capture state before Adjust calls, and the matching stop
		/// hook releases it.
		/// </summary>
		public virtual void MouseAdjustStart()
		{
		}

		public virtual void MouseAdjustStop()
		{
		}

		protected void DrawResizeHandle(ISolmetorImageBuffer buffer, Point pt)
		{
		}

		protected void DrawRotateHandle(ISolmetorImageBuffer buffer, Point pt)
		{
		}

		protected void DrawBendHandle(ISolmetorImageBuffer buffer, Point pt)
		{
		}

		protected bool TestPointHandle(SolmetorImageLocation mouse, SolmetorImageLocation point, int handleScreenSize, ISolmetorDisplayContext context)
		{
			// The image-unit distance is scaled to screen pixels before the inclusive comparison.
			// For example, 3 image units at scale 2 is 6 pixels, which hits for a handle size of
			// 6.
			return GraphicMath.PointToPointDist((PointF)mouse, (PointF)point) * context.ImageScale <= handleScreenSize;
		}

		protected Cursor GetAngleCursor(double angle, ISolmetorDisplayContext context)
		{
			return Cursors.Default;
		}

		#endregion
	}
}
