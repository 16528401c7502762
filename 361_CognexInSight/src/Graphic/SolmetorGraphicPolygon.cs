using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Provides information about a polygon region that is part of the InSight spreadsheet's image display graphics.
	/// </summary>
	/// <remarks>
	/// A polygon is drawn as an outline only, with the given point values corresponding to the corners of the polygon.
	/// There must be at least three points and no more than 100 points defined in the polygon.
	/// </remarks>
	[Serializable,
		Guid("3FAA0BB3-EECE-4793-839F-FF5CA390D260")
	]
	public sealed class SolmetorGraphicPolygon : SolmetorGraphic, ISolmetorEditableGraphic
	{
		/// <summary>
		/// EditBounds is copied by CopyFrom but not by the copy constructor.
		/// </summary>
		Rectangle mEditBounds;

		/// <summary>
		/// Cached bounding box. Empty means it is not yet calculated, so every change to the
		/// vertices must call InvalidateSavedValues.
		/// </summary>
		RectangleF mBoundingBox = RectangleF.Empty;
		/// <summary>
		/// Readonly, so the list is always the same object; changes replace its contents rather
		/// than the list itself.
		/// </summary>
		readonly List<SolmetorImageLocation> mVertices = new List<SolmetorImageLocation>();

		/// <summary>
		/// The EditFlags setter masks any requested flags down to this set.
		/// </summary>
		const SolmetorEditFlags mValidEditFlags = SolmetorEditFlags.Location
			| SolmetorEditFlags.Size
			| SolmetorEditFlags.Rotation
			| SolmetorEditFlags.AddItem
			| SolmetorEditFlags.DeleteItem
			| SolmetorEditFlags.EditItem;

		SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location
			| SolmetorEditFlags.Size
			| SolmetorEditFlags.Rotation
			| SolmetorEditFlags.AddItem
			| SolmetorEditFlags.DeleteItem
			| SolmetorEditFlags.EditItem;

		internal SolmetorGraphicPolygon(IspReader br)
		{
			ReadBinary(br);
		}

		/// <summary>
		/// Constructs a graphic element for a polygon.
		/// </summary>
		/// <param name="points">
		/// Collection of <see cref="SolmetorImageLocation"/> that define the corners of the polygon.
		/// </param>
		public SolmetorGraphicPolygon(SolmetorImageLocation[] points)
		{
			// Throws if points is null. The three-point minimum is not checked here; it is
			// enforced only by WriteBinary.
			mVertices.AddRange(points);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorGraphicPolygon"/> class with the properties in the provided
		/// <see cref="SolmetorGraphicPolygon"/> instance.
		/// </summary>
		/// <param name="graphic">The SolmetorGraphicPolygon instance from which to copy.</param>
		public SolmetorGraphicPolygon(SolmetorGraphicPolygon graphic)
			: base(graphic)
		{
			// Copies the vertex values into a new list, so later edits to either polygon do not
			// affect the other.
			mVertices.AddRange(graphic.PointList);
		}

		/// <summary>
		/// Creates an instance of the <see cref="SolmetorGraphicPolygon"/> class with the provided values.
		/// </summary>
		/// <param name="cellLocation">The spreadsheet location of the cell associated with this graphic element.</param>
		/// <param name="points">
		/// Collection of <see cref="SolmetorImageLocation"/> that define the corners of the polygon.
		/// </param>
		/// <param name="label">The label associated with this graphic element.</param>
		public SolmetorGraphicPolygon(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points, string label)
			: base(cellLocation, label)
		{
			mVertices.AddRange(points);
		}

		/// <summary>
		/// Creates an instance of the <see cref="SolmetorGraphicPolygon"/> class.
		/// </summary>
		/// <remarks>
		/// This initializes a valid instance of <see cref="SolmetorGraphicPolygon"/> with no vertices. This is useful with
		/// containers that require a default constructor, e.g.,
		/// <see cref="System.ComponentModel.BindingList{SolmetorGraphicPolygon}"/>.
		/// 
		/// Because the user interface for attached graphics does not activate provided graphics, you must at least call
		/// <see cref="Cognex.InSight.SolmetorInSight.UpdateAllGraphicElements()"/> 
		/// and <see cref="Cognex.InSight.SolmetorInSight.UpdateResults()"/> together to refresh the graphic overlay in the user interface.
		/// </remarks>
		public SolmetorGraphicPolygon()
		{
			// Starts with no vertices; this instance cannot be written to the sensor until it has
			// at least three.
			Initialize(0, 0, new SolmetorImageLocation[0], "");
		}

		/// <summary>
		/// Updates the properties of this <see cref="SolmetorGraphicPolygon"/> instance with the provided parameters.
		/// </summary>
		/// <param name="cellRow">
		/// <see cref="SolmetorCellLocation.Row"/> from the spreadsheet location of the cell associated with the graphic.
		/// </param>
		/// <param name="cellCol">
		/// <see cref="SolmetorCellLocation.Column"/> from the spreadsheet location of the cell associated with the graphic.
		/// </param>
		/// <param name="points">
		/// Collection of <see cref="SolmetorImageLocation"/> that define the corners of the polygon.
		/// </param>
		/// <param name="label">The label associated with this graphic element.</param>
		public void Initialize(int cellRow, int cellCol, SolmetorImageLocation[] points, string label)
		{
			CheckLock();
			mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			mVertices.Clear();
			mVertices.AddRange(points);
			mLabel = label;
			// Clears the cached bounding box so it is recalculated from the new vertices.
			InvalidateSavedValues();
            OnPropertyChanged(null);
		}

		internal override object InternalClone()
		{
			return new SolmetorGraphicPolygon(this);
		}

		/// <summary>
		/// Returns null, so callers of InternalData get no point array for a polygon.
		/// </summary>
		internal override float[] InternalData
		{
			get { return null; }
		}

        [ComVisible(false)]
        internal List<SolmetorImageLocation> PointList
        {
            // Returns the live list rather than a copy, so callers that change it bypass the lock
            // and the bounding-box reset.
            get { return mVertices; }
        }

        /// <summary>
        /// Gets or sets a collection of the vertices defining this polygon.
        /// </summary>
        /// <value>
        /// Collection of <see cref="SolmetorImageLocation"/> that define the vertices of the polygon.
        /// </value>
        public SolmetorImageLocation[] Points
		{
			// Returns a copy, so changing the array does not change the polygon.
			get { return mVertices.ToArray(); }
			set
			{
				CheckLock();
				mVertices.Clear();
				mVertices.AddRange(value);
				InvalidateSavedValues();
                OnPropertyChanged("Points");
			}
		}

		/// <summary>
		/// Gets the number of vertices this polygon contains.
		/// </summary>
		public int PointCount
		{
			get { return mVertices.Count; }
		}

		/// <summary>
		/// Returns the point at the specified index.
		/// </summary>
		/// <param name="index">The index of the point.</param>
		/// <returns><see cref="SolmetorImageLocation"/> of the point at the specified index.</returns>
		public SolmetorImageLocation GetPoint(int index)
		{
			return mVertices[index];
		}

		/// <summary>
		/// Sets the location of the vertex at the specified index.
		/// </summary>
		/// <param name="index">The index of the point.</param>
		/// <param name="location"><see cref="SolmetorImageLocation"/> of the point at the specified index.</param>
		public void SetPoint(int index, SolmetorImageLocation location)
		{
			CheckLock();
			mVertices[index] = location;
			InvalidateSavedValues();
            // Listeners receive the method name "SetPoint", not a property name.
            OnPropertyChanged("SetPoint");
		}

		/// <summary>
		/// Adds a vertex to the polygon.
		/// </summary>
		/// <param name="index">The index of the point.</param>
		/// <param name="location"><see cref="SolmetorImageLocation"/> of the point at the specified index.</param>
		public void InsertPoint(int index, SolmetorImageLocation location)
		{
			CheckLock();
			mVertices.Insert(index, location);
			InvalidateSavedValues();
            // An insert reports the same name as SetPoint, so listeners cannot tell the two apart.
            OnPropertyChanged("SetPoint");
		}

		/// <summary>
		/// Deletes the point at the specified index.
		/// </summary>
		/// <param name="index">The index of the point.</param>
		/// <exception cref="System.InvalidOperationException">
		/// The polygon must contain at least three vertices.
		/// </exception>
		public void DeletePoint(int index)
		{
			CheckLock();
			// Refuses to go below three vertices. The index is not checked first, so a bad index
			// on a 3-point polygon throws this exception rather than an out-of-range one.
			if (mVertices.Count <= 3)
			{
				throw new InvalidOperationException();
			}
			mVertices.RemoveAt(index);
			InvalidateSavedValues();
            OnPropertyChanged("DeletePoint");
		}

		/// <summary>
		/// Gets the enclosing bounding box for this polygon in image coordinates.
		/// </summary>
		public RectangleF BoundingBox
		{
			get
			{
				// A box whose calculated value is equal to Empty would be recalculated on every
				// call, but it would still be correct.
				if (mBoundingBox == RectangleF.Empty)
				{
					mBoundingBox = CalcBoundingBox(mVertices);
				}
				return mBoundingBox;
			}
		}

		/// <summary>
		/// Gets the enclosing bounding box area for this polygon in image coordinates.
		/// </summary>
		public double Area
		{
			// This is the area of the bounding box, not of the polygon. A right triangle with legs
			// 10 and 10 reports 11*11 = 121, not 50.
			get { return BoundingBox.Width * BoundingBox.Height; }
		}

		static RectangleF CalcBoundingBox(List<SolmetorImageLocation> points)
		{
			// With no vertices the box is Empty, so Area and Center are both based on zero.
			if (points.Count < 1)
			{
				return RectangleF.Empty;
			}

			float minx = points[0].Column;
			float maxx = points[0].Column;
			float miny = points[0].Row;
			float maxy = points[0].Row;
			for (int i = 1; i < points.Count; ++i)
			{
				minx = Math.Min(minx, points[i].Column);
				maxx = Math.Max(maxx, points[i].Column);
				miny = Math.Min(miny, points[i].Row);
				maxy = Math.Max(maxy, points[i].Row);
			}
			// One is added to each extent so the size counts pixels inclusively. Columns 2 to 5
			// give a width of 4, and a single point gives a box of 1 by 1.
			return new RectangleF(minx, miny, (float)(maxx - minx + 1), (float)(maxy - miny + 1));
		}

		/// <summary>
		/// Gets the centroid of the bounding box enclosing this polygon.
		/// </summary>
		public SolmetorImageLocation Center
		{
			get
			{
				RectangleF boundingBox = BoundingBox;
				// The centre is halfway across the +1 sized box, so a single point at column 2 has
				// its centre at column 2.5.
				return new SolmetorImageLocation((SolmetorImageLocation)new PointF
				{
					Y = boundingBox.Y + boundingBox.Height / 2f,
					X = boundingBox.X + boundingBox.Width / 2f
				});
			}
		}

        /// <summary>
        /// Gets or sets the selection flags used for graphic element visibility and editability.
		/// </summary>
		/// <remarks>
		/// Available selections are <see cref="SolmetorEditFlags.Location"/>, <see cref="SolmetorEditFlags.Size"/>,
		/// <see cref="SolmetorEditFlags.Rotation"/>, <see cref="SolmetorEditFlags.EditItem"/>, <see cref="SolmetorEditFlags.AddItem"/>,
		/// and <see cref="SolmetorEditFlags.DeleteItem"/>.
		/// </remarks>
		public SolmetorEditFlags EditFlags
		{
			get { return mEditFlags; }
			set
			{
				CheckLock();
				// Only flags in mValidEditFlags are kept; any others are dropped.
				mEditFlags = value & mValidEditFlags;
                OnPropertyChanged("EditFlags");
			}
		}

        /// <summary>
        /// Gets or sets the edit boundaries within the image overlay used for this graphic element.
        /// </summary>
        public Rectangle EditBounds
		{
			get { return mEditBounds; }
			set
			{
				CheckLock();
				mEditBounds = value;
                OnPropertyChanged("EditBounds");
			}
		}

		SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
		{
			get { return EditFlags; }
		}

		Rectangle ISolmetorEditableGraphic.EditBounds
		{
			get { return EditBounds; }
		}

		void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source)
		{
			SolmetorGraphicPolygon graphic = CheckCopy<SolmetorGraphicPolygon>(source);
			// Copies the base fields, then the vertices. The cached box is copied as well, so it
			// matches the new vertices without being recalculated.
			CopyFrom(source);
			mVertices.Clear();
			mVertices.AddRange(graphic.mVertices);
			mEditBounds = graphic.EditBounds;
			mEditFlags = graphic.mEditFlags;
			mBoundingBox = graphic.mBoundingBox;
            OnPropertyChanged(null);
		}

		internal override void ReadBinary(IspReader br)
		{
			base.ReadBinary(br);

			mVertices.Clear();
			mVertices.AddRange(SolmetorCellEditPolygon.ReadPointList(br));
			InvalidateSavedValues();

			// Bit 0x100 of the header flags shows a label follows the points; without it the label
			// is left unchanged.
			if ((Flags & 0x100) > 0)
			{
				mLabel = br.ReadLabel();
			}
		}

		internal override void WriteBinary(IspWriter bw)
		{
			// The sensor takes 3 to 100 vertices. Both limits are checked before Compose, so
			// nothing is written for an invalid polygon.
			if (mVertices.Count > 100)
			{
				throw new ArgumentException(String.Format(Resources.InSight.PolygonMaximumPoints, 100));
			}
			if (mVertices.Count < 3)
			{
				throw new ArgumentException(String.Format(Resources.InSight.PolygonMinimumPoints, 3));
			}

			short flags = 0;
			// The length is five 32-bit words plus one row and one column float per vertex. For 4
			// vertices this is 5*4 + 2*4*4 = 52 bytes.
			int length = (5 * sizeof(uint)) + (2 * mVertices.Count * sizeof(float));
			bw.Compose(IspMsgType.EditPolygonEvent, flags, CellLocation, length);

			// A fixed value of 1 is written ahead of the vertex count. It must stay in this
			// position to match the message layout.
			bw.Write(1u);
			bw.Write((uint)mVertices.Count);
			foreach (SolmetorImageLocation point in mVertices)
			{
				// Each vertex is written row first, then column, the same order used by the other
				// shapes.
				bw.Write(point.Row);
				bw.Write(point.Column);
			}
		}

		void InvalidateSavedValues()
		{
			mBoundingBox = RectangleF.Empty;
		}
	}
}
