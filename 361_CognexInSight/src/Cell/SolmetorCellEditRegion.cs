using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a rectangular graphic.
    /// </summary>
    [Guid("DDF7D0F0-5F2F-41e1-9110-7BB8E684C019")]
    [Serializable]
    public sealed class SolmetorCellEditRegion : SolmetorCellEditGraphic
    {
        private float mHigh;
        private float mWide;
        private float mAngle;
        private float mCurve;
        private SolmetorImageLocation mGraphicLocation = new SolmetorImageLocation(0.0, 0.0);
        private string mText = "";

        internal SolmetorCellEditRegion()
        {
        }

        internal SolmetorCellEditRegion(SolmetorCellEditRegion cell)
            : base(cell)
        {
            mGraphicLocation = cell.mGraphicLocation;
            mHigh = cell.mHigh;
            mWide = cell.mWide;
            mAngle = cell.mAngle;
            mCurve = cell.mCurve;
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEditRegion(this);
        }

        /// <summary>
        /// Gets the location of the region in image coordinates.
        /// </summary>
        public SolmetorImageLocation GraphicLocation
        {
            get { return mGraphicLocation; }
        }

        /// <summary>
        /// Gets the height of the region in image coordinates.
        /// </summary>
        public float Height
        {
            get { return mHigh; }
        }

        /// <summary>
        /// Gets the width of the region in image coordinates.
        /// </summary>
        public float Width
        {
            get { return mWide; }
        }

        /// <summary>
        /// Gets the angle of the region in image coordinates.
        /// </summary>
        public float Angle
        {
            get { return mAngle; }
        }

        /// <summary>
        /// Gets the curve of the region in image coordinates.
        /// </summary>
        public float Curve
        {
            get { return mCurve; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Returns the row, column, height, width, angle and curve of the region which represents this cell.
        /// </summary>
        /// <returns>A string containing a serialized representation of the region geometry.</returns>
        public override string ToString()
        {
            return "EditRegion(" + mGraphicLocation.Row + "," + mGraphicLocation.Column + "," + mHigh + "," + mWide + "," + mAngle + "," + mCurve + ")";
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // The flags word comes first, then six floats in this order: row, column, height,
            // width, angle, curve.
            base.Read(br);
            mGraphicLocation.Row = br.ReadSingle();
            mGraphicLocation.Column = br.ReadSingle();
            mHigh = br.ReadSingle();
            mWide = br.ReadSingle();
            mAngle = br.ReadSingle();
            mCurve = br.ReadSingle();
            // No label follows unless the length is positive, and in that case the text is left
            // unchanged.
            int textLength = br.ReadInt32();
            if (textLength > 0)
            {
                mText = br.ReadLabel();
            }
        }
    }
}
