using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a point graphic.
    /// </summary>
    [Guid("F05EF55D-DF5B-4837-99C9-A6925297CDD5")]
    [Serializable]
    public sealed class SolmetorCellEditPoint : SolmetorCellEditGraphic
    {
        private SolmetorImageLocation mGraphicLocation = new SolmetorImageLocation(0.0, 0.0);
        private string mText = "";

        internal SolmetorCellEditPoint()
        {
        }

        internal SolmetorCellEditPoint(SolmetorCellEditPoint cell)
            : base(cell)
        {
            mGraphicLocation = cell.mGraphicLocation;
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEditPoint(this);
        }

        /// <summary>
        /// The location of the point in image coordinates.
        /// </summary>
        public SolmetorImageLocation GraphicLocation
        {
            get { return mGraphicLocation; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Returns the row and column of the center of the EditPoint graphic.
        /// </summary>
        /// <returns>A string containing a serialized representation of the point geometry.</returns>
        public override string ToString()
        {
            return "EditPoint(" + mGraphicLocation.Row + "," + mGraphicLocation.Column + ")";
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // The flags word comes first, then the point's row and column as floats.
            base.Read(br);
            mGraphicLocation.Row = br.ReadSingle();
            mGraphicLocation.Column = br.ReadSingle();
            // The label is read only when the length is positive; otherwise the text keeps its
            // earlier value.
            int textLength = br.ReadInt32();
            if (textLength > 0)
            {
                mText = br.ReadLabel();
            }
        }
    }
}
