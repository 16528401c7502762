/*
 * Provides an edit handle for one end, start or end, of a vertex range on a polyline. Dragging it
 * snaps that end to the vertex nearest the mouse and applies the result through the polyline's
 * range update. mOriginalRange holds the range as it now stands and is replaced after each applied
 * drag step. mNewRange holds the range from the latest drag step and is cleared when a drag starts
 * or stops. A context menu Delete command clears the range, and the handle then stops hit testing,
 * painting and adjusting.
 */
namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
    using System.Drawing;
    using System.Windows.Forms;

    using Cognex.InSight;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.Explorer.Diagnostics;

    /// <summary> 
    /// Implements a handle that can update the start and end of an <see cref="IEditablePolylineRange{TRangeValue}"/>. 
    /// </summary>
    public class VertexRangeHandle<TRangeValue> : PolylineHandle<IPolylineShape>, ISolmetorEditableGraphicMenuItemProvider
    {
        /// <summary>
        /// This flag decides whether hit testing, painting and updates use the range's StartIndex
        /// or its EndIndex.
        /// </summary>
        private readonly bool mIsRangeStartHandle;
        /// <summary>
        /// This is the same object passed to the base class, kept in its range-aware type so that
        /// range updates and clears can be called on it.
        /// </summary>
        private readonly IEditablePolylineRange<TRangeValue> mPolyline;
        /// <summary>
        /// This value is passed unchanged with every UpdateRange and ClearRange call on the
        /// polyline.
        /// </summary>
        private readonly TRangeValue mRangeValue;
        /// <summary>
        /// After a delete this is null, which turns off hit testing, adjusting and further
        /// deletion.
        /// </summary>
        private PolylineRange mOriginalRange;
        private PolylineRange mNewRange;

        public VertexRangeHandle(IEditablePolylineRange<TRangeValue> polyline, PolylineRange range, bool isRangeStartHandle, TRangeValue rangeValue)
            : base(polyline)
        {
            mPolyline = polyline;
            mIsRangeStartHandle = isRangeStartHandle;
            mOriginalRange = range;
            mRangeValue = rangeValue;
            mNewRange = null;
        }

        /// <summary>
        /// The hit area is twice the base tolerance, which makes the handle easier to grab.
        /// </summary>
        protected override int HandleTolerance
        {
            get { return base.HandleTolerance * 2; }
        }

        public override void MouseAdjustStart()
        {
            base.MouseAdjustStart();

            // Indicate that no new range is defined
            mNewRange = null;
        }

        public override void MouseAdjustStop()
        {
            base.MouseAdjustStop();

            // Indicate that no new range is defined
            mNewRange = null;
        }

        /// <summary>
        /// The original mouse position is not used. Each step starts from the range applied by the
        /// previous step, because mOriginalRange is replaced after each update.
        /// </summary>
        public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
        {
            // This is null only when the polyline has no points, and then nothing changes.
            int? selectedVertex = FindNearestVertex(mouse);
            mNewRange = UpdateRange(selectedVertex);
            if (mNewRange != null && mOriginalRange != null)
            {
                mPolyline.UpdateRange(mOriginalRange, mNewRange, mRangeValue);
                // The step is kept as the new current range, so the next UpdateRange call replaces
                // this range rather than the one from before the drag.
                mOriginalRange = mNewRange;
            }
        }

        public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
        {
            ISolmetorHitTestResult hitTest = null;
            if (mOriginalRange != null)
            {
                // Select starting point as start or end of range
                int point = mIsRangeStartHandle ? mOriginalRange.StartIndex : mOriginalRange.EndIndex;

                // The test uses the applied range. After an applied Adjust step it equals
                // mNewRange.
                SolmetorImageLocation startPoint = Polyline.GetPoint(point);
                hitTest = HitTestPoint(mouse, startPoint, HandleTolerance, context);
            }
            return hitTest;
        }

        /// <summary>
        /// There is no delete mode, so the cursor is always the move cursor.
        /// </summary>
        public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
        {
            return MovePointCursor;
        }

        public override string CurrentAdjustmentString
        {
            get
            {
                string description = null;
                // During a drag, the range from the drag is reported. Otherwise the applied range
                // is reported. It is null once the range is deleted.
                PolylineRange rangeOrOriginal = mNewRange ?? mOriginalRange;
                if (rangeOrOriginal != null)
                {
                    description = string.Format(InSightDisplay.BeadInspectCaliperRange, rangeOrOriginal.StartIndex, rangeOrOriginal.EndIndex);
                }
                return description;
            }
        }

        /// <summary>
        /// This handle does not support keyboard editing.
        /// </summary>
        public override SolmetorEditFlags KeyboardEditMode
        {
            get { return SolmetorEditFlags.None; }
        }

        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            PolylineRange rangeOrOriginal = mNewRange ?? mOriginalRange;
            if (rangeOrOriginal != null)
            {
                // Select starting point as start or end of range
                int point = mIsRangeStartHandle ? rangeOrOriginal.StartIndex : rangeOrOriginal.EndIndex;
                this.PaintAt(buffer, context, point);
            }
        }

        /// <summary>
        /// The menu always holds one Delete command, and CanDeleteRange decides whether it is
        /// enabled.
        /// </summary>
        public ISolmetorEditableGraphicMenuItemCollection GetCommands(SolmetorInSightDisplayInteractiveGraphics interactiveGraphics)
        {
            string displayName = InSightDisplay.Delete;
            var deleteCommand = new SolmetorEditableGraphicMenuCommand(mPolyline.Graphic, displayName, this.DeleteRange, this.CanDeleteRange);
            return new SolmetorEditableGraphicMenuItemCollection(deleteCommand);
        }

        private void PaintAt(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, int vertexIndex)
        {
            SolmetorImageLocation point = Polyline.GetPoint(vertexIndex);
            // Points equal to NaN are skipped, so no handle is drawn at an undefined vertex.
            if (point != SolmetorImageLocation.NaN)
            {
                Point screenPoint = GraphicMath.RoundPoint(context.SensorToClient(point));
                if (HighlightInfo != null)
                {
                    DrawSelectedRoundResizeHandle(buffer, screenPoint);
                }
                else
                {
                    DrawRoundResizeHandle(buffer, screenPoint);
                }
            }
        }

        private PolylineRange UpdateRange(int? selectedVertex)
        {
            PolylineRange newRange = null;
            if (selectedVertex != null && mOriginalRange != null)
            {
                if (mIsRangeStartHandle)
                {
                    // Start handles move only the start index and end handles only the end index.
                    // The exact resulting range is left to PolylineRange.
                    newRange = PolylineRange.UpdateStart(mOriginalRange, selectedVertex.Value);
                }
                else
                {
                    newRange = PolylineRange.UpdateEnd(mOriginalRange, selectedVertex.Value);
                }
            }
            return newRange;
        }

        private int? FindNearestVertex(SolmetorImageLocation mouse)
        {
            using (SolmetorTrace.Ise.InteractiveGraphics.HitTest.TraceFunction("VertexRangeHandle.FindNearestVertex"))
            {
                // This is a linear scan over every vertex. The strict less-than keeps the lower
                // index on ties, so distances 3, 1, 1 give index 1.
                float minDistance = float.MaxValue;
                int? point = default(int?);
                for (int index = 0; index < Polyline.PointCount; index++)
                {
                    float distance = GraphicMath.PointToPointDist(mouse, Polyline.GetPoint(index));
                    if (distance < minDistance)
                    {
                        point = index;
                        minDistance = distance;
                    }
                }
                return point;
            }
        }

        private void DeleteRange(object param)
        {
            if (mOriginalRange != null)
            {
                // Once cleared, the handle has no range left, and the menu command is disabled.
                mPolyline.ClearRange(mOriginalRange, mRangeValue);
                mOriginalRange = null;
            }
        }

        private bool CanDeleteRange(object param)
        {
            // Deletion needs both a current range and the polyline's agreement that the range can
            // be cleared.
            return mOriginalRange != null && mPolyline.CanClearRange(mOriginalRange);
        }
    }
}
