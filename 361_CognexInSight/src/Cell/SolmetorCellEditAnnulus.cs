using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain an annular graphic.
    /// </summary>
    [Guid("D144B929-319A-45f6-B201-701544B86423")]
    [Serializable]
    public sealed class SolmetorCellEditAnnulus : SolmetorCellEditGraphic
    {
        private float mInnerRadius;
        private float mOuterRadius;
        private SolmetorImageLocation mCenter = new SolmetorImageLocation(0.0, 0.0);
        private string mText = "";

        internal SolmetorCellEditAnnulus()
        {
        }

        internal SolmetorCellEditAnnulus(SolmetorCellEditAnnulus cell)
            : base(cell)
        {
            mCenter = cell.mCenter;
            mInnerRadius = cell.mInnerRadius;
            mOuterRadius = cell.mOuterRadius;
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEditAnnulus(this);
        }

        /// <summary>
        /// Gets the location of the center of the annulus.
        /// </summary>
        public SolmetorImageLocation Center
        {
            get { return mCenter; }
        }

        /// <summary>
        /// Gets the inner radius of the annulus in image coordinates.
        /// </summary>
        public float InnerRadius
        {
            get { return mInnerRadius; }
        }

        /// <summary>
        /// Gets the outer radius of the annulus in image coordinates.
        /// </summary>
        public float OuterRadius
        {
            get { return mOuterRadius; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Returns the row, column, inner radius, and outer radius of the annulus which represents this cell.
        /// </summary>
        /// <returns>A string containing a serialized representation of the annulus geometry.</returns>
        public override string ToString()
        {
            return "EditAnnulus(" + mCenter.Row + "," + mCenter.Column + "," + mInnerRadius + "," + mOuterRadius + ")";
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // The flags word comes first, then the centre row, centre column, inner radius and
            // outer radius.
            base.Read(br);
            mCenter.Row = br.ReadSingle();
            mCenter.Column = br.ReadSingle();
            mInnerRadius = br.ReadSingle();
            mOuterRadius = br.ReadSingle();
            // When the length is zero or less, no label is read and the previous text remains.
            int textLength = br.ReadInt32();
            if (textLength > 0)
            {
                mText = br.ReadLabel();
            }
        }
    }
}
