/*
 * Wraps an annulus graphic so the display can hit-test, measure, draw and edit it, and every edit
 * writes straight into that one shared SolmetorGraphicAnnulus. Keyboard edits go through
 * Adjust(editMode, dx, dy), which steps the center or the radii and then clamps them. Mouse edits
 * go through the nested handles from GetEditHandles. The caller calls MouseAdjustStart on a
 * handle, which clones the annulus, then calls Adjust repeatedly, and finally calls
 * MouseAdjustStop. Each Adjust computes the new value from that snapshot and the total mouse
 * offset, so repeated calls do not accumulate. Adjust needs the snapshot, so MouseAdjustStart must
 * come first.
 */
using System;
using System.Drawing;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Implements <see cref="ISolmetorEditableDisplayGraphic"/> interface to support annulus editing via mouse and keyboard
	/// </summary>
	internal class SolmetorDisplayableAnnulus: SolmetorEditableDisplayGraphic
	{
		#region Constructors

		#region SolmetorDisplayableAnnulus()
		/// <summary>
		/// Constructor
		/// </summary>
		public SolmetorDisplayableAnnulus(SolmetorGraphicAnnulus graphic) : 
			base(graphic, SolmetorEditFlags.Move | SolmetorEditFlags.Resize)
		{
			// The base receives the same graphic for its color and cell location. Because only
			// Move and Resize are supported, the EditFlags setter masks away any other mode.
			mAnnulus = graphic;
		}
		#endregion

		#endregion

		#region Properties

		#region InSightGraphic
		public override SolmetorGraphic InSightGraphic
		{
			get { return mAnnulus; }
		}
		#endregion

		#region Annulus
		/// <summary>
		/// Retrieves the annulus being used as a graphic
		/// </summary>
		public SolmetorGraphicAnnulus Annulus
		{
			get { return mAnnulus; }
		}
		#endregion

		#endregion

		#region Methods
		public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
		{
			// The hit area is the ring band, inclusive at both edges. For example, with inner
			// radius 10 and outer radius 20, a point at distance 15 hits, while one at distance 5
			// lies in the hole and misses.
			double lDist = GraphicMath.PointToPointDist((PointF)p, (PointF)mAnnulus.Center);
			return (lDist <= mAnnulus.OuterRadius) && (lDist >= mAnnulus.InnerRadius);
		}

		/// <summary>
		/// Only the four extreme points (left, top, right, bottom) of the outer circle are checked.
		/// </summary>
		public override bool IsInBounds()
		{
			// RectangleF.Contains takes x as column and y as row, and excludes the right and
			// bottom edges. So a circle whose rightmost point lands exactly on the bounds' right
			// edge counts as out. With the default 640x480 bounds, a center at column 30 with
			// outer radius 40 fails, because the left point is at column -10.
			return EditBounds.Contains(mAnnulus.Center.Column - mAnnulus.OuterRadius, mAnnulus.Center.Row) &&
			       EditBounds.Contains(mAnnulus.Center.Column, mAnnulus.Center.Row - mAnnulus.OuterRadius) &&
			       EditBounds.Contains(mAnnulus.Center.Column + mAnnulus.OuterRadius, mAnnulus.Center.Row) &&
			       EditBounds.Contains(mAnnulus.Center.Column, mAnnulus.Center.Row + mAnnulus.OuterRadius);
		}

		public override double Area
		{
			// This is the ring area π(R² − r²). For R = 20 and r = 10 it gives π·300 ≈ 942.5.
			get { return Math.PI * (mAnnulus.OuterRadius * mAnnulus.OuterRadius - mAnnulus.InnerRadius * mAnnulus.InnerRadius); }
		}

		public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
		{
			// Modes other than Move and Resize fall through and change nothing.
			switch (editMode)
			{
				case SolmetorEditFlags.Move:
					mAnnulus.Center = new SolmetorImageLocation(mAnnulus.Center.Row + dy, mAnnulus.Center.Column + dx);
					break;

				// In Resize, dy steps the inner radius and dx the outer. With inner 10 and outer
				// 12, dx = -5 gives outer 7, which is raised back to 10 because dy is 0. Instead,
				// dy = +5 gives inner 15, which is pulled down to 12. Whichever radius the key
				// moved stops at the other one.
				case SolmetorEditFlags.Resize:
					mAnnulus.InnerRadius += dy;
					mAnnulus.OuterRadius += dx;

					if (mAnnulus.InnerRadius < 0)
					{
						mAnnulus.InnerRadius = 0;
					}

					if (mAnnulus.OuterRadius < mAnnulus.InnerRadius && dy == 0)
					{
						mAnnulus.OuterRadius = mAnnulus.InnerRadius;
					}

                    if (mAnnulus.InnerRadius > mAnnulus.OuterRadius)
                    {
                        mAnnulus.InnerRadius = mAnnulus.OuterRadius;
                    }
					break;

			}
		}

		public override string AdjustmentString
		{
			get
			{ 
				// The readout holds the formatted center followed by the inner and outer radii.
				return String.Format(Cognex.Telvaren.InSight.Strings.DisplayableTorusAdjustmentFormat, FormatPoint(mAnnulus.Center), mAnnulus.InnerRadius, mAnnulus.OuterRadius);
			}
		}

		/// <summary>
		/// Draws the <c>SolmetorDisplayableAnnulus</c> in the provided image buffer.  
		/// </summary>
		/// <param name="buffer">Image being drawn to.</param>
        /// <param name="context">Display context for rendering.</param>
        public override void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
		{
			Color lDrawColor = GetDrawColor(context);
			int lWidth = context.GetLineWidth(CellLocation);
			PointF lCenter = context.SensorToClient(mAnnulus.Center);

			// The radius is scaled from image units to client pixels and shrunk by half a pixel.
			// DrawEllipse takes a bounding box, so the box starts one radius up and left of the
			// center and is two radii wide. For example, inner 10 at scale 2 gives 19.5, a box 39
			// pixels across.
			float lInnerRadius = (float)(mAnnulus.InnerRadius * context.ImageScale) - 0.5f;
			buffer.DrawEllipse(lDrawColor, lCenter.X - lInnerRadius, lCenter.Y - lInnerRadius, lInnerRadius * 2, lInnerRadius * 2, lWidth);

			float lOuterRadius = (float)(mAnnulus.OuterRadius * context.ImageScale) - 0.5f;
			buffer.DrawEllipse(lDrawColor, lCenter.X - lOuterRadius, lCenter.Y - lOuterRadius, lOuterRadius * 2, lOuterRadius * 2, lWidth);

			if (mAnnulus.Label != null && mAnnulus.Label.Length > 0)
			{
				System.Drawing.SizeF lSize = buffer.MeasureString(mAnnulus.Label);
				// The label is centered horizontally over the center, and its bottom edge sits on
				// the top of the outer circle.
				buffer.DrawString(mAnnulus.Label, lDrawColor, (int)(lCenter.X - (lSize.Width / 2)), (int)(lCenter.Y - lOuterRadius - lSize.Height));
			}
		}

		public override void PaintOrigin(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
		{
            Point lCenter = GraphicMath.RoundPoint(context.SensorToClient(mAnnulus.Center));

			switch (editMode)
			{
					// move mode
				case SolmetorEditFlags.Move:
					// The move marker is labelled with the center's row and column in image units,
					// rounded.
					DrawMoveOrigin(buffer, lCenter, GraphicMath.Round(mAnnulus.Center.Row), GraphicMath.Round(mAnnulus.Center.Column));
					break;
					// resize mode
				case SolmetorEditFlags.Resize:
					// With theta 0, the outer radius is shown as the width label to the right and
					// the inner radius as the height label below, both truncated to int.
					DrawResizeOrigin(buffer, lCenter, 0, (int)mAnnulus.OuterRadius, (int)mAnnulus.InnerRadius);
					break;
			}
		}

		public override SolmetorEditHandle[] GetEditHandles()
		{
			// Handles are listed as outer radius, inner radius, then move. The move handle's hit
			// area is the whole band, so it comes after the two edge handles.
			System.Collections.ArrayList lHandles = new System.Collections.ArrayList();
			if (CanEdit(SolmetorEditFlags.Resize))
			{
				lHandles.Add(new ResizeEditHandle(this, false));
				lHandles.Add(new ResizeEditHandle(this, true));

			}
			if (CanEdit(SolmetorEditFlags.Move))
			{
				lHandles.Add(new MoveEditHandle(this));
			}
			return (SolmetorEditHandle[])lHandles.ToArray(typeof(SolmetorEditHandle));
		}
		#endregion

		#region Members
		private readonly SolmetorGraphicAnnulus mAnnulus;
		#endregion

		#region Private Implementation

		#region AnnulusEditHandle
		/// <summary>
		/// Keeps both the displayable, for its Contains test, and the graphic it edits. Both refer
		/// to the same annulus.
		/// </summary>
		private abstract class AnnulusEditHandle : SolmetorEditHandle
		{
            internal AnnulusEditHandle(SolmetorDisplayableAnnulus annulus)
			{
				mAnnulus = annulus;
				mAnnulusGraphic = annulus.Annulus;
			}

			public override void MouseAdjustStart()
			{
				base.MouseAdjustStart();
				// The snapshot is taken at drag start, and every Adjust during the drag reads it
				// as the fixed reference.
				mOriginal = (SolmetorGraphicAnnulus)mAnnulus.Annulus.Clone();
			}

			public override void MouseAdjustStop()
			{
				base.MouseAdjustStop();
				// The snapshot is dropped at drag end, so Adjust is only valid between the start
				// and stop calls.
				mOriginal = null;
			}

			protected readonly SolmetorDisplayableAnnulus mAnnulus;
			protected readonly SolmetorGraphicAnnulus mAnnulusGraphic;
			protected SolmetorGraphicAnnulus mOriginal;
		}
		#endregion

		#region MoveEditHandle
		private class MoveEditHandle : AnnulusEditHandle
		{
			internal MoveEditHandle(SolmetorDisplayableAnnulus annulus)
                : base(annulus)
            {
            }

			public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
			{
				return mAnnulus.Contains(mouse, context);
			}

			/// <summary>
			/// Readable adjustment string for current edit.
			/// </summary>
			public override string CurrentAdjustmentString
			{
				get { return String.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicCenterAdjustmentFormat, FormatPoint(mAnnulusGraphic.Center)); }
			}

			public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
			{
				return Cursors.SizeAll;
			}

			#region Adjust
			public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
			{
				// The new center is the original center plus the mouse's total offset. For
				// example, an original center (100, 50) with the mouse moving from (10, 10) to
				// (13, 7) gives (103, 47).
				mAnnulusGraphic.Center = new SolmetorImageLocation(mOriginal.Center.Row + mouse.Row - originalMouse.Row,
					mOriginal.Center.Column + mouse.Column - originalMouse.Column);
			}

			public override SolmetorEditFlags KeyboardEditMode
			{
				get { return SolmetorEditFlags.Move; }
			}
			#endregion
		}
		#endregion

		#region ResizeEditHandle
		private class ResizeEditHandle: AnnulusEditHandle
		{
            internal ResizeEditHandle(SolmetorDisplayableAnnulus annulus, bool resizeInnerRadius)
                : base(annulus)
            {
				mResizingInnerRadius = resizeInnerRadius;
			}

			/// <summary>
			/// Proximity to actual line allowed by when determining a match
			/// </summary>
			/// <value>Proximity in display image pixels.</value>
            private int HandleTolerance
			{
				get
				{
					// The tolerance is 2 pixels when the inner radius is below 20 image units,
					// otherwise 5. The inner radius decides this for both the inner and outer
					// handles.
					if (mAnnulusGraphic.InnerRadius < 20.0)
					{
						return 2;
					}
					return 5;
				}
			}

			public override bool MouseTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
			{
				// The mouse angle around the center is saved here for GetMouseCursor, so the
				// cursor reflects the most recent hit test.
				mLastMouseAngle = (int)GraphicMath.PointToPointAngle((PointF)mAnnulusGraphic.Center, (PointF)mouse);
                // The pixel tolerance is divided by the image scale to convert it to image units.
                // For example, tolerance 5 at scale 2 allows 2.5, so with radius 30 a mouse at
                // distance 31 hits and one at 33 misses.
                return Math.Abs(GraphicMath.PointToPointDist((PointF)mAnnulusGraphic.Center, (PointF)mouse) - (mResizingInnerRadius ? mAnnulusGraphic.InnerRadius : mAnnulusGraphic.OuterRadius))
					<= HandleTolerance / context.ImageScale;
			}
			/// <summary>
			/// Readable adjustment string for current edit.
			/// </summary>
			public override string CurrentAdjustmentString
			{
				get
				{
					if (mResizingInnerRadius)
					{
						return String.Format(Cognex.Telvaren.InSight.Strings.DisplayableTorusInnerRadiusAdjustmentFormat, mAnnulusGraphic.InnerRadius);
					}
					else
					{
						return String.Format(Cognex.Telvaren.InSight.Strings.DisplayableTorusOuterRadiusAdjustmentFormat, mAnnulusGraphic.OuterRadius);
					}
				}
			}

			public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
			{
				return GetAngleCursor(mLastMouseAngle, context);
			}

			#region Adjust
			public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
			{
				if (mResizingInnerRadius)
				{
					// The dragged radius becomes the mouse's distance from the original center.
					// The inner radius is capped at the original outer radius, and the outer
					// radius is floored at the original inner radius. For example, with inner 10
					// and outer 20, dragging the inner edge out to distance 25 gives inner 20.
					mAnnulusGraphic.InnerRadius = Math.Min(mOriginal.OuterRadius, GraphicMath.PointToPointDist((PointF)mOriginal.Center, (PointF)mouse));
				}
				else
				{
					mAnnulusGraphic.OuterRadius = Math.Max(mOriginal.InnerRadius, GraphicMath.PointToPointDist((PointF)mOriginal.Center, (PointF)mouse));
				}
			}

			public override SolmetorEditFlags KeyboardEditMode
			{
				get { return SolmetorEditFlags.Resize; }
			}
			#endregion

			#region MEMBERS
			private readonly bool mResizingInnerRadius;
			private int mLastMouseAngle;
			#endregion
		}
		#endregion
		#endregion
	}
}
