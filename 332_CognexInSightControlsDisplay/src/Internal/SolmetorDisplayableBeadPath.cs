/*
 * Displays a bead-path graphic and lets the user edit it. It paints the center polyline, two
 * boundary polylines offset half the scan width to each side, and the fill-edge and ignore ranges.
 * Each edge is colored from the inspection flags of its start vertex. Edits arrive through the
 * handles built in GetEditHandles; those handles call the range and point methods, which rebuild
 * the vertex sequence and assign it back to the graphic. Cached center and boundary lists are
 * dropped when the graphic reports a change to vertices, scan width or closed state. Selection
 * state is stored on the graphic as edit data, and the brush mode set through SetMode decides
 * which handles and area-selection behavior are offered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Framework;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.Extensions;
using Cognex.InSight.Controls.Display.Internal.PolylineEditHandles;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Resources = Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    public partial class SolmetorDisplayableBeadPath : SolmetorEditableDisplayGraphic, IEditablePolylineShapeWithMultipleSelection, IEditablePolylineRange<SolmetorGraphicBeadPath.CaliperInspectionFlags>, ISolmetorEditableGraphicMenuItemProvider, ISolmetorEditableBrushGraphic
    {
        /// <summary>
        /// Every property read and edit is forwarded to this graphic, and assigning its Vertices is
        /// how flag and location changes are committed.
        /// </summary>
        private readonly SolmetorGraphicBeadPath mGraphic;
        /// <summary>
        /// Used for bead edges, boundary edges and range markers that carry FillEdge1 or FillEdge2.
        /// </summary>
        private readonly Color mFillEdgeColor = Color.Aqua;
        /// <summary>
        /// Used for bead and boundary edges flagged Ignore and for the hatch and outline of ignore
        /// ranges.
        /// </summary>
        private readonly Color mMaskedBeadPathColor = Color.Black;

        /// <summary>
        /// Holds at most one add-range handle per flag. GetAddRangeHandle creates each one on first
        /// use and returns the same instance later, so painting and EdgeHasFlag can ask that handle
        /// for the range it is currently adding.
        /// </summary>
        private readonly Dictionary<SolmetorGraphicBeadPath.CaliperInspectionFlags, AddVertexRangeHandle<SolmetorGraphicBeadPath.CaliperInspectionFlags>> mAddRangeHandles;

        /// <summary>
        /// Subscribes to the graphic's property changes so the cached center and boundary lists are
        /// rebuilt after the graphic changes; the handler is kept in a field.
        /// </summary>
        public SolmetorDisplayableBeadPath(SolmetorGraphicBeadPath graphic) : base(graphic, sSupportedEditModes, graphic.EditFlags)
        {
            mGraphic = graphic;
            EditFlags = graphic.EditFlags;
            mAddRangeHandles = new Dictionary<SolmetorGraphicBeadPath.CaliperInspectionFlags, AddVertexRangeHandle<SolmetorGraphicBeadPath.CaliperInspectionFlags>>();
            mGraphicChangedHandler = BeadPath_PropertyChanged;
            mGraphic.AddPropertyChangedHandler(mGraphicChangedHandler);
        }

        /// <summary>
        /// Each boundary polyline lies half this width from the center path, one on each side.
        /// </summary>
        public float ScanWidth
        {
            get => mGraphic.ScanWidth;
            set => mGraphic.ScanWidth = value;
        }

        public bool Closed
        {
            get => mGraphic.Closed;
            set => mGraphic.Closed = value;
        }

        /// <summary>
        /// Enumerated again by each caller; the painting and flag code reads cached copies instead
        /// where it needs indexing.
        /// </summary>
        public IEnumerable<SolmetorGraphicBeadPath.Vertex> Vertices => mGraphic.Vertices;

        /// <summary>
        /// Paints the center path first, so boundaries and range markers drawn afterwards appear on
        /// top of it.
        /// </summary>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            int lineWidth = GetLineWidth(context);
            // Reuses the sequence if it is already a list, so the vertices are enumerated only
            // once here.
            IList<SolmetorGraphicBeadPath.Vertex> vertices = Vertices as IList<SolmetorGraphicBeadPath.Vertex> ?? Vertices.ToList();

            PaintPolyline(buffer, context, vertices, Closed, GetBeadColor, lineWidth);

            // Both boundaries are shown whenever fill-edge or mask editing is allowed, even if the
            // graphic's search-boundary option is off.
            bool showEdits = CanEdit(SolmetorEditFlags.FillEdgeAreaEdit) || CanEdit(SolmetorEditFlags.MaskAreaEdit);
            bool showFillEdgeAreas = mGraphic.ShowFillEdgeAreas;
            bool showIgnoreAreas = mGraphic.ShowIgnoreAreas;
            // With all boundaries shown, the show-area options are ignored: both range kinds are
            // painted, with only their end lines.
            bool showAllBoundaries = mGraphic.ShowSearchBoundary || showEdits;

            if (showAllBoundaries) 
            {
                // Boundary edges use the same per-edge flag colors as the center path, so a
                // flagged stretch is colored on its own side.
                PaintPolyline(buffer, context, Edge1VertexList, Closed, GetBoundaryEdge1Color, lineWidth);
                PaintPolyline(buffer, context, Edge2VertexList, Closed, GetBoundaryEdge2Color, lineWidth);
                // True draws only the cross lines at each range's ends, because the boundary
                // between them is already painted.
                PaintFillEdgeRanges(buffer, context, lineWidth, true);
                PaintIgnoreRanges(buffer, context, lineWidth, true);
            }
            else 
            {
                // Without boundaries, each range kind is painted fully outlined, and only when its
                // show option is set.
                if (showFillEdgeAreas)
                {
                    PaintFillEdgeRanges(buffer, context, lineWidth, false);
                }

                if (showIgnoreAreas)
                {
                    PaintIgnoreRanges(buffer, context, lineWidth, false);
                }
            }
        }

        /// <summary>
        /// An empty edit bounds means no limit, so any vertex position is accepted.
        /// </summary>
        public override bool IsInBounds()
        {
            if (EditBounds.IsEmpty)
            {
                return true;
            }

            return Vertices.All(v => EditBounds.Contains(v.Location));
        }

        /// <summary>
        /// Tests against the axis-aligned bounding box of the vertices, not the drawn line. For
        /// vertices at (0,0) and (10,10), the point (0,10) counts as contained.
        /// </summary>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            return GraphicMath.GetBoundingBox(Vertices.Select(v => v.Location)).Contains(p);
        }

        /// <summary>
        /// Returns the bounding-box area rather than any measure of the path. A path spanning 4 by
        /// 10 gives 40 whatever its shape, and a perfectly straight horizontal or vertical path
        /// gives 0.
        /// </summary>
        public override double Area
        {
            get
            {
                RectangleF area = GraphicMath.GetBoundingBox(Vertices.Select(v => v.Location));
                return area.Height * area.Width;
            }
        }

        /// <summary>
        /// Draws the move origin at the center of the box around the selected vertices. It uses
        /// sensor coordinates for the box, then converts to client coordinates and rounds to whole
        /// pixels.
        /// </summary>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            if (editMode == SolmetorEditFlags.Adjust && EditData.SelectedVertices.Any())
            {
                IEnumerable<SolmetorImageLocation> selectedVertexLocations = EditData.SelectedVertices.Select(idx => GetPoint(idx));
                RectangleF privateArea = GraphicMath.GetBoundingBox(selectedVertexLocations);
                PointF publicPoint = context.SensorToClient(privateArea.Center());
                DrawMoveOrigin(buffer, GraphicMath.RoundPoint(publicPoint));
            }
        }

        public override SolmetorGraphic InSightGraphic => mGraphic;

        public override string AdjustmentString => string.Empty;

        public override RectangleF BoundingBox => GraphicMath.GetBoundingBox(Vertices.Select(v => v.Location));

        /// <summary>
        /// Collects every handle allowed by the current edit flags and brush mode. The create
        /// methods return null or nothing when a handle type is not allowed.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            List<SolmetorEditHandle> editHandles = new List<SolmetorEditHandle>();

            // This array is a separate set of vertex handles from the one added below. It is used
            // only by the area-selection preview to paint vertices highlighted during a drag.
            VertexHandle[] vertexHandles = CreateVertexHandles().ToArray();
            editHandles.AddRange(CreateVertexHandles());
            editHandles.AddIff(CreateMoveVerticesHandle());

            editHandles.AddRange(CreateEdgeHandles());
            editHandles.AddIff(CreateAppendPointHandle());

            // Fill-edge and mask handles come from the brush mode as well as the edit flags, so at
            // most one of these two groups is normally active.
            editHandles.AddRange(CreateFillEdgeHandles());
            editHandles.AddRange(CreateMaskAreaHandles());

            editHandles.AddIff(CreateAreaSelectionHandle(vertexHandles));

            return editHandles.ToArray();
        }

        /// <summary>
        /// Moves only the selected vertices, dx in columns and dy in rows, each through its own
        /// SetPoint call.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            if (editMode == SolmetorEditFlags.Adjust && EditData.SelectedVertices.Any())
            {
                foreach (int idx in EditData.SelectedVertices)
                {
                    SolmetorImageLocation location = GetPoint(idx);
                    location.Row += dy;
                    location.Column += dx;
                    SetPoint(idx, location);
                }

                // Shifts the stored selection rectangle by the same amount so it keeps framing the
                // moved vertices.
                RectangleF area = EditData.SelectionArea;
                if (!area.IsEmpty)
                {
                    area.Offset(dx, dy);
                    EditData.SelectionArea = area;
                }
            }
        }

        /// <summary>
        /// Escape clears the selection and Delete removes the selected vertices. Both are handled
        /// only while a selection exists; otherwise the base class handles the key.
        /// </summary>
        public override bool CustomKeyDownHandler(KeyEventArgs e)
        {
            if (EditData.SelectedVertices.Any())
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        EditData.ClearSelectedVertices();
                        e.Handled = true;
                        return true;
                    case Keys.Delete:
                        DeleteSelectedVertices();
                        e.Handled = true;
                        return true;
                }
            }

            return base.CustomKeyDownHandler(e);
        }

        /// <summary>
        /// Keyboard editing is accepted only for Adjust with at least one selected vertex. Any
        /// other mode returns false even when the base class allows it.
        /// </summary>
        public override bool IsKeyboardEditModeValid(SolmetorEditFlags mode)
        {
            bool myMode = false;
            if (base.IsKeyboardEditModeValid(mode))
            {
                if (mode == SolmetorEditFlags.Adjust)
                {
                    myMode = EditData.SelectedVertices.Any();
                }
            }

            return myMode;
        }

        #region ISolmetorEditableGraphicMenuItemProvider

        /// <summary>
        /// Offers close and open commands only while no vertex is selected. Each command is added
        /// only if its Can check passes.
        /// </summary>
        public ISolmetorEditableGraphicMenuItemCollection GetCommands(SolmetorInSightDisplayInteractiveGraphics ig)
        {
            var cmds = new List<ISolmetorEditableGraphicMenuItem>();

            if (!EditData.SelectedVertices.Any())
            {
                if (CanClosePolyline())
                {
                    string header = Resources.InSightDisplay.PolylineClose;
                    SolmetorEditableGraphicMenuCommand cmd = new SolmetorEditableGraphicMenuCommand(this, header, tag => ClosePolyline());
                    cmds.Add(cmd);
                }

                // Opening is offered at the last vertex. With no vertices this index is -1, and
                // the graphic's check decides.
                int lastPointIndex = PointCount - 1;
                if (CanOpenPolygon(lastPointIndex))
                {
                    string header = Resources.InSightDisplay.PolylineOpen;
                    SolmetorEditableGraphicMenuCommand cmd = new SolmetorEditableGraphicMenuCommand(this, header, tag => OpenPolygon(lastPointIndex))
                    {
                        UniqueIdentifier = VertexHandle.OpenPolygonCommandTag
                    };
                    cmds.Add(cmd);
                }
            }

            return new SolmetorEditableGraphicMenuItemCollection(cmds);
        }

        #endregion

        #region IPolylineEditHandles.IPolylineShape Implementation

        ISolmetorEditableDisplayGraphic IPolylineShape.Graphic => this;
        public bool IsClosed => mGraphic.Closed;

        /// <summary>
        /// Needs DrawShape permission as well as the graphic's own rule for the given index.
        /// </summary>
        public bool CanOpenPolygon(int pointIndex)
        {
            return CanEdit(SolmetorEditFlags.DrawShape) && mGraphic.CanOpenPolygon(pointIndex);
        }

        public void OpenPolygon(int pointIndex)
        {
            mGraphic.OpenPolygon(pointIndex);
        }

        public bool CanClosePolyline()
        {
            return CanEdit(SolmetorEditFlags.DrawShape) && mGraphic.CanClosePolyline();
        }

        public void ClosePolyline()
        {
            mGraphic.ClosePolyline();
        }

        public int PointCount => mGraphic.VertexCount;

        /// <summary>
        /// Needs DeleteVertex permission as well as the graphic's own rule; the delete methods
        /// below repeat this check and do nothing when it fails.
        /// </summary>
        public bool CanDeletePoint(int pointIndex)
        {
            return mGraphic.CanDeleteVertex(pointIndex) && CanEdit(SolmetorEditFlags.DeleteVertex);
        }

        public void DeletePoint(int pointIndex)
        {
            if (CanDeletePoint(pointIndex))
            {
                mGraphic.DeleteVertex(pointIndex);
            }
        }

        public bool CanDeletePointsBefore(int pointIndex)
        {
            return mGraphic.CanDeleteVerticesBefore(pointIndex) && CanEdit(SolmetorEditFlags.DeleteVertex);
        }

        public void DeletePointsBefore(int pointIndex)
        {
            if (CanDeletePointsBefore(pointIndex))
            {
                mGraphic.DeleteVerticesBefore(pointIndex);
            }
        }

        public bool CanDeletePointsAfter(int pointIndex)
        {
            return mGraphic.CanDeleteVerticesAfter(pointIndex) && CanEdit(SolmetorEditFlags.DeleteVertex);
        }

        public void DeletePointsAfter(int pointIndex)
        {
            if (CanDeletePointsAfter(pointIndex))
            {
                mGraphic.DeleteVerticesAfter(pointIndex);
            }
        }

        /// <summary>
        /// Each call goes straight to the graphic, so moving several vertices produces one graphic
        /// update per vertex.
        /// </summary>
        public void SetPoint(int pointIndex, SolmetorImageLocation location)
        {
            mGraphic.SetVertexLocation(pointIndex, location);
        }

        /// <summary>
        /// ElementAt walks the sequence up to the index unless it is a list, so this costs more for
        /// later indices.
        /// </summary>
        public SolmetorImageLocation GetPoint(int pointIndex)
        {
            return mGraphic.Vertices.ElementAt(pointIndex);
        }

        public bool CanInsertPoint(int insertIndex)
        {
            return mGraphic.CanInsertVertex(insertIndex);
        }

        public void InsertPoint(int insertIndex, SolmetorImageLocation location)
        {
            mGraphic.InsertVertex(insertIndex, location);
        }

        /// <summary>
        /// Builds new vertices shifted by dx columns and dy rows that keep their flags, then
        /// replaces the whole vertex sequence in one assignment.
        /// </summary>
        public void Translate(float dx, float dy)
        {
            var offsetVertices = mGraphic.Vertices.Select(vertex => new { vertex, newPoint = new SolmetorImageLocation(vertex.Location.Row + dy, vertex.Location.Column + dx) })
                                                 .Select(a => new SolmetorGraphicBeadPath.Vertex(a.newPoint, a.vertex.Flags));

            mGraphic.Vertices = offsetVertices;
        }

        void IEditablePolylineShape.UpdateAdjustmentString(string newAdjustmentString)
        {
            UpdateAdjustmentString(newAdjustmentString);
        }

        #endregion

        #region IPolylineEditHandles.IPolylineShapeWithMultipleSelection Implementation

        /// <summary>
        /// Multiple selection is stored in the edit data kept on the graphic rather than in this
        /// object.
        /// </summary>
        void IEditablePolylineShapeWithMultipleSelection.ClearSelection()
        {
            EditData.ClearSelectedVertices();
        }

        IEnumerable<int> IEditablePolylineShapeWithMultipleSelection.SelectedIndices => EditData.SelectedVertices;

        RectangleF IEditablePolylineShapeWithMultipleSelection.SelectionArea
        {
            get { return EditData.SelectionArea; }
            set { EditData.SelectionArea = value; }
        }

        /// <summary>
        /// Needs DeleteVertex permission and a non-empty selection.
        /// </summary>
        bool IEditablePolylineShapeWithMultipleSelection.CanDeleteSelectedPoints()
        {
            return CanEdit(SolmetorEditFlags.DeleteVertex) && EditData.SelectedVertices.Any();
        }

        void IEditablePolylineShapeWithMultipleSelection.DeleteSelectedPoints()
        {
            DeleteSelectedVertices();
        }

        #endregion

        #region IEditablePolylineRange<SolmetorGraphicBeadPath.CaliperInspectionFlags>

        /// <summary>
        /// Works on an array copy. Treating the old range as empty sets the flag on every index in
        /// the range, and the copy is written back only if some vertex actually changed.
        /// </summary>
        public void AddRange(PolylineRange range, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
        {
            SolmetorGraphicBeadPath.Vertex[] vertices = mGraphic.Vertices.ToArray();
            if (UpdateRange(vertices, PolylineRange.Empty(), range, value))
            {
                mGraphic.Vertices = vertices;
            }
        }

        /// <summary>
        /// Only the difference between the ranges is changed. If the old range covers {2,3,4} and
        /// the new one {3,4,5}, index 2 loses the flag, 5 gains it, and 3 and 4 stay untouched.
        /// </summary>
        public void UpdateRange(PolylineRange oldRange, PolylineRange newRange, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
        {
            SolmetorGraphicBeadPath.Vertex[] vertices = mGraphic.Vertices.ToArray();
            if (UpdateRange(vertices, oldRange, newRange, value))
            {
                mGraphic.Vertices = vertices;
            }
        }

        /// <summary>
        /// Treating the new range as empty removes the flag from every index of the old range.
        /// </summary>
        public void ClearRange(PolylineRange range, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
        {
            SolmetorGraphicBeadPath.Vertex[] vertices = mGraphic.Vertices.ToArray();
            if (UpdateRange(vertices, range, PolylineRange.Empty(), value))
            {
                mGraphic.Vertices = vertices;
            }
        }

        /// <summary>
        /// Needs either area-edit permission, and a range with a non-zero sweep distance.
        /// </summary>
        public bool CanClearRange(PolylineRange range)
        {
            return (CanEdit(SolmetorEditFlags.MaskAreaEdit) || CanEdit(SolmetorEditFlags.FillEdgeAreaEdit)) && range.SweepDistance != 0;
        }

        /// <summary>
        /// Hit-tests against the center-path vertices; FillEdgePolyline does the same against
        /// boundary points.
        /// </summary>
        public int FindNearestVertex(SolmetorImageLocation location, float maxDistance, out float distance)
        {
            return FindNearestVertex(mGraphic.Vertices.Select(v => v.Location), location, maxDistance, out distance);
        }

        /// <summary>
        /// Returns the run of vertices carrying the flag that contains the index, or null when no
        /// run does.
        /// </summary>
        public PolylineRange RangeFromIndex(int index, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
        {
            IEnumerable<PolylineRange> ranges = GetCaliperRanges(this, idx => CaliperHasFlag(idx, value));
            return ranges.FirstOrDefault(r => r.InRange(index));
        }

        #endregion

        /// <summary>
        /// Reads the live vertex sequence by index, so each call walks it up to that vertex.
        /// </summary>
        private bool CaliperHasFlag(int vertexIndex, SolmetorGraphicBeadPath.CaliperInspectionFlags flag)
        {
            return Vertices.ElementAt(vertexIndex).Flags.HasFlag(flag);
        }

        /// <summary>
        /// A null or empty property name means all properties may have changed, so it also drops
        /// the caches. Other property names leave them as they are.
        /// </summary>
        private void BeadPath_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case null:
                case "":
                case nameof(SolmetorGraphicBeadPath.Vertices):
                case nameof(SolmetorGraphicBeadPath.ScanWidth):
                case nameof(SolmetorGraphicBeadPath.Closed):
                    // Each cache is rebuilt lazily on its next read.
                    mVertexList = null;
                    mEdge1VertexList = null;
                    mEdge2VertexList = null;
                    break;
            }
        }

        #region offset vertices

        /// <summary>
        /// A cached list of the center vertices, giving cheap indexed access for painting and range
        /// code.
        /// </summary>
        private IReadOnlyList<SolmetorGraphicBeadPath.Vertex> VertexList
        {
            get
            {
                if (mVertexList == null)
                {
                    mVertexList = mGraphic.Vertices.ToList();
                }

                return mVertexList;
            }
        }

        /// <summary>
        /// Offsets the center path by plus half the scan width. For two or more vertices it has one
        /// entry per center vertex, so index i here matches center vertex i, which the range and
        /// painting code relies on.
        /// </summary>
        private IReadOnlyList<SolmetorGraphicBeadPath.Vertex> Edge1VertexList
        {
            get
            {
                if (mEdge1VertexList == null)
                {
                    mEdge1VertexList = OffsetPoints(Vertices, mGraphic.ScanWidth / 2.0).ToList();
                }

                return mEdge1VertexList;
            }
        }

        /// <summary>
        /// Same as Edge1VertexList but offset by minus half the scan width, giving the boundary on
        /// the other side.
        /// </summary>
        private IReadOnlyList<SolmetorGraphicBeadPath.Vertex> Edge2VertexList
        {
            get
            {
                if (mEdge2VertexList == null)
                {
                    mEdge2VertexList = OffsetPoints(Vertices, -mGraphic.ScanWidth / 2.0).ToList();
                }

                return mEdge2VertexList;
            }
        }

        /// <summary>
        /// Returns one offset vertex per input vertex, each keeping its source flags, once there
        /// are at least two inputs. One vertex or none yields nothing. Ends are offset
        /// perpendicular to their single segment, and interior vertices along the average of the
        /// incoming and outgoing directions. A closed path gets no wrap-around: the first and last
        /// vertices are treated as open ends. The sign of distance picks the side.
        /// </summary>
        private static IEnumerable<SolmetorGraphicBeadPath.Vertex> OffsetPoints(IEnumerable<SolmetorGraphicBeadPath.Vertex> vertices, double distance)
        {
            SolmetorGraphicBeadPath.Vertex last = null;
            SolmetorGraphicBeadPath.Vertex next = null;

            foreach (SolmetorGraphicBeadPath.Vertex vertex in vertices)
            {
                // The first vertex is held back until its segment's direction is known.
                if (last == null)
                {
                    last = vertex;
                    continue;
                }

                // The second vertex fixes the first segment, so the first vertex's offset point is
                // emitted now.
                if (next == null)
                {
                    next = vertex;
                    double lineAngle = GraphicMath.PointToPointAngle(last.Location, next.Location);
                    PointF offsetPoint = GraphicMath.OffsetPoint(last.Location, distance, lineAngle - 90);
                    yield return new SolmetorGraphicBeadPath.Vertex(offsetPoint, last.Flags);
                    continue;
                }

                SolmetorGraphicBeadPath.Vertex following = vertex;

                double angle1 = GraphicMath.PointToPointAngle(last.Location, next.Location);
                double angle2 = GraphicMath.PointToPointAngle(next.Location, following.Location);
                // When the two directions differ by more than 180 degrees, for example 170 and
                // -170, the plain average 0 points backwards. Adding 180 gives 180, the direction
                // between them.
                bool foldsBack = Math.Abs(angle2 - angle1) > 180;
                double angle = (angle2 + angle1) / 2.0;
                if (foldsBack && -180.0 < angle && angle < 180.0)
                {
                    angle += 180.0;
                }
                // The corner point lies the full distance from the vertex, so its perpendicular
                // gap to each adjacent segment shrinks as the turn gets sharper.
                PointF cornerPoint = GraphicMath.OffsetPoint(next.Location, distance, angle - 90);
                yield return new SolmetorGraphicBeadPath.Vertex(cornerPoint, next.Flags);

                last = next;
                next = following;
            }

            // Emits the final vertex's offset from the last segment; this is skipped when fewer
            // than two vertices were seen.
            if (last != null && next != null)
            {
                double lineAngle = GraphicMath.PointToPointAngle(last.Location, next.Location);
                PointF offsetPoint = GraphicMath.OffsetPoint(next.Location, distance, lineAngle - 90);
                yield return new SolmetorGraphicBeadPath.Vertex(offsetPoint, next.Flags);
            }
        }

        #endregion

        #region painting

        #region Bead Flags

        /// <summary>
        /// Besides the start vertex's own flags, an edge counts as flagged while an area-edit mode
        /// is allowed and its start index lies in the range that flag's add handle is currently
        /// adding. This lets the pending range preview in color.
        /// </summary>
        private bool EdgeHasFlag(Edge edge, SolmetorGraphicBeadPath.CaliperInspectionFlags flag)
        {
            bool hasFlag = edge.Flags.HasFlag(flag);
            if (!hasFlag &&
                (CanEdit(SolmetorEditFlags.MaskAreaEdit) || CanEdit(SolmetorEditFlags.FillEdgeAreaEdit)) &&
                mAddRangeHandles.GetValueOrDefault(flag) is AddVertexRangeHandle<SolmetorGraphicBeadPath.CaliperInspectionFlags> handle)
            {
                if (handle.InNewRange(edge.StartIndex))
                {
                    hasFlag = true;
                }
            }
            return hasFlag;
        }

        /// <summary>
        /// Priority: Ignore, then either fill flag, then the unselected color while area editing is
        /// allowed, then the normal draw color. A vertex flagged both Ignore and FillEdge1 is drawn
        /// as ignored.
        /// </summary>
        private Color GetBeadColor(ISolmetorDisplayContext context, Edge edge)
        {
            if (EdgeHasFlag(edge, SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore))
            {
                return mMaskedBeadPathColor;
            }

            if (EdgeHasFlag(edge, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1) ||
                EdgeHasFlag(edge, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2))
            {
                return mFillEdgeColor;
            }

            if (CanEdit(SolmetorEditFlags.FillEdgeAreaEdit) || CanEdit(SolmetorEditFlags.MaskAreaEdit))
            {
                return context.UnselectedColor;
            }

            return GetDrawColor(context);
        }

        /// <summary>
        /// On a boundary, that side's own fill flag takes priority over Ignore, and the other
        /// side's fill flag is not shown here.
        /// </summary>
        private Color GetBoundaryEdgeColor(ISolmetorDisplayContext context, Edge edge, SolmetorGraphicBeadPath.CaliperInspectionFlags fillEdgeFlag)
        {
            if (EdgeHasFlag(edge, fillEdgeFlag))
            {
                return mFillEdgeColor;
            }

            if (EdgeHasFlag(edge, SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore))
            {
                return mMaskedBeadPathColor;
            }

            return GetDrawColor(context);
        }

        private Color GetBoundaryEdge1Color(ISolmetorDisplayContext context, Edge edge)
        {
            return GetBoundaryEdgeColor(context, edge, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1);
        }

        private Color GetBoundaryEdge2Color(ISolmetorDisplayContext context, Edge edge)
        {
            return GetBoundaryEdgeColor(context, edge, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2);
        }

        #endregion

        /// <summary>
        /// A segment between consecutive vertices. Its flags are those of its start vertex, so a
        /// vertex's flags color the segment that leaves it.
        /// </summary>
        private class Edge
        {
            private readonly int mStartIndex;
            private readonly SolmetorGraphicBeadPath.Vertex mStartVertex;
            private readonly SolmetorGraphicBeadPath.Vertex mEndVertex;

            public Edge(SolmetorGraphicBeadPath.Vertex startVertex, SolmetorGraphicBeadPath.Vertex endVertex, int startIndex)
            {
                mStartIndex = startIndex;
                mStartVertex = startVertex;
                mEndVertex = endVertex;
            }

            public SolmetorGraphicBeadPath.Vertex Start => mStartVertex;

            public SolmetorGraphicBeadPath.Vertex End => mEndVertex;

            public SolmetorGraphicBeadPath.CaliperInspectionFlags Flags => Start.Flags;

            public int StartIndex => mStartIndex;

            public int EndIndex => mStartIndex + 1;
        }

        /// <summary>
        /// Converts both ends from sensor to client coordinates and rounds them, then draws with
        /// the color chosen for this edge.
        /// </summary>
        private static void PaintEdge(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Edge edge, System.Func<ISolmetorDisplayContext, Edge, Color> getEdgeColor, int lineWidth)
        {
            Point startPoint = GraphicMath.RoundPoint(context.SensorToClient(edge.Start));
            Point endPoint = GraphicMath.RoundPoint(context.SensorToClient(edge.End));

            Color edgeColor = getEdgeColor(context, edge);

            buffer.DrawLine(edgeColor, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, lineWidth);
        }

        /// <summary>
        /// Yields one edge per consecutive vertex pair, indexed by its start vertex. Four vertices
        /// give edges 0 to 2 when open, and a closed path adds edge 3 from vertex 3 back to vertex
        /// 0. A single closed vertex yields an edge to itself, and no vertices yield nothing.
        /// </summary>
        private static IEnumerable<Edge> GetEdges(IEnumerable<SolmetorGraphicBeadPath.Vertex> vertices, bool closed)
        {
            SolmetorGraphicBeadPath.Vertex first = null;
            SolmetorGraphicBeadPath.Vertex previous = null;
            var prevIndex = 0;

            foreach (SolmetorGraphicBeadPath.Vertex vertex in vertices)
            {
                if (first == null)
                {
                    first = vertex;
                    previous = vertex;
                    prevIndex = 0;
                }
                else
                {
                    yield return new Edge(previous, vertex, prevIndex);
                    previous = vertex;
                    prevIndex++;
                }
            }

            if (closed && previous != null)
            {
                yield return new Edge(previous, first, prevIndex);
            }
        }

        private static void PaintPolyline(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, IEnumerable<SolmetorGraphicBeadPath.Vertex> vertices, bool closed, System.Func<ISolmetorDisplayContext, Edge, Color> getEdgeColor, int lineWidth)
        {
            IEnumerable<Edge> edges = GetEdges(vertices, closed);
            foreach (Edge edge in edges)
            {
                PaintEdge(buffer, context, edge, getEdgeColor, lineWidth);
            }
        }
        
        /// <summary>
        /// Fills each range as a hatched band between the two boundary lists, using the same
        /// indices on both sides. Graphics come from the buffer and are released in finally. A
        /// painting exception is logged and not propagated.
        /// </summary>
        private static void PaintIgnoreRanges(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color color, IEnumerable<PolylineRange> ranges, IReadOnlyList<SolmetorGraphicBeadPath.Vertex> side1, IReadOnlyList<SolmetorGraphicBeadPath.Vertex> side2, int lineWidth, bool drawSidesOnly)
        {
            var graphics = buffer.GetGraphics();
            try
            {
                using (HatchBrush brush = new HatchBrush(HatchStyle.BackwardDiagonal, color, Color.Transparent))
                using (Pen pen = new Pen(color, lineWidth))
                {
                    foreach (PolylineRange range in ranges)
                    {
                        PointF[] paintPoints1 = range.EnumerateIndices(true).Select(idx => context.SensorToClient(side1[idx].Location)).ToArray();
                        PointF[] paintPoints2 = range.EnumerateIndices(true).Select(idx => context.SensorToClient(side2[idx].Location)).ToArray();
                        // A polygon needs at least two points on a side, so a range covering one
                        // index is skipped.
                        if (paintPoints1.Length > 1 || paintPoints2.Length > 1)
                        {
                            using (GraphicsPath path = new GraphicsPath())
                            {
                                // Walks side1 forward, side2 backward, then back to the first
                                // side1 point. Side1 a,b,c and side2 d,e,f give a,b,c,f,e,d,a.
                                PointF[] orderedPaintPoints = paintPoints1.Concat(Enumerable.Reverse(paintPoints2)).Concat(paintPoints1.Take(1)).ToArray();
                                path.AddPolygon(orderedPaintPoints);
                                graphics.FillPath(brush, path);
                                // In sides-only mode just the two cross lines at the range ends
                                // are drawn, since the boundaries themselves are already painted.
                                if (drawSidesOnly)
                                {
                                    graphics.DrawLine(pen, paintPoints1.First(), paintPoints2.First());
                                    graphics.DrawLine(pen, paintPoints1.Last(), paintPoints2.Last());
                                }
                                else
                                {
                                    graphics.DrawPath(pen, path);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex);
            }
            finally
            {
                buffer.ReleaseGraphics();
            }
        }

        /// <summary>
        /// The ranges include any range still being added, and the band spans from one boundary to
        /// the other.
        /// </summary>
        private void PaintIgnoreRanges(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, int lineWidth, bool drawSidesOnly)
        {
            IEnumerable<PolylineRange> ranges = GetCaliperRangesToPaint(this, SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore);
            PaintIgnoreRanges(buffer, context, mMaskedBeadPathColor, ranges, Edge1VertexList, Edge2VertexList, lineWidth, drawSidesOnly);
        }

        /// <summary>
        /// Draws a cross line from the center vertex to the boundary vertex at the range start and
        /// at its end. Both lists are indexed with the same range indices.
        /// </summary>
        private static void PaintFillEdgeRanges(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color color, PolylineRange range, IReadOnlyList<SolmetorGraphicBeadPath.Vertex> bead, IReadOnlyList<SolmetorGraphicBeadPath.Vertex> side, int lineWidth, bool drawSidesOnly)
        {
            Point point = GraphicMath.RoundPoint(context.SensorToClient(bead[range.StartIndex].Location));
            Point point2 = GraphicMath.RoundPoint(context.SensorToClient(side[range.StartIndex].Location));
            buffer.DrawLine(color, point.X, point.Y, point2.X, point2.Y, lineWidth);
            point = GraphicMath.RoundPoint(context.SensorToClient(bead[range.EndIndex].Location));
            point2 = GraphicMath.RoundPoint(context.SensorToClient(side[range.EndIndex].Location));
            buffer.DrawLine(color, point.X, point.Y, point2.X, point2.Y, lineWidth);
            if (!drawSidesOnly)
            {
                // The indices include both ends. Example: StartIndex 2 and EndIndex 5 give vertices 2 to
                // 5, four points.
                IEnumerable<SolmetorGraphicBeadPath.Vertex> vertices = range.EnumerateIndices(true).Select(idx => side[idx]);
                PaintPolyline(
                               buffer,
                               context,
                               vertices,
                               false,
                               (cnxt, e) => color,
                               lineWidth
                             );
            }
        }

        /// <summary>
        /// FillEdge1 ranges are marked toward the Edge1 boundary and FillEdge2 ranges toward the
        /// Edge2 boundary, each measured from the center list.
        /// </summary>
        private void PaintFillEdgeRanges(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, int lineWidth, bool drawSidesOnly)
        {
            IEnumerable<PolylineRange> ranges = GetCaliperRangesToPaint(this, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1);
            foreach (PolylineRange r in ranges)
            {
                PaintFillEdgeRanges(buffer, context, mFillEdgeColor, r, VertexList, Edge1VertexList, lineWidth, drawSidesOnly);
            }

            ranges = GetCaliperRangesToPaint(this, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2);
            foreach (PolylineRange r in ranges)
            {
                PaintFillEdgeRanges(buffer, context, mFillEdgeColor, r, VertexList, Edge2VertexList, lineWidth, drawSidesOnly);
            }
        }

        #endregion

        /// <summary>
        /// Linear scan that returns the index of the closest point within maxDistance, or -1 if
        /// none. In that case distance stays float.MaxValue. The strict less-than keeps the
        /// earliest of equally near points.
        /// </summary>
        private static int FindNearestVertex(IEnumerable<SolmetorImageLocation> points, SolmetorImageLocation location, float maxDistance, out float distance)
        {
            int currIndex = 0;
            int bestIndex = -1;
            distance = float.MaxValue;
            foreach (SolmetorImageLocation p in points)
            {
                float currDistance = GraphicMath.PointToPointDist(p, location);
                if (currDistance <= maxDistance && currDistance < distance)
                {
                    bestIndex = currIndex;
                    distance = currDistance;
                }

                ++currIndex;
            }

            return bestIndex;
        }

        #region edit handles

        #region edit handle helpers

        /// <summary>
        /// Yields two handles per run of flagged vertices, built with true and false for their
        /// third argument.
        /// </summary>
        private IEnumerable<SolmetorEditHandle> GetEditRangeHandles(IEditablePolylineRange<SolmetorGraphicBeadPath.CaliperInspectionFlags> polyline, SolmetorGraphicBeadPath.CaliperInspectionFlags flag)
        {
            IEnumerable<PolylineRange> ranges = GetCaliperRanges(polyline, idx => CaliperHasFlag(idx, flag));
            foreach (PolylineRange range in ranges)
            {
                yield return new VertexRangeHandle<SolmetorGraphicBeadPath.CaliperInspectionFlags>(polyline, range, true, flag);
                yield return new VertexRangeHandle<SolmetorGraphicBeadPath.CaliperInspectionFlags>(polyline, range, false, flag);
            }
        }

        /// <summary>
        /// Reuses the stored handle for this flag if one exists, so the polyline passed on later
        /// calls is not used for it.
        /// </summary>
        private SolmetorEditHandle GetAddRangeHandle(IEditablePolylineRange<SolmetorGraphicBeadPath.CaliperInspectionFlags> polyline, SolmetorGraphicBeadPath.CaliperInspectionFlags flag)
        {
            return mAddRangeHandles.GetOrAdd(flag, () => new AddVertexRangeHandle<SolmetorGraphicBeadPath.CaliperInspectionFlags>(polyline, flag));
        }

        /// <summary>
        /// Splits the vertex indices into maximal runs where the predicate holds. A run closed
        /// inside the loop gets the first index without the predicate as its end; a run reaching
        /// maxIndex ends at maxIndex. On a closed path, a run through index 0 that continues from
        /// the end is reported once, wrapping across the end.
        /// </summary>
        private static IEnumerable<PolylineRange> GetCaliperRanges(IPolylineShape polyline, System.Func<int, bool> rangePredicate)
        {
            int? rangeBegin = null;
            int maxIndex = polyline.PointCount - 1;
            // Closed path with a run at index 0: scan back from the last index to find where the
            // tail run begins.
            if (polyline.IsClosed && rangePredicate(0))
            {
                for (int i = maxIndex; i > 0; i--)
                {
                    if (!rangePredicate(i))
                    {
                        break;
                    }

                    rangeBegin = i;
                }

                // The tail indices are excluded from the forward loop, and the pending begin
                // carries over into it. With 8 closed vertices flagged at 0, 1, 6 and 7,
                // rangeBegin becomes 6 and maxIndex 5. The loop then yields the range 6 to 2 when
                // index 2 fails.
                if (rangeBegin > 0)
                {
                    maxIndex = rangeBegin.Value - 1;
                }
            }

            for (int i = 0; i <= maxIndex; i++)
            {
                bool inRange = rangePredicate(i);
                if (inRange && rangeBegin == null)
                {
                    rangeBegin = i;
                }
                else if (!inRange && rangeBegin != null)
                {
                    yield return PolylineRange.FromStartAndEndIndex(polyline, rangeBegin.Value, i, true);
                    rangeBegin = null;
                }
            }

            if (rangeBegin != null)
            {
                yield return PolylineRange.FromStartAndEndIndex(polyline, rangeBegin.Value, maxIndex, true);
            }
        }

        /// <summary>
        /// Adds the range being added by this flag's handle, if any, so painting shows it before it
        /// is committed.
        /// </summary>
        private IEnumerable<PolylineRange> GetCaliperRangesToPaint(IPolylineShape polyline, SolmetorGraphicBeadPath.CaliperInspectionFlags flag)
        {
            IEnumerable<PolylineRange> ranges = GetCaliperRanges(polyline, idx => CaliperHasFlag(idx, flag));

            PolylineRange newRange = GetNewCaliperRange(flag);
            if (newRange != null)
            {
                ranges = ranges.Plus(newRange);
            }


            return ranges;
        }

        /// <summary>
        /// Null when no add handle exists yet for the flag; otherwise whatever that handle reports.
        /// </summary>
        private PolylineRange GetNewCaliperRange(SolmetorGraphicBeadPath.CaliperInspectionFlags flag)
        {
            PolylineRange newRange = null;
            if (mAddRangeHandles.GetValueOrDefault(flag) is AddVertexRangeHandle<SolmetorGraphicBeadPath.CaliperInspectionFlags> handle)
            {
                newRange = handle.GetNewRange();
            }

            return newRange;
        }

        /// <summary>
        /// Vertices are replaced, not modified, and only when the index is in bounds and the flags
        /// differ. The result tells callers whether a write-back is needed.
        /// </summary>
        private static bool SetVertexFlags(IList<SolmetorGraphicBeadPath.Vertex> vertices, int index, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
        {
            bool updated = false;
            if (index >= 0 && index < vertices.Count && vertices[index].Flags != value)
            {
                vertices[index] = new SolmetorGraphicBeadPath.Vertex(vertices[index].Location, value);
                updated = true;
            }

            return updated;
        }

        /// <summary>
        /// Clearing removes only the given bits. Setting keeps fill and ignore apart: a fill flag
        /// drops Ignore, and Ignore drops FillEither. For example, setting FillEdge1 on a vertex
        /// flagged Ignore leaves only FillEdge1.
        /// </summary>
        private static bool UpdateRange(IList<SolmetorGraphicBeadPath.Vertex> vertices, PolylineRange oldRange, PolylineRange newRange, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
        {
            bool updated = false;
            int[] newIndices = newRange.EnumerateIndices(false).ToArray();
            int[] oldIndices = oldRange.EnumerateIndices(false).ToArray();

            // Except also removes duplicates, so each index is handled once.
            IEnumerable<int> indicesToClear = oldIndices.Except(newIndices);
            IEnumerable<int> indicesToSet = newIndices.Except(oldIndices);

            foreach (int i in indicesToClear)
            {
                SolmetorGraphicBeadPath.CaliperInspectionFlags flag = vertices[i].Flags & ~value;
                if (SetVertexFlags(vertices, i, flag))
                {
                    updated = true;
                }
            }

            foreach (int i in indicesToSet)
            {
                SolmetorGraphicBeadPath.CaliperInspectionFlags flag = vertices[i].Flags | value;
                if (value == SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1 ||
                    value == SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2)
                {
                    flag &= ~SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore;
                }
                else if (value == SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore)
                {
                    flag &= ~SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEither;
                }

                if (SetVertexFlags(vertices, i, flag))
                {
                    updated = true;
                }
            }

            return updated;
        }

        #endregion

        #region IPolylineEditHandles

        private SolmetorGraphicBeadPath.Vertex GetVertex(int idx)
        {
            return VertexList[idx];
        }

        /// <summary>
        /// Only emitted with DrawShape or DeleteVertex permission. Selected vertices are drawn
        /// selected and cannot be moved or deleted one by one; they are moved through the move
        /// handle or removed with the Delete key.
        /// </summary>
        private IEnumerable<VertexHandle> CreateVertexHandles()
        {
            if (CanEdit(SolmetorEditFlags.DrawShape) || CanEdit(SolmetorEditFlags.DeleteVertex))
            {
                for (int i = 0; i < mGraphic.VertexCount; ++i)
                {
                    var vertexHandle = new VertexHandle(this, i);
                    if (EditData.SelectedVertices.Contains(i))
                    {
                        vertexHandle.AlwaysDrawSelected = true;
                        vertexHandle.DeleteSupported = false;
                        vertexHandle.MoveSupported = false;
                    }

                    yield return vertexHandle;
                }
            }
        }

        /// <summary>
        /// Needs DrawShape and Adjust permission and a non-empty selection; otherwise returns null.
        /// </summary>
        private MovePolylinePointsHandle CreateMoveVerticesHandle()
        {
            MovePolylinePointsHandle handle = null;
            if (CanEdit(SolmetorEditFlags.DrawShape) && CanEdit(SolmetorEditFlags.Adjust) && EditData.SelectedVertices.Any())
            {
                handle = new MovePolylinePointsHandle(this);
            }
            return handle;
        }

        /// <summary>
        /// Appending only applies to an open path, with InsertVertex permission, and the handle
        /// needs the Shift key.
        /// </summary>
        private AppendPointHandle CreateAppendPointHandle()
        {
            AppendPointHandle appendHandle = null;
            if (!IsClosed && CanEdit(SolmetorEditFlags.InsertVertex))
            {
                appendHandle = new AppendPointHandle(this)
                {
                    RequireShiftKey = true
                };
            }

            return appendHandle;
        }

        /// <summary>
        /// One handle per segment for inserting vertices. Five vertices give four handles when open
        /// and five when closed, counting the closing segment.
        /// </summary>
        private IEnumerable<EdgeHandle> CreateEdgeHandles()
        {
            if (CanEdit(SolmetorEditFlags.InsertVertex))
            {
                int count = IsClosed ? mGraphic.VertexCount : mGraphic.VertexCount - 1;
                for (int i = 0; i < count; ++i)
                {
                    yield return new EdgeHandle(this, i);
                }
            }
        }

        /// <summary>
        /// Fill-edge handles sit on the boundary polylines. The FillEdgePolyline wrappers use
        /// boundary points for hit tests but forward range edits to this path, so boundary index i
        /// changes center vertex i. In Remove brush mode no add handles are offered.
        /// </summary>
        private IEnumerable<SolmetorEditHandle> CreateFillEdgeHandles()
        {
            if (CanEdit(SolmetorEditFlags.FillEdgeAreaEdit) && mBrush.HasFlag(SolmetorEditBrushMode.FillEdgeArea))
            {
                FillEdgePolyline edge1Polyline = new FillEdgePolyline(this, Edge1VertexList.Select(v => v.Location), SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1);
                FillEdgePolyline edge2Polyline = new FillEdgePolyline(this, Edge2VertexList.Select(v => v.Location), SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2);

                foreach (SolmetorEditHandle edit1Handle in GetEditRangeHandles(edge1Polyline, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1))
                {
                    yield return edit1Handle;
                }

                foreach (SolmetorEditHandle edit2Handle in GetEditRangeHandles(edge2Polyline, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2))
                {
                    yield return edit2Handle;
                }

                if (!mBrush.HasFlag(SolmetorEditBrushMode.Remove))
                {
                    yield return GetAddRangeHandle(edge1Polyline, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1);
                    yield return GetAddRangeHandle(edge2Polyline, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2);
                }
            }
        }

        /// <summary>
        /// Mask handles work on the center path itself. As with fill edges, Remove mode offers only
        /// handles for existing ranges.
        /// </summary>
        private IEnumerable<SolmetorEditHandle> CreateMaskAreaHandles()
        {
            if (CanEdit(SolmetorEditFlags.MaskAreaEdit) && mBrush.HasFlag(SolmetorEditBrushMode.MaskArea))
            {
                foreach (SolmetorEditHandle handle in GetEditRangeHandles(this, SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore))
                {
                    yield return handle;
                }

                if (!mBrush.HasFlag(SolmetorEditBrushMode.Remove))
                {
                    yield return GetAddRangeHandle(this, SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore);
                }
            }
        }

        /// <summary>
        /// Returns at most one handle. The fill-edge brush is checked first, then the mask brush,
        /// then vertex selection when no brush is set and DrawShape is allowed.
        /// </summary>
        private AreaSelectionHandle CreateAreaSelectionHandle(VertexHandle[] vertexHandles)
        {
            bool areaSelectFillEdgeArea = CanEdit(SolmetorEditFlags.FillEdgeAreaEdit) && mBrush.HasFlag(SolmetorEditBrushMode.FillEdgeArea);
            bool areaSelectMaskArea = CanEdit(SolmetorEditFlags.MaskAreaEdit) && mBrush.HasFlag(SolmetorEditBrushMode.MaskArea);
            bool moveVerticesInArea = CanEdit(SolmetorEditFlags.DrawShape) && (mBrush == SolmetorEditBrushMode.None);

            AreaSelectionHandle handle = null;
            if (areaSelectFillEdgeArea)
            {
                handle = new AreaSelectionHandle(HandleFillEdgeAreaSelection);
            }
            else if (areaSelectMaskArea)
            {
                handle = new AreaSelectionHandle(HandleMaskAreaSelection);
            }
            else if (moveVerticesInArea)
            {
                handle = new AreaSelectionHandle(HandleMovePointsSelection)
                {
                    PrePaint = (buffer, context, p0, p1) => PaintSelectedVertices(handle, vertexHandles, buffer, context, p0, p1)
                };
            }

            return handle;
        }

        /// <summary>
        /// While a drag is in progress, temporarily marks each vertex handle inside the drag box as
        /// selected, paints it, and then restores its previous setting.
        /// </summary>
        private static void PaintSelectedVertices(AreaSelectionHandle handle, IList<VertexHandle> vertexHandles, ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorImageLocation? p0, SolmetorImageLocation? p1)
        {
            if (handle.IsAdjusting && p0 != null && p1 != null)
            {
                var privateArea = GraphicMath.GetBoundingBox(new[] { p0.Value, p1.Value });
                if (!privateArea.IsEmpty)
                {
                    foreach (VertexHandle v in vertexHandles)
                    {
                        bool alwaysDrawingSelected = v.AlwaysDrawSelected;
                        v.AlwaysDrawSelected = privateArea.Contains(v.GetLocation(context));
                        v.Paint(buffer, context);
                        v.AlwaysDrawSelected = alwaysDrawingSelected;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// In remove mode the requested flags are cleared and nothing is set; otherwise the flags
        /// are set and the exclusive ones cleared. An empty rectangle, with zero width or height,
        /// changes nothing.
        /// </summary>
        private void HandleSelectionArea(IEnumerable<SolmetorGraphicBeadPath.Vertex> vertices, SolmetorImageLocation p1, SolmetorImageLocation p2, SolmetorGraphicBeadPath.CaliperInspectionFlags flagsToSet, SolmetorGraphicBeadPath.CaliperInspectionFlags flagsToClear, bool remove)
        {
            Rectangle selectionArea = GraphicMath.GetBoundingBox(new[] { p1, p2 }).ToRectangle();
            if (!selectionArea.IsEmpty)
            {
                if (remove)
                {
                    flagsToClear = flagsToSet;
                    flagsToSet = SolmetorGraphicBeadPath.CaliperInspectionFlags.None;
                }

                // Points are tested from the given list, which may be a boundary, but results are
                // built from the center vertex at the same index.
                mGraphic.Vertices = SetInspectionFlagsInSelection(vertices.Select(v => v.Location), selectionArea, flagsToSet, flagsToClear);
            }
        }

        /// <summary>
        /// Pairs each point with the live center vertex at the same index and stops if the points
        /// outnumber the vertices. It runs lazily, when the graphic enumerates it. With flagsToSet
        /// FillEdge1 and flagsToClear Ignore, a selected Ignore vertex becomes FillEdge1.
        /// </summary>
        private IEnumerable<SolmetorGraphicBeadPath.Vertex> SetInspectionFlagsInSelection(IEnumerable<SolmetorImageLocation> points, Rectangle selectionArea, SolmetorGraphicBeadPath.CaliperInspectionFlags flagsToSet, SolmetorGraphicBeadPath.CaliperInspectionFlags flagsToClear)
        {
            int idx = 0;
            foreach (SolmetorImageLocation p in points)
            {
                SolmetorGraphicBeadPath.Vertex v = Vertices.ElementAtOrDefault(idx++);
                if (v == null)
                {
                    break;
                }

                // The point is rounded to whole pixels before the rectangle test.
                if (selectionArea.Contains(GraphicMath.RoundPoint(p)))
                {
                    yield return new SolmetorGraphicBeadPath.Vertex(v.Location, (v.Flags & ~flagsToClear) | flagsToSet);
                }
                else
                {
                    yield return v;
                }
            }
        }

        #region PolylineEditHandles.AreaSelectionHandle.SelectionHandler implementations

        /// <summary>
        /// Runs two passes. The first tests Edge1 points for FillEdge1, and the second tests Edge2
        /// points for FillEdge2. The second pass reads the vertices written by the first, so both
        /// results are kept.
        /// </summary>
        private void HandleFillEdgeAreaSelection(SolmetorImageLocation p0, SolmetorImageLocation p1)
        {
            bool remove = mBrush.HasFlag(SolmetorEditBrushMode.Remove);
            HandleSelectionArea(Edge1VertexList, p0, p1, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1, SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore, remove);
            HandleSelectionArea(Edge2VertexList, p0, p1, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2, SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore, remove);
        }

        /// <summary>
        /// Selection is tested on the center path. Setting Ignore clears FillEither; remove mode
        /// clears Ignore instead.
        /// </summary>
        private void HandleMaskAreaSelection(SolmetorImageLocation p0, SolmetorImageLocation p1)
        {
            bool remove = mBrush.HasFlag(SolmetorEditBrushMode.Remove);
            HandleSelectionArea(Vertices, p0, p1, SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore, SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEither, remove);
        }

        /// <summary>
        /// Deletes matching vertices in order until only MinVertexCount would remain; later matches
        /// are kept. With 6 vertices, a minimum of 3 and 5 matches, the first 3 matches go and 2
        /// stay. The list collects the vertices that remain, and it is written back only when the
        /// count changed.
        /// </summary>
        private void DeleteVertices(System.Func<SolmetorGraphicBeadPath.Vertex, bool> deletePredicate)
        {
            var deletedVertices = new List<SolmetorGraphicBeadPath.Vertex>();
            int minToDelete = mGraphic.VertexCount - mGraphic.MinVertexCount;
            foreach (SolmetorGraphicBeadPath.Vertex v in VertexList)
            {
                if (deletePredicate(v) && minToDelete > 0) 
                {
                    --minToDelete;
                }
                else
                {
                    deletedVertices.Add(v);
                }
            }
            if (mGraphic.VertexCount != deletedVertices.Count)
            {
                mGraphic.Vertices = deletedVertices;
            }
        }

        /// <summary>
        /// Deletes the vertices whose rounded location lies in the rectangle, subject to the
        /// minimum vertex count.
        /// </summary>
        private void HandleDeletePointsSelection(SolmetorImageLocation p0, SolmetorImageLocation p1)
        {
            Rectangle selectionArea = GraphicMath.GetBoundingBox(new[] { p0, p1 }).ToRectangle();
            if (!selectionArea.IsEmpty)
            {
                DeleteVertices(v => selectionArea.Contains(GraphicMath.RoundPoint(v.Location)));
            }
        }

        /// <summary>
        /// Replaces the selection with the vertices inside the rectangle. The rectangle is kept
        /// only if it selected something, so Adjust and PaintOrigin see an empty area otherwise.
        /// </summary>
        private void HandleMovePointsSelection(SolmetorImageLocation p0, SolmetorImageLocation p1)
        {
            EditData.ClearSelectedVertices();
            RectangleF area = GraphicMath.GetBoundingBox(new[] { p0, p1 });
            if (!area.IsEmpty)
            {
                // This query is lazy, but the SelectedVertices setter copies it into a list at
                // once.
                IEnumerable<int> selectedVertexIndices = Vertices
                    .Select((vertex, index) => new { vertex.Location, index })
                    .Where(vertex => area.Contains(vertex.Location))
                    .Select(vertex => vertex.index);
                EditData.SelectedVertices = selectedVertexIndices;
            }
            EditData.SelectionArea = EditData.SelectedVertices.Any() ? area : Rectangle.Empty;
        }

        #endregion

        /// <summary>
        /// A boundary polyline for fill-edge handles. It copies its points when constructed and
        /// forwards range edits and range lookups to the bead path, relying on boundary index i
        /// matching center vertex i.
        /// </summary>
        private class FillEdgePolyline : IEditablePolylineRange<SolmetorGraphicBeadPath.CaliperInspectionFlags>, IPolylineShape
        {
            private readonly SolmetorDisplayableBeadPath mBeadPath;
            private readonly SolmetorGraphicBeadPath.CaliperInspectionFlags mFlagMask;
            private readonly List<SolmetorImageLocation> mPoints = new List<SolmetorImageLocation>();

            public FillEdgePolyline(SolmetorDisplayableBeadPath beadPath, IEnumerable<SolmetorImageLocation> points, SolmetorGraphicBeadPath.CaliperInspectionFlags mask)
            {
                mBeadPath = beadPath;
                mFlagMask = mask;
                mPoints.AddRange(points);
            }

            public void AddRange(PolylineRange range, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
            {
                mBeadPath.AddRange(range, value);
            }

            public void UpdateRange(PolylineRange oldRange, PolylineRange newRange, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
            {
                mBeadPath.UpdateRange(oldRange, newRange, value);
            }

            public void ClearRange(PolylineRange range, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
            {
                mBeadPath.ClearRange(range, value);
            }

            public bool CanClearRange(PolylineRange range)
            {
                return mBeadPath.CanClearRange(range);
            }

            public int FindNearestVertex(SolmetorImageLocation location, float maxDistance, out float distance)
            {
                // Hit-tests against this wrapper's boundary points, not the center path.
                return SolmetorDisplayableBeadPath.FindNearestVertex(mPoints, location, maxDistance, out distance);
            }

            #region IPolylineShape
            ISolmetorEditableDisplayGraphic IPolylineShape.Graphic => mBeadPath;

            public bool IsClosed => mBeadPath.IsClosed;

            public int PointCount => mPoints.Count;

            public RectangleF BoundingBox => GraphicMath.GetBoundingBox(mPoints);

            public SolmetorImageLocation GetPoint(int pointIndex)
            {
                return mPoints[pointIndex];
            }

            #endregion

            public PolylineRange RangeFromIndex(int index, SolmetorGraphicBeadPath.CaliperInspectionFlags value)
            {
                return mBeadPath.RangeFromIndex(index, value);
            }
        }

        #endregion

        #region ISolmetorEditableBrushGraphic Implementation

        /// <summary>
        /// Holds the selected vertex indices and the selection rectangle. Clone copies the index
        /// list, so the copy and the original can change independently.
        /// </summary>
        private class BeadPathEditData : ICloneable
        {
            private readonly List<int> mSelectedVertices = new List<int>();

            public BeadPathEditData()
            {
            }

            public BeadPathEditData(BeadPathEditData other)
                : this()
            {
                mSelectedVertices.AddRange(other.SelectedVertices);
                SelectionArea = other.SelectionArea;
            }

            public object Clone()
            {
                return new BeadPathEditData(this);
            }

            public IEnumerable<int> SelectedVertices
            {
                get => mSelectedVertices;
                set
                {
                    // The setter empties the list before copying the new indices in.
                    mSelectedVertices.Clear();
                    mSelectedVertices.AddRange(value);
                }
            }

            public RectangleF SelectionArea { get; set; }

            /// <summary>
            /// Also resets the rectangle, so Adjust has nothing to shift afterwards.
            /// </summary>
            public void ClearSelectedVertices()
            {
                mSelectedVertices.Clear();
                SelectionArea = RectangleF.Empty;
            }
        }

        /// <summary>
        /// Created on first use and stored on the graphic. Edit data of any other type is replaced.
        /// </summary>
        private BeadPathEditData EditData
        {
            get
            {
                var editData = mGraphic.EditData as BeadPathEditData;
                if (editData == null)
                {
                    editData = new BeadPathEditData();
                    mGraphic.EditData = editData;
                }
                return editData;
            }
        }

        string ISolmetorEditableBrushGraphic.DisplayName => Display.Resources.InSightDisplay.BeadPathDisplayName;

        /// <summary>
        /// For each allowed area-edit type, yields an add mode and a remove mode.
        /// </summary>
        IEnumerable<SolmetorEditBrushMode> ISolmetorEditableBrushGraphic.GetModes()
        {
            if (CanEdit(SolmetorEditFlags.MaskAreaEdit))
            {
                yield return SolmetorEditBrushMode.MaskArea;
                yield return SolmetorEditBrushMode.Remove | SolmetorEditBrushMode.MaskArea;
            }

            if (CanEdit(SolmetorEditFlags.FillEdgeAreaEdit))
            {
                yield return SolmetorEditBrushMode.FillEdgeArea;
                yield return SolmetorEditBrushMode.Remove | SolmetorEditBrushMode.FillEdgeArea;
            }
        }

        /// <summary>
        /// Clears the selection on every mode change before storing the new brush, which handle
        /// creation and area selection then read.
        /// </summary>
        void ISolmetorEditableBrushGraphic.SetMode(SolmetorEditBrushMode mode)
        {
            EditData.ClearSelectedVertices();
            mBrush = mode;
        }

        #endregion

        /// <summary>
        /// Passed to the base constructor as the edit modes this graphic accepts.
        /// </summary>
        private static readonly SolmetorEditFlags[] sSupportedEditModes = new[]
        {
            SolmetorEditFlags.Adjust,
            SolmetorEditFlags.InsertVertex,
            SolmetorEditFlags.DrawShape,
            SolmetorEditFlags.DeleteVertex,
            SolmetorEditFlags.MaskAreaEdit,
            SolmetorEditFlags.FillEdgeAreaEdit,
        };

        #region private members

        #region mutable member variables

        /// <summary>
        /// The lazy caches behind VertexList, Edge1VertexList and Edge2VertexList. Null means
        /// rebuild on next read.
        /// </summary>
        private IReadOnlyList<SolmetorGraphicBeadPath.Vertex> mVertexList;
        private IReadOnlyList<SolmetorGraphicBeadPath.Vertex> mEdge1VertexList;
        private IReadOnlyList<SolmetorGraphicBeadPath.Vertex> mEdge2VertexList;
        private readonly PropertyChangedEventHandler mGraphicChangedHandler;

        #endregion

        #region editing

        /// <summary>
        /// Current brush, set only through SetMode. It decides which range handles exist and what
        /// an area selection does.
        /// </summary>
        private SolmetorEditBrushMode mBrush;

        #endregion
        
        #endregion
    }
}
