using System;
using System.Collections.Generic;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
    /// This class represents a graphic indicating a collection of edges in an image
    /// of a certain radius and with a certain thickness. Edge SolmetorGraphicPoints are 
    /// displayed as filled or unfilled circles.
	/// </summary>
	[Serializable]
    [System.Runtime.InteropServices.Guid("7787367C-B39C-4d91-8EAD-7ABDFD5F7BDA")]
    public sealed class SolmetorGraphicEdgePoints : SolmetorGraphic
	{
        private bool mFilled;

        private SolmetorImageLocation[] mPoints;

        /// <summary>
        /// -1 remains when the message does not carry this value.
        /// </summary>
        private float mRadius = -1f;

        private int mLineThickness = -1;
        
        internal SolmetorGraphicEdgePoints(IspReader br, IspMsgType msgType)
		{
			ReadBinary(br, msgType);
		}

        /// <summary>
        /// Creates a new edge points graphic as a copy of an existing one.
        /// </summary>
        /// <param name="graphic">
        /// The edge points graphic to copy.
        /// </param>
        public SolmetorGraphicEdgePoints(SolmetorGraphicEdgePoints graphic)
            : base(graphic)
        {
            // Points are shared with the source, while the three scalar settings are copied.
            mPoints = graphic.mPoints;
            mFilled = graphic.mFilled;
            mRadius = graphic.mRadius;
            mLineThickness = graphic.mLineThickness;
        }

        /// <summary>
        /// Creates a new edge points graphic from the specified points.
        /// </summary>
        /// <param name="cellLocation">
        /// The row and column of the program cell this graphic is associated with.
        /// </param>
        /// <param name="points">
        /// An array points that define the point values for this graphic.
        /// </param>
        public SolmetorGraphicEdgePoints(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points)
            : base(cellLocation, (string)null)
        {
            mPoints = points;
        }

        public SolmetorGraphicEdgePoints()
        {
        }

        public void Initialize(int cellRow, int cellCol, SolmetorImageLocation[] points)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mPoints = points;
            OnPropertyChanged(null);
        }

		internal override object InternalClone()
		{
            return new SolmetorGraphicEdgePoints(this);
		}

        /// <summary>
        /// Gets the number of POINT in this graphic.
        /// </summary>
        public int NumPoints
        {
            get
            {
                return (mPoints == null) ? 0 : mPoints.Length;
            }
        }

        /// <summary>
        /// Returns an array of ImageLocation structures representing the position of the edge points.
        /// </summary>
        public SolmetorImageLocation[] GetPoints()
        {
            return mPoints; 
        }

        /// <summary>
        /// Indicate whether this graphic draws filled or not.
        /// </summary>
        public bool Filled
        {
          get { return mFilled; }
        }
        
        /// <summary>
        /// Gets the radius of each point representation.
        /// </summary>
        public float Radius
        {
          get { return mRadius; }
        }

        /// <summary>
        /// Gets the thickness of an unfilled point.
        /// </summary>
        public int LineThickness
        {
          get { return mLineThickness; }
        }
        
        /// <summary>
        /// Metadata floats come before the points in a fixed order: filled, radius, line thickness.
        /// Any extra values are read and discarded so the point data stays aligned, and missing
        /// ones leave the field defaults.
        /// </summary>
        private void ReadPointData(IspReader br, int pointCount, int metaDataCount)
        {
            // The first field of data indicates if the point is filled.
            int index = 1;
            if (index <= metaDataCount)
            {
                // Any value within 0.001 of zero counts as unfilled.
                mFilled = !SolmetorMath.AreEpsilonEqual(br.ReadSingle(), 0.0, 0.001);
                ++index;
            }
            if (index <= metaDataCount)
            {
              mRadius = br.ReadSingle();
              ++index;
            }
            if (index <= metaDataCount)
            {
              mLineThickness = (int)br.ReadSingle();
              ++index;
            }
            // Throw away all other metaData.
            while (index <= metaDataCount)
            {
                br.ReadSingle();
                ++index;
            }
            List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
            for (int i = 0; i < pointCount; ++i)
            {
                points.Add(new SolmetorImageLocation(
                  br.ReadSingle(),
                  br.ReadSingle()));
            }
            mPoints = points.ToArray();
        }
        
        private void ReadBinary(IspReader br, IspMsgType msgType)
        {
            ReadBinary(br);

            int pointCount = br.ReadInt32();
            // Only EdgePointsEx has a metadata count, sent as a float; plain EdgePoints has none.
            // Any other message type reads no points and leaves mPoints unchanged.
            if (msgType == IspMsgType.EdgePoints)
            {
              ReadPointData(br, pointCount, 0);
            }
            else if (msgType == IspMsgType.EdgePointsEx) 
            {
                int numMetaData = (int)br.ReadSingle();
                ReadPointData(br, pointCount, numMetaData);
            }
        }
	}
}
