using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;
using Cognex.InSight.Communication;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Closed polygon of vertices. It keeps a cached bounding box that every vertex change must
    /// clear through InvalidateSavedValues.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.GuidAttribute("3FAA0BB3-EECE-4793-839F-FF5CA390D260")]
    public sealed class SolmetorGraphicPolygon : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Constructors

        internal SolmetorGraphicPolygon(IspReader br)
        {
            ReadBinary(br);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPolygon class based on specified parameters.
        /// </summary>
        /// <param name="points">An array of locations that represent the vertices of the polygon.</param>
        /// <remarks>
        /// 
        /// When a graphic of this type is displayed, the vertices specified in the 
        /// Points property coordinates defined by the polygon.
        /// </remarks>
        public SolmetorGraphicPolygon(SolmetorImageLocation[] points)
        {
            // This constructor and the next leave the bounding-box cache untouched. That only
            // works because the cache starts empty on a new instance.
            mVertices.AddRange(points);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPolygon class based on an existing SolmetorGraphicPolygon.
        /// </summary>
        /// <param name="graphic">A SolmetorGraphicPolygon object used to create a new instance of the class.</param>
        public SolmetorGraphicPolygon(SolmetorGraphicPolygon graphic)
            : base(graphic)
        {
            // Copies the vertex values into this instance's own list, so later edits to either
            // polygon do not affect the other.
            mVertices.AddRange(graphic.PointList);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPolygon class based on specified parameters.
        /// </summary>
        /// <param name="cellLocation">The cell location for the graphic.</param>
        /// <param name="points">An array of locations that represent the vertices of the polygon.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// When a graphic of this type is displayed, the vertices specified in the Points property 
        /// coordinates defined by the polygon.
        /// </remarks>
        public SolmetorGraphicPolygon(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points, string label)
            : base(cellLocation, label)
        {
            mVertices.AddRange(points);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPolygon class with default values.
        /// </summary>
        public SolmetorGraphicPolygon()
        {
            // An empty vertex array is accepted here, but WriteBinary rejects fewer than three
            // vertices, so such a polygon cannot be sent until points are added.
            Initialize(0, 0, new SolmetorImageLocation[0], "");
        }

        /// <summary>
        /// Prepares a SolmetorGraphicPolygon for display with specified parameters.
        /// </summary>
        /// <param name="cellRow">The cell row location in the Composite Image where the graphic will be displayed.</param>
        /// <param name="cellCol">The cell column location in the Composite Image where the graphic will be displayed.</param>
        /// <param name="points">An array of locations that represent the vertices of the polygon.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// When a graphic of this type is displayed, the vertices specified in the Points property 
        /// coordinates defined by the polygon.
        /// </remarks>
        public void Initialize(int cellRow, int cellCol,
            SolmetorImageLocation[] points, string label)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mVertices.Clear();
            mVertices.AddRange(points);
            mLabel = label;
            InvalidateSavedValues();
            OnPropertyChanged(null);
        }

        #endregion Constructors

        #region Clone

        /// <summary>
        /// Creates a new Graphics Object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Graphics object that is a copy of this instance.</returns>
        internal override object InternalClone()
        {
            return new SolmetorGraphicPolygon(this);
        }

        /// <summary>
        /// Returns null. A polygon has no fixed-length float summary, so callers of InternalData
        /// must handle null.
        /// </summary>
        internal override float[] InternalData
        {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// Exposes the live internal list, not a copy. Changes made through it skip CheckLock,
        /// change notification and cache invalidation.
        /// </summary>
        [ComVisible(false)]
        internal List<SolmetorImageLocation> PointList
        {
            get { return mVertices; }
        }

        #region Public Properties

        /// <summary>
        /// A copy of the array of locations used to define the vertices of the polygon.
        /// </summary>
        public SolmetorImageLocation[] Points
        {
            // Returns a new array each time, so editing the returned array never changes the
            // polygon.
            get { return mVertices.ToArray(); }
            set
            {
                CheckLock();
                mVertices.Clear();
                // Existing vertices are cleared before the new ones are added, so the assignment
                // replaces them rather than appending. A null value throws inside AddRange after
                // the list is already cleared.
                mVertices.AddRange(value);
                InvalidateSavedValues();
                OnPropertyChanged(Strings.NL("Points"));
            }
        }

        /// <summary>
        /// Returns the number of vertices that make up the polygon.
        /// </summary>
        public int PointCount
        {
            get { return mVertices.Count; }
        }

        /// <summary>
        /// Returns the specified vertex of the polygon sequence.
        /// </summary>
        /// <param name="index">The index of the vertex.</param>
        public SolmetorImageLocation GetPoint(int index)
        {
            return mVertices[index];
        }

        /// <summary>
        /// Sets the specified vertex of the polygon sequence.
        /// </summary>
        /// <param name="index">The index of the vertex.</param>
        /// <param name="location">The location of the vertex.</param>
        public void SetPoint(int index, SolmetorImageLocation location)
        {
            CheckLock();
            mVertices[index] = location;
            InvalidateSavedValues();
            // SetPoint and InsertPoint both report the property name "SetPoint".
            OnPropertyChanged(Strings.NL("SetPoint"));
        }

        /// <summary>
        /// Inserts a vertex to the specified spot in the polygon sequence.
        /// </summary>
        /// <param name="index">The index of the vertex.</param>
        /// <param name="location">The location of the vertex.</param>
        public void InsertPoint(int index, SolmetorImageLocation location)
        {
            CheckLock();
            mVertices.Insert(index, location);
            InvalidateSavedValues();
            OnPropertyChanged(Strings.NL("SetPoint"));
        }

        /// <summary>
        /// Removes the specified vertex of the polygon sequence.
        /// </summary>
        /// <param name="index">The vertex index.</param>
        public void DeletePoint(int index)
        {
            CheckLock();
            // A polygon keeps at least three vertices. Deleting from a polygon of three or fewer
            // throws before anything is removed, so no notification is raised.
            if (mVertices.Count <= 3)
                throw new InvalidOperationException();

            mVertices.RemoveAt(index);

            InvalidateSavedValues();
            OnPropertyChanged(Strings.NL("DeletePoint"));
        }

        /// <summary>
        /// Returns the coordinates of a rectangle that encloses the
        /// vertex sequence.
        /// </summary>
        /// <returns>The bounding rectangle.</returns>
        public RectangleF BoundingBox
        {
            get
            {
                // RectangleF.Empty is used to mean "not yet computed". An empty vertex list also
                // produces Empty, so in that case the value is recalculated on every read.
                if (mBoundingBox == RectangleF.Empty)
                    mBoundingBox = CalcBoundingBox(mVertices);

                return mBoundingBox;
            }
        }

        /// <summary>
        /// Returns the area of the bounding rectangle.
        /// </summary>
        public double Area
        {
            get
            {
                RectangleF boundingbox = BoundingBox;
                // Width times height of the bounding box, not the area enclosed by the polygon.
                // For vertices (0,0), (0,9) and (9,0) the result is 10 × 10 = 100.
                return boundingbox.Width * BoundingBox.Height;
            }
        }



        // returns rect with corners expanded to make *inclusive* both points
        // and bounding rect.
        //
        private static RectangleF CalcBoundingBox(List<SolmetorImageLocation> points)
        {
            // With no points the result is Empty, and Area and Center then work from zero sizes.
            if (points.Count < 1)
                return RectangleF.Empty;

            float xmin, xmax, ymin, ymax;
            xmin = points[0].Column;
            xmax = points[0].Column;
            ymin = points[0].Row;
            ymax = points[0].Row;

            for (int indx = 1; indx < points.Count; indx++)
            {
                xmin = Math.Min(xmin, points[indx].Column);
                xmax = Math.Max(xmax, points[indx].Column);
                ymin = Math.Min(ymin, points[indx].Row);
                ymax = Math.Max(ymax, points[indx].Row);
            }

            // The plus 1 counts both end pixels. Columns running from 2 to 5 give a width of 4.
            return new RectangleF(xmin, ymin, xmax - xmin + 1, ymax - ymin + 1);
        }

        /// <summary>
        /// Returns the location of the center of the bounding rectangle.
        /// </summary>
        public SolmetorImageLocation Center
        {
            get
            {
                RectangleF boundingbox = BoundingBox;

                // The center is half the inclusive box size from its corner. Columns 2 to 5 give X
                // = 2 + 4/2 = 4, not 3.5.
                return new SolmetorImageLocation
                    (new PointF
                    {
                        Y = boundingbox.Y + boundingbox.Height / 2f,
                        X = boundingbox.X + boundingbox.Width / 2f
                    }
                    );
            }
        }

        /// <summary>
        /// Gets or sets the edit mode for the object being displayed in the Composite Image as part in an graphics object
        /// that is a child of an InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>A display value that specifies the edit mode.</value>
        /// <remarks>
        /// This property implements ISolmetorEditableGraphic.EditFlags to provide
        /// implementation-specific IspDisplay-Component behavior.
        /// </remarks>
        public SolmetorEditFlags EditFlags
        {
            get { return mEditFlags; }
            set
            {
                CheckLock();
                // The mask is the same set of flags as mValidEditFlags, so the two must be kept in
                // step.
                mEditFlags = value & (SolmetorEditFlags.Location
                                        | SolmetorEditFlags.Size
                                        | SolmetorEditFlags.Rotation
                                        | SolmetorEditFlags.AddItem
                                        | SolmetorEditFlags.DeleteItem
                                        | SolmetorEditFlags.EditItem);
                OnPropertyChanged(Strings.NL("EditFlags"));
            }
        }

        /// <summary>
        /// Gets or sets the edit mode bounding rectangle for the object being displayed in the Composite Image.
        /// </summary>
        /// <value>A System.Drawing.Rectangle object that specifies the bounds.</value>
        /// <remarks>
        /// This property implements ISolmetorEditableGraphic.EditBounds to provide
        /// implementation-specific IspDisplay-Component behavior.
        /// </remarks>
        public Rectangle EditBounds
        {
            get { return mEditBounds; }
            set
            {
                CheckLock();
                mEditBounds = value;
                OnPropertyChanged(Strings.NL("EditBounds"));
            }
        }

        SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
        {
            get { return mEditFlags; }
        }

        Rectangle ISolmetorEditableGraphic.EditBounds
        {
            get { return mEditBounds; }
        }

        #endregion Public Properties

        #region Public Methods

        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            mVertices.Clear();
            // Any previous vertices are discarded before the new list is read.
            mVertices.AddRange(SolmetorCellEditPolygon.ReadPointList(br));
            InvalidateSavedValues();
            // The label is present on the wire only when bit 256 of the header flags is set. If it
            // is not read, the previous mLabel stays.
            if ((Flags & 256) > 0)
                mLabel = br.ReadLabel();
        }

        /// <summary>
        /// Writes an edit-polygon event. The vertex count must be between 3 and 100 inclusive, or
        /// an exception is thrown before anything is written.
        /// </summary>
        internal override void WriteBinary(IspWriter bw)
        {
            if (mVertices.Count > 100)
                throw new ArgumentException(
                    Strings.PolygonMaximumPoints(100));
            if (mVertices.Count < 3)
                throw new ArgumentException(
                    Strings.PolygonMinimumPoints(3));

            short flags = 0x0000;
            // The length is five ints plus two floats per vertex. For 4 vertices that is 5×4 +
            // 4×2×4 = 52 bytes.
            int length = (5 * sizeof(int)) + (mVertices.Count * 2 * sizeof(float));
            bw.Compose(IspMsgType.EditPolygonEvent, flags, CellLocation, length);

            // Writes a leading 1, then the vertex count, then each vertex as row followed by
            // column.
            bw.Write(1u);
            bw.Write((uint)mVertices.Count);
            foreach (SolmetorImageLocation point in mVertices)
            {
                bw.Write((float)point.Row);
                bw.Write((float)point.Column);
            }
        }

        private void InvalidateSavedValues()
        {
            mBoundingBox = RectangleF.Empty;
        }

        #endregion Public Methods

        #region Private Member Variables
        const SolmetorEditFlags mValidEditFlags = SolmetorEditFlags.Location
                                           | SolmetorEditFlags.Size
                                           | SolmetorEditFlags.Rotation
                                           | SolmetorEditFlags.AddItem
                                           | SolmetorEditFlags.DeleteItem
                                           | SolmetorEditFlags.EditItem;


        // Edit mode fields
        private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location
                                        | SolmetorEditFlags.Size
                                        | SolmetorEditFlags.Rotation
                                        | SolmetorEditFlags.AddItem
                                        | SolmetorEditFlags.DeleteItem
                                        | SolmetorEditFlags.EditItem;

        private Rectangle mEditBounds;

        private RectangleF mBoundingBox = RectangleF.Empty;
        private readonly List<SolmetorImageLocation> mVertices = new List<SolmetorImageLocation>();

        #endregion Private Member Variables
    }
}
