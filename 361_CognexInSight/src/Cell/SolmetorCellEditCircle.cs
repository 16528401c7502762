using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a circular graphic.
    /// </summary>
    [Guid("DE63E3CC-55BA-4a67-954B-54D39B976BBD")]
    [Serializable]
    public sealed class SolmetorCellEditCircle : SolmetorCellEditGraphic
    {
        private float mRadius;
        private SolmetorImageLocation mCenter = new SolmetorImageLocation(0.0, 0.0);
        private string mText = "";

        internal SolmetorCellEditCircle()
        {
        }

        internal SolmetorCellEditCircle(SolmetorCellEditCircle cell)
            : base(cell)
        {
            mCenter = cell.mCenter;
            mRadius = cell.mRadius;
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEditCircle(this);
        }

        /// <summary>
        /// Gets the location of the center of the circle.
        /// </summary>
        public SolmetorImageLocation Center
        {
            get { return mCenter; }
        }

        /// <summary>
        /// Gets the radius of the circle in image coordinates.
        /// </summary>
        public float Radius
        {
            get { return mRadius; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Returns the row, column, and radius of the circle which represents this cell.
        /// </summary>
        /// <returns>A string containing a serialized representation of the circle geometry.</returns>
        public override string ToString()
        {
            return "EditCircle(" + mCenter.Row + "," + mCenter.Column + "," + mRadius + ")";
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // The base class reads the edit-flags word first, so the geometry that follows starts
            // after it.
            base.Read(br);
            mCenter.Row = br.ReadSingle();
            mCenter.Column = br.ReadSingle();
            mRadius = br.ReadSingle();
            // The length word is only tested for being positive; ReadLabel works out the text's
            // extent itself. When the length is zero or less, no label bytes are read and the text
            // stays as it was.
            int textLength = br.ReadInt32();
            if (textLength > 0)
            {
                mText = br.ReadLabel();
            }
        }
    }
}
