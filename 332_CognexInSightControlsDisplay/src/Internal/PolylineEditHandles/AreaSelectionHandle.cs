/*
 * Draws a rubber-band rectangle while the user drags on open space and, when the drag ends, hands
 * both corners to a caller-supplied selection callback. MouseAdjustStart clears the corners,
 * MouseDown sets the first and Adjust updates the second. MouseAdjustStop fires the callback only
 * if both corners exist. Paint runs the optional PrePaint hook, the base paint, the box in client
 * coordinates and then the optional PostPaint hook, and it repaints during the drag. The readout
 * shows the same box in sensor coordinates.
 */
namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
	using System;
	using System.Drawing;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display.Extensions;
    using Cognex.InSight.Controls.Display.Internal.Extensions;
	using Cognex.InSight.Graphic;
	using Cognex.InSight.Internal;

	public class AreaSelectionHandle : SolmetorEditHandle
	{
		private readonly SelectionHandler mSelectionHandler;
		/// <summary>
		/// Image-space corners; GetSelectionArea builds a box only when both are set.
		/// </summary>
		private SolmetorImageLocation? mStartCorner;
		private SolmetorImageLocation? mEndCorner;

		public AreaSelectionHandle( SelectionHandler selectionHandler )
		{
			mSelectionHandler = selectionHandler;
		}

		public delegate void SelectionHandler( SolmetorImageLocation pt1, SolmetorImageLocation corner2 );

		public delegate void PaintEventHandler( ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorImageLocation? corner1, SolmetorImageLocation? corner2 );

		public PaintEventHandler PrePaint { get; set; }

		public PaintEventHandler PostPaint { get; set; }

		public bool IsAdjusting { get; private set; }

		public override bool PaintInDrag { get { return true; } }

		public override void MouseAdjustStart()
		{
		    base.MouseAdjustStart();

			mStartCorner = null;
			mEndCorner = null;
			IsAdjusting = true;
		}

		public override void MouseDown( SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			base.MouseDown( mouse, context );

			mStartCorner = mouse;
		}

		public override void Adjust( SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context )
		{
			mEndCorner = mouse;
		}

		public override void MouseAdjustStop()
		{
            base.MouseAdjustStop();

            // A click with no drag leaves mEndCorner null, so the callback is not invoked.
            if (mSelectionHandler != null && mStartCorner != null && mEndCorner != null)
			{
				try
				{
                    // Exceptions from the callback are logged and swallowed, so IsAdjusting is
                    // still reset below.
                    mSelectionHandler( mStartCorner.Value, mEndCorner.Value );
                }
                catch (Exception ex)
                {
					Cognex.Common.ExceptionHelper.LogAndDebug( ex );
                }
			}

			IsAdjusting = false;
		}

		public override void Paint( ISolmetorImageBuffer buffer, ISolmetorDisplayContext context )
		{
			if (PrePaint != null)
			{
				PrePaint( buffer, context, mStartCorner, mEndCorner );
			}

			base.Paint( buffer, context );

		    // The corners are not cleared in MouseAdjustStop, so after a drag the last box is
		    // still drawn until the next MouseAdjustStart clears them.
		    var rect = GetSelectionArea( context );
            buffer.DrawSelectionArea( rect );

		    if (PostPaint != null)
			{
				PostPaint( buffer, context, mStartCorner, mEndCorner );
			}
		}

		public override ISolmetorHitTestResult HitTest( SolmetorImageLocation mouse, ISolmetorDisplayContext context)
		{
			return HitTestResult.OpenSpace.Create( this, mouse );
		}

		public override string CurrentAdjustmentString
		{
			get
			{
				string adjString = null;
				// A null context yields the box in sensor coordinates, so the readout shows image
				// values rather than screen pixels.
				var rect = GetSelectionArea( null );
				if (!rect.IsEmpty)
				{
					adjString = string.Format( Resources.InSightDisplay.Displayable4SideAdjustmentFormat, 
						rect.X, rect.Y, rect.Width, rect.Height );
				}
				return adjString;
			}
		}

		public override SolmetorEditFlags KeyboardEditMode
		{
			get
			{
				return 0;
			}
		}

		public override System.Windows.Forms.Cursor GetMouseCursor( ISolmetorDisplayContext context )
		{
			return System.Windows.Forms.Cursors.Default;
		}

		private Rectangle GetSelectionArea( ISolmetorDisplayContext context )
		{
            var result = Rectangle.Empty;

            if (mStartCorner.HasValue && mEndCorner.HasValue)
			{
                // The bounding box of the two corners covers both whichever way the user dragged.
                var imageRect = GraphicMath.GetBoundingBox( mStartCorner.Value, mEndCorner.Value );

                if (context == null)
                {
                    // Sensor-space coords
                    result = imageRect.ToRectangle();
                }
                else
                {
					// Client-space coords
					var clientRect = context.SensorToClient( imageRect );
					result = clientRect.ToRectangle();
                }
            }

	        return result;
		}
	}
}
