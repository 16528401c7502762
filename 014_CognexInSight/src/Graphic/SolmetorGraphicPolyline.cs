using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Open chain of connected line segments. It is not editable and has no label, since the
    /// constructor passes null.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.GuidAttribute("D746A694-2558-47ef-B476-30F420E8101F")]
    public sealed class SolmetorGraphicPolyline : SolmetorGraphic
    {
        #region Constructors

        internal SolmetorGraphicPolyline(IspReader br)
        {
            ReadBinary(br);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPolyline class based on an existing SolmetorGraphicPolyline.
        /// </summary>
        /// <param name="graphic">A SolmetorGraphicPolyline object used to create a new instance of the class.</param>
        public SolmetorGraphicPolyline(SolmetorGraphicPolyline graphic)
            : base(graphic)
        {
            // The array reference is shared, not copied, so changing an element in one polyline
            // also changes it in the clone.
            mPoints = graphic.mPoints;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPolyline class based on specified parameters.
        /// </summary>
        /// <param name="cellLocation">The cell location for the graphic.</param>
        /// <param name="points">An array of locations that represent the vertices
        /// of the contiguously connected line segments.</param>
        public SolmetorGraphicPolyline(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points)
            : base(cellLocation, null)
        {
            // The caller's array is kept by reference, so the caller's later writes to it show up
            // in this graphic.
            mPoints = points;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPolyline class with default values.
        /// </summary>
        public SolmetorGraphicPolyline()
        {
        }

        /// <summary>
        /// Prepares a SolmetorGraphicPolyine for display with specified parameters.
        /// </summary>
        /// <param name="cellRow">The cell row location in the Composite Image
        /// where the graphic will be displayed.</param>
        /// <param name="cellCol">The cell column location in the Composite Image
        /// where the graphic will be displayed.</param>
        /// <param name="points">An array of locations that represent the vertices
        /// of the contiguously connected line segments.</param>
        public void Initialize(int cellRow, int cellCol,
            SolmetorImageLocation[] points)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mPoints = points;
            OnPropertyChanged(null);
        }

        #endregion Constructors

        /// <summary>
        /// Creates a new Graphics Object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Graphics object that is a copy of this instance.</returns>
        internal override object InternalClone()
        {
            return new SolmetorGraphicPolyline(this);
        }

        #region Public Properties

        /// <summary>
        /// Gets the number of points that specify the line segments that make up 
        /// the object when the object is displayed.
        /// </summary>
        /// <value>An integer that represents the number of points.</value>
        public int NumPoints
        {
            get
            {
                // The parameterless constructor leaves mPoints null, and the count is reported as
                // 0 in that case.
                if (mPoints == null)
                    return 0;
                return mPoints.Length;
            }
        }

        /// <summary>
        /// The array of image-space coordinates that define 
        /// the vertices that make up the line segments of the object.
        /// </summary>
        /// <returns>An array of image-space coordinates.</returns>
        public SolmetorImageLocation[] GetPoints()
        {
            // Returns the internal array itself, which may be null. Writing to it changes the
            // graphic without CheckLock or notification.
            return mPoints;
        }

        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            // The count comes from the message. A negative value is rejected as a format error,
            // while zero yields an empty array.
            int numPoints = br.ReadInt32();
            if (numPoints < 0)
                throw new FormatException();
            List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
            for (int ii = 0; ii < numPoints; ii++)
            {
                // Arguments are evaluated left to right, so the first float read is the row and
                // the second is the column.
                points.Add(new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle()));
            }
            mPoints = points.ToArray();
        }
        #endregion Public Properties

        #region Private Member Variables

        private SolmetorImageLocation[] mPoints;


        #endregion
    }
}
