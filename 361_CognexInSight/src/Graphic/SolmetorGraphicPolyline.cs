using System;
using System.Collections.Generic;

namespace Cognex.InSight.Graphic
{
    // <summary>
    // Represents a list of points.
    // </summary>
    /// <summary>
    /// Represents a list of points.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("D746A694-2558-47ef-B476-30F420E8101F")]
    public sealed class SolmetorGraphicPolyline : SolmetorGraphic
    {
        #region Construction

        internal SolmetorGraphicPolyline(Cognex.InSight.Internal.IspReader br)
        { ReadBinary(br); }

        /// <summary>
        /// Constructs polyline graphic based on the specified polyline graphic.
        /// </summary>
        public SolmetorGraphicPolyline(SolmetorGraphicPolyline graphic)
            : base(graphic)
        {
            // The point array is shared by reference, so the copy and the original see the same
            // points.
            mPoints = graphic.mPoints;
        }

        /// <summary>
        /// Constructs a new polyline graphic consisting of the specifed points.
        /// </summary>
        /// <param name="cellLocation">The cell location of the polyline graphic.</param>
        /// <param name="points">The list of points for the polyline.</param>
        public SolmetorGraphicPolyline(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points)
            : base(cellLocation, null)
        {
            mPoints = points;
        }

        /// <summary>
        /// Constructs a new polyline graphic.
        /// </summary>
        public SolmetorGraphicPolyline()
        {
        }

        #endregion

        #region Initialization
        
        /// <summary>
        /// Initializes the polyline graphic attributes.
        /// </summary>
        /// <param name="cellRow">The row of the associated cell.</param>
        /// <param name="cellCol">The column of the associated cell.</param>
        /// <param name="points">The list of points for the polyline.</param>
        public void Initialize(int cellRow, int cellCol, SolmetorImageLocation[] points)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mPoints = points;
            OnPropertyChanged(null);
        }

        #endregion

        #region Overrides

        internal override object InternalClone()
        { return new SolmetorGraphicPolyline(this); }

        #endregion

        /// <summary>
        /// Gets the number of points in the polyline.
        /// </summary>
        public int NumPoints
        {
            get
            {
                // A default-constructed polyline has no array, so this null check prevents a
                // NullReferenceException.
                if (mPoints == null)
                    return 0;

                return mPoints.Length;
            }
        }

		/// <summary>
		/// Returns the array of points contained within the polyline.
		/// </summary>
		public SolmetorImageLocation[] GetPoints()
        { return mPoints; }

        #region Serialization

        internal override void ReadBinary(Cognex.InSight.Internal.IspReader br)
        {
            base.ReadBinary(br);
            int count = br.ReadInt32();
            // A negative count is rejected before looping; zero gives an empty array, not null.
            if (count < 0)
                throw new System.IO.InvalidDataException("Invalid polyline point count.");
            List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
            for (int i = 0; i < count; ++i)
            { points.Add(new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle())); }
            // Unlike the other graphics, the polyline has no label field in the stream.
            mPoints = points.ToArray();
        }

        #endregion

		#region Member Variables

        SolmetorImageLocation[] mPoints;
	
		#endregion
	}
}
