/*
 * Shows an offset graphic's offset point as a crosshair in a circle and lets the user drag or
 * nudge it. Painting and hit testing start from the offset point mapped to client coordinates, so
 * the marker keeps a fixed size in screen pixels, and Contains converts that size back to image
 * units. Moving is the only edit: keyboard steps go through Adjust, and mouse drags go through
 * MoveEditHandle, which needs MouseAdjustStart before Adjust and MouseAdjustStop after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

using RES = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class SolmetorDisplayableOffset : SolmetorEditableDisplayGraphic
    {
        private readonly SolmetorGraphicOffset mOffset;

        /// <summary>
        /// Outer reach of each crosshair arm and radius of the circle, in client pixels.
        /// </summary>
        private const int IS_POINT_GRAPH_SIZE = 10;
        /// <summary>
        /// Gap left clear between the centre and the inner end of each arm.
        /// </summary>
        private const int IS_POINT_GRAPH_DIST = 2;

        public SolmetorDisplayableOffset(SolmetorGraphicOffset offset)
            : base(offset, SolmetorEditFlags.Move)
        {
            mOffset = offset;
        }

        /// <summary>
        /// Vector from the origin to the offset point, with the column difference as X and the row
        /// difference as Y, passed with (0,0) and mOffset.Angle to GraphicMath.RotatePoint and
        /// rounded; the adjustment text and the origin marker show this value rather than the raw
        /// image position.
        /// </summary>
        private Point Offset
        {
            get
            {
                return GraphicMath.RoundPoint(GraphicMath.RotatePoint(new PointF(0, 0), new PointF(mOffset.Offset.Column - mOffset.Origin.Column, mOffset.Offset.Row - mOffset.Origin.Row), mOffset.Angle));
            }
        }

        #region SolmetorDisplayableGraphic Overrides.
        public override SolmetorGraphic InSightGraphic
        {
            get
            {
                return mOffset;
            }
        }

        public SolmetorGraphicOffset OffsetGraphic
        {
            get
            {
                return mOffset;
            }
        }

        public override string AdjustmentString
        {
            get
            {
                // SolmetorImageLocation takes row first, so Y goes in as the row and X as the column.
                return string.Format(RES.DisplayableOffsetAdjustmentFormat, FormatPoint(new SolmetorImageLocation(Offset.Y, Offset.X)));
            }
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            Color drawColor = GetDrawColor(context);
            int lineWid = GetLineWidth(context);

            // Rounding gives the arms and the circle one shared integer centre.
            Point offset = GraphicMath.RoundPoint(context.SensorToClient(mOffset.Offset));

            // Each arm runs from IS_POINT_GRAPH_DIST to IS_POINT_GRAPH_SIZE pixels out from the
            // centre: up, down, left and right.
            buffer.DrawLine(drawColor, offset.X, offset.Y - IS_POINT_GRAPH_SIZE, offset.X, offset.Y - IS_POINT_GRAPH_DIST, lineWid);
            buffer.DrawLine(drawColor, offset.X, offset.Y - IS_POINT_GRAPH_SIZE, offset.X, offset.Y - IS_POINT_GRAPH_DIST, lineWid);
            buffer.DrawLine(drawColor, offset.X, offset.Y + IS_POINT_GRAPH_DIST, offset.X, offset.Y + IS_POINT_GRAPH_SIZE, lineWid);
            buffer.DrawLine(drawColor, offset.X - IS_POINT_GRAPH_SIZE, offset.Y, offset.X - IS_POINT_GRAPH_DIST, offset.Y, lineWid);
            buffer.DrawLine(drawColor, offset.X + IS_POINT_GRAPH_DIST, offset.Y, offset.X + IS_POINT_GRAPH_SIZE, offset.Y, lineWid);

            int graphicRadiusOffset = GraphicMath.Round(10);
            // The box is 2 * IS_POINT_GRAPH_SIZE square around the centre, so the circle passes
            // through the arm tips.
            buffer.DrawEllipse(drawColor, offset.X - IS_POINT_GRAPH_SIZE, offset.Y - IS_POINT_GRAPH_SIZE, 2 * IS_POINT_GRAPH_SIZE, 2 * IS_POINT_GRAPH_SIZE, lineWid);
            
            if (null != mOffset.Label)
            {
                // The label sits up and to the left: its right edge at the centre X and its bottom
                // IS_POINT_GRAPH_SIZE above the centre, level with the top of the circle.
                SizeF strSize = buffer.MeasureString(mOffset.Label);
                buffer.DrawString(mOffset.Label, drawColor, (int)(offset.X - strSize.Width), (int)(offset.Y - strSize.Height - IS_POINT_GRAPH_SIZE));
            }
        }

        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            // Only move mode draws an origin marker; the constructor passes only Move to the base
            // class.
            if (editMode == SolmetorEditFlags.Move)
                DrawMoveOrigin(buffer, GraphicMath.RoundPoint(context.SensorToClient(mOffset.Offset)), Offset.Y, Offset.X);
        }

        public override SolmetorEditHandle[] GetEditHandles()
        {
            // One move handle when moving is allowed, otherwise an empty array rather than null.
            if (CanEdit(SolmetorEditFlags.Move))
                return new SolmetorEditHandle[1] { new MoveEditHandle(this) };
            return new SolmetorEditHandle[0];
        }

        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            // dx shifts the column and dy the row.
            if (editMode == SolmetorEditFlags.Move)
                mOffset.Offset = new SolmetorImageLocation(mOffset.Offset.Row + dy, mOffset.Offset.Column + dx);
        }

        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // The client-pixel radius is divided by ImageScale to get image units, so at a scale
            // of 2 a point counts as inside within 5 units.
            return GraphicMath.PointToPointDist((PointF)p, (PointF)mOffset.Offset) <= IS_POINT_GRAPH_SIZE / context.ImageScale;
        }

        public override double Area
        {
            get
            {
                // A point has no real area, so a fixed 1.0 is reported.
                return 1.0;
            }
        }

        public override RectangleF BoundingBox
        {
            get
            {
                // A 1 by 1 box at the point, with Column as X and Row as Y.
                return new RectangleF(mOffset.Offset.Column, mOffset.Offset.Row, 1, 1);
            }
        }

        public override bool IsInBounds()
        {
            // Only the offset point is tested, not the painted marker around it.
            return EditBounds.Contains((PointF)mOffset.Offset);
        }
        #endregion

        #region Standard Edit Handles
        internal class MoveEditHandle : SolmetorEditHandle
        {
            private readonly SolmetorDisplayableOffset mOffsetGraphic;
            /// <summary>
            /// Location at the start of a drag, and SolmetorImageLocation.NaN outside a drag.
            /// </summary>
            private SolmetorImageLocation mOriginalLocation = SolmetorImageLocation.NaN;

            internal MoveEditHandle(SolmetorDisplayableOffset offset)
            {
                mOffsetGraphic = offset;
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Hit area uses the same IS_POINT_GRAPH_SIZE radius that Contains uses.
                return HitTestPoint(mouse, mOffsetGraphic.mOffset.Offset, IS_POINT_GRAPH_SIZE, context);
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    return mOffsetGraphic.AdjustmentString;
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                // Saved here so Adjust can measure the whole drag from this position.
                mOriginalLocation = mOffsetGraphic.mOffset.Offset;
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOriginalLocation = SolmetorImageLocation.NaN;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // Adds the total mouse movement since the drag began to the saved location instead
                // of adding small steps, so repeated calls in one drag do not pile up. Example:
                // saved (10,20) and a mouse move from (0,0) to (3,-2) give (13,18).
                mOffsetGraphic.mOffset.Offset = new SolmetorImageLocation(mOriginalLocation.Row + mouse.Row - originalMouse.Row, mOriginalLocation.Column + mouse.Column - originalMouse.Column);
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get
                {
                    return SolmetorEditFlags.Move;
                }
            }
        } // MoveEditHandle
        #endregion
    }
}
