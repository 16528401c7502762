using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
    /// <summary> 
    /// Implements a vertex handle suitable for a polyline or polygon. 
    /// </summary>
    public class VertexHandle : PolylineHandle<IEditablePolylineShape>, ISolmetorEditableGraphicMenuItemProvider
    {
        /// <summary> 
        /// Define a vertex handle for a polyline.  
        /// </summary>
        /// <param name="polyline">Polyline shape this handle will adjust.</param>
        /// <param name="vertexIndex">Vertex index this handle will adjust.</param>
        public VertexHandle(IEditablePolylineShape polyline, int vertexIndex)
            : base(polyline)
        {
            // The index is fixed for the handle's life; deleting or inserting vertices elsewhere
            // shifts which point it refers to, so callers are expected to rebuild handles after
            // such edits.
            mVertexIndex = vertexIndex;

            DeleteSupported = true;
            MoveSupported = true;
            // An open polyline draws its end vertices as direction arrows; a closed one has no
            // ends, so plain round handles are used throughout.
            UseEndPointArrows = !polyline.IsClosed;
            // Deleting points before or after a vertex only makes sense when the shape has a start
            // and an end, so closed polygons never offer it.
            DeleteBeforeAndAfterSupported = !polyline.IsClosed;
        }

        /// <summary> 
        /// Gets or sets a value that determines whether this handle is always drawn as a selected point.
        /// </summary>
        public bool AlwaysDrawSelected { get; set; }

        /// <summary> 
        /// Gets or sets a value that determines whether this handle supports shift click to delete.  
        /// </summary>
        public bool DeleteSupported { get; set; }
        /// <summary> 
        /// Gets or sets a value that determines whether this handle supports normal click to delete.  When true, this
        /// handle will delete this point when clicked, regardless of which modifier keys are pressed down.
        /// </summary>
        public bool DeleteOnClick { get; set; }

        /// <summary>
        /// Gets or sets a value that determines whether this handle supports deletion of points before and after it.
        /// </summary>
        public bool DeleteBeforeAndAfterSupported { get; set; }

        /// <summary>
        /// Gets or sets a value that determines whether this handle is drawn as an arrow.
        /// </summary>
        public bool UseEndPointArrows { get; set; }

        /// <summary> 
        /// Gets or sets a value indicating whether the vertex can be moved.  If false, handle can only be used for deletion.
        /// </summary>
        public bool MoveSupported { get; set; }


        /// <summary>
        /// Identifies the "open here" menu command so callers can find it among the commands
        /// without matching the localized display name.
        /// </summary>
        public static object OpenPolygonCommandTag
        {
            get
            {
                return "OpenPolygonCommand";
            }
        }

        #region PolylineHandle

        /// <summary>
        /// Save a copy of the original graphic to be used as a reference during mouse drag events.
        /// </summary>
        public override void MouseAdjustStart()
        {
            base.MouseAdjustStart();

            // The start point is rounded to whole pixels so that Adjust can add a rounded mouse
            // delta and keep the vertex on integer coordinates.
            mOriginal = GraphicMath.RoundPoint(Location.Column, (double)Location.Row);

            // Publishes the vertex position at drag start so the adjustment readout is shown
            // before the first move.
            Polyline.UpdateAdjustmentString(CurrentAdjustmentString);
        }

        /// <summary>
        /// Finish a drag operation, and possibly delete this vertex.
        /// </summary>
        public override void MouseAdjustStop()
        {
            base.MouseAdjustStop();

            // A shift-click (or DeleteOnClick) drag ends by removing the vertex instead of moving
            // it; Adjust leaves the point where it was in that mode.
            if (DeleteModeActive)
            {
                Polyline.DeletePoint(mVertexIndex);
            }

            // Clears the adjustment readout once the drag is finished.
            Polyline.UpdateAdjustmentString(null);
        }

        #endregion

        #region SolmetorEditHandle

        protected override int HandleTolerance
        {
            // Vertex handles are small points, so the pick distance is doubled to make them easier
            // to grab than other handles.
            get { return base.HandleTolerance * 2; }
        }

        /// <summary> 
        /// Test whether the mouse cursor would select this handle
        /// </summary>
        /// <param name="mouse">Location of mouse cursor in sensor coordinates</param>
        /// <returns>Null if mouse cursor is too far away, or an SolmetorRedLineHitTestResult.</returns>
        public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
        {
            // A handle that can neither move nor delete returns null, so the mouse passes through
            // to whatever lies underneath.
            ISolmetorHitTestResult hitTest = null;

            // Only save hit test if point can be deleted, or moved
            if (DeleteSupported || MoveSupported)
            {
                hitTest = HitTestPoint(mouse, Location, HandleTolerance, context);
            }

            return hitTest;
        }

        public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
        {
            return Location;
        }

        /// <summary>
        /// Paint this handle into a SolmetorImageBuffer using the specified display context.
        /// </summary>
        /// <param name="buffer">Image buffer to use for painting.</param>
        /// <param name="context">Display context to use for coordinate transformations.</param>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            // The index can go out of range after points are deleted from the polyline; such a
            // stale handle draws nothing.
            if (IsValidHandle == false)
            {
                return;
            }

            // Highlight only counts as selected when the handle can actually do something;
            // AlwaysDrawSelected forces the selected look regardless.
            bool selected = ((this.HighlightInfo != null) && (DeleteSupported || MoveSupported)) || AlwaysDrawSelected;
            // The first vertex points along the first segment, from point 0 toward point 1.
            if (UseEndPointArrows && mVertexIndex == 0)
            {
                // With a single point there is no segment to take an angle from, so nothing is
                // drawn for the arrow.
                if (Polyline.PointCount > 1)
                {
                    SolmetorImageLocation point = Polyline.GetPoint(0);
                    SolmetorImageLocation pointNext = Polyline.GetPoint(1);

                    double arrowAngle = GraphicMath.PointToPointAngle(point, pointNext);
                    DrawTriangleHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(point)), arrowAngle, selected);
                }
            }
            else if (UseEndPointArrows && !Polyline.IsClosed && mVertexIndex == Polyline.PointCount - 1)
            {
                // Even though we're drawing the arrow at the end, pointPrevious is a the end - 1 just like the above case
                if (Polyline.PointCount > 1)
                {
                    SolmetorImageLocation pointPrevious = Polyline.GetPoint(Polyline.PointCount - 2);
                    SolmetorImageLocation point = Polyline.GetPoint(Polyline.PointCount - 1);

                    double arrowAngle = GraphicMath.PointToPointAngle(pointPrevious, point);
                    DrawTriangleHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient(point)), arrowAngle, selected);
                }
            }
            else
            {
                // Draw this handle
                Point point = GraphicMath.RoundPoint(context.SensorToClient(Location));
                if (selected)
                {
                    DrawSelectedRoundResizeHandle(buffer, point);
                }
                else
                {
                    DrawRoundResizeHandle(buffer, point);
                }
            }
        }

        /// <summary> 
        /// Mouse cursor moved from the originalMouse location to umouse location.  Adjust this
        /// graphic's component, as appropriate, and repaint. 
        /// </summary>
        /// <param name="originalMouse">Previous position of mouse cursor in sensor coords</param>
        /// <param name="mouse">Current position of mouse cursor in sensor coords</param>
        public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
        {
            // Allow point to be moved around in circle, or
            // shift selected, or delete on click
            if (MoveSupported && (DeleteModeActive == false))
            {
                // The delta is measured against the mouse position at drag start, not the previous
                // event, so rounding never accumulates; for example a drag of (2.4, -1.6) moves
                // the vertex by (2, -2) from mOriginal.
                Point delta = GraphicMath.RoundPoint(mouse.Column - originalMouse.Column, mouse.Row - originalMouse.Row);
                SolmetorImageLocation imageLocation = Location;
                imageLocation.Row = mOriginal.Y + delta.Y;
                imageLocation.Column = mOriginal.X + delta.X;
                Location = imageLocation;
            }
        }

        /// <summary> 
        /// Returns string representation of the current state of this graphic.  Subclasses should override to
        /// provide additional information.  It is used when reporting adjustments.
        /// </summary>
        /// <returns>String representation of the current state of this graphic</returns>
        public override string CurrentAdjustmentString
        {
            get 
            {
                string position = SolmetorEditableDisplayGraphic.FormatPoint(Location);
                // The adjustment text reports the vertex index together with its formatted
                // location.
                return string.Format(InSightDisplay.DisplayablePolygonAdjustmentFormat, mVertexIndex, position);
            }
        }

        public override SolmetorEditFlags KeyboardEditMode
        {
            // Arrow-key nudging is offered only when the vertex may be moved.
            get { return MoveSupported ? SolmetorEditFlags.ValidArrowKeys : SolmetorEditFlags.None; }
        }
        
        public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
        {
            if (DeleteModeActive)
            {
                return SolmetorEditHandle.RemovePointCursor;
            }
            else if (MoveSupported)
            {
                return MovePointCursor;
            }

            return Cursors.Default;
        }

        #endregion

        #region ISolmetorEditableGraphicMenuItemProvider

        public ISolmetorEditableGraphicMenuItemCollection GetCommands(SolmetorInSightDisplayInteractiveGraphics ig)
        {
            List<ISolmetorEditableGraphicMenuItem> menuCommands = new List<ISolmetorEditableGraphicMenuItem>();
            // While shift is held the menu is left empty, because a click in that mode deletes the
            // point.
            if (DeleteModeActive == false)
            {
                string displayName = InSightDisplay.PolylineDeletePoint;
                SolmetorEditableGraphicMenuCommand command = new SolmetorEditableGraphicMenuCommand(Polyline.Graphic, displayName, DeletePoint, CanDeletePoint);
                menuCommands.Add(command);

                if (DeleteBeforeAndAfterSupported)
                {
                    // Before and after commands are added only when they currently apply, whereas
                    // the single delete command is always listed and enabled through
                    // CanDeletePoint.
                    if (CanDeleteBefore() == true)
                    {
                        displayName = InSightDisplay.PolylineDeletePointsBefore;
                        command = new SolmetorEditableGraphicMenuCommand(Polyline.Graphic, displayName, DeleteBefore, CanDeleteBefore);
                        menuCommands.Add(command);
                    }

                    if (CanDeleteAfter() == true)
                    {
                        displayName = InSightDisplay.PolylineDeletePointsAfter;
                        command = new SolmetorEditableGraphicMenuCommand(Polyline.Graphic, displayName, DeleteAfter, CanDeleteAfter);
                        menuCommands.Add(command);
                    }
                }

                // Open polygon command (special)
                if (Polyline.CanOpenPolygon(mVertexIndex) == true)
                {
                    displayName = InSightDisplay.PolylineOpenHere;
                    command = new SolmetorEditableGraphicMenuCommand(Polyline.Graphic, displayName, OpenPolygon, CanOpenPolygon);
                    command.UniqueIdentifier = VertexHandle.OpenPolygonCommandTag;
                    menuCommands.Add(command);
                }
            }

            SolmetorEditableGraphicMenuItemCollection result = new SolmetorEditableGraphicMenuItemCollection(menuCommands);
            return result;
        }

        private bool CanDeletePoint(object tag = null)
        {
            return Polyline.CanDeletePoint(mVertexIndex);
        }

        private void DeletePoint(object tag = null)
        {
            Polyline.DeletePoint(mVertexIndex);
        }

        private bool CanDeleteBefore(object tag = null)
        {
            return Polyline.CanDeletePointsBefore(mVertexIndex);
        }

        private void DeleteBefore(object tag = null)
        {
            Polyline.DeletePointsBefore(mVertexIndex);
        }

        private bool CanDeleteAfter(object tag = null)
        {
            return Polyline.CanDeletePointsAfter(mVertexIndex);
        }

        private void DeleteAfter(object tag = null)
        {
            Polyline.DeletePointsAfter(mVertexIndex);
        }

        private bool CanOpenPolygon(object tag = null)
        {
            return Polyline.CanOpenPolygon(mVertexIndex);
        }

        private void OpenPolygon(object tag = null)
        {
            Polyline.OpenPolygon(mVertexIndex);
        }

        #endregion

        #region Drawing Handles

        internal static void DrawCircleHandle(ISolmetorImageBuffer buffer, PointF point, Color color)
        {
            // CircleHandleRadius is used as a diameter here; with 5 the drawn radius is 2.5
            // pixels.
            float radius = CircleHandleRadius / 2f;
            buffer.DrawArc(color, point.X, point.Y, radius, 0, 360, 1);
        }

        internal static void DrawFilledCircleHandle(ISolmetorImageBuffer buffer, PointF point, Color fillColor, Color edgeColor)
        {
            float radius = CircleHandleRadius / 2f;
            // The fill box is shrunk by half a pixel so the fill stays inside the outline drawn by
            // DrawArc.
            buffer.FillEllipse(fillColor, point.X - radius, point.Y - radius, CircleHandleRadius - 0.5F, CircleHandleRadius - 0.5F);
            buffer.DrawArc(edgeColor, point.X, point.Y, radius, 0, 360, 1);
        }

        #endregion

        #region Implementation
        
        // Original reference of this handle - if a "move" happens, it is relative 
        // to this original point
        protected Point mOriginal;

        // Index of vertex being changed by this handle
        protected readonly int mVertexIndex;
        
        // Radius of circle displayed for this handle
        protected const int CircleHandleRadius = 5;

        bool IsValidHandle
        {
            get
            {
                return (mVertexIndex >= 0)
                    && (mVertexIndex < Polyline.PointCount);
            }
        }

        private bool DeleteModeActive
        {
            get
            {
                // DeleteOnClick makes every click a delete, whatever modifier keys are held.
                bool shiftDown = DeleteOnClick || ((Control.ModifierKeys & Keys.Shift) != 0);
                // Delete mode also needs the polyline to allow removing this vertex, so a shape at
                // its minimum point count falls back to moving.
                return shiftDown && DeleteSupported && Polyline.CanDeletePoint(mVertexIndex);
            }
        }

        #region Adapter Property Get/Set

        // Location of this point
        SolmetorImageLocation Location
        {
            // The location is read from and written to the polyline each time; the handle keeps no
            // copy of the point.
            get { return Polyline.GetPoint(mVertexIndex); }
            set { Polyline.SetPoint(mVertexIndex, value); }
        }

        #endregion
        #endregion
    }
}
