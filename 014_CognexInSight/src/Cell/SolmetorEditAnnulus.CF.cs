using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <script>
    /// <usage levels="advanced" mode="argmatic">none</usage>
    /// </script>
    /// <summary>
    /// The cell which represents an edit annulus in SOLMETOR spreadsheet.
    /// </summary>
    /// <remarks>
    /// An annulus cell contains the center position, and inner and outer radius of the
    /// circle.
    /// </remarks>
    [Serializable()]
    [Guid("D144B929-319A-45f6-B201-701544B86423")]
    public sealed class SolmetorCellEditAnnulus : SolmetorCellEditGraphic
    {
        private float mInnerRadius = 0.0f;
        private float mOuterRadius = 0.0f;
        /// <summary>
        /// The center is a value copy, as with the other graphics. Read assigns its row and column
        /// directly.
        /// </summary>
        private SolmetorImageLocation mCenter = new SolmetorImageLocation(0.0, 0.0);

        private string mText = "";

        internal SolmetorCellEditAnnulus() : base()
        {
        }

        /// <summary>
        /// Text defaults to empty and is only replaced when the stream supplies a positive length.
        /// </summary>
        internal SolmetorCellEditAnnulus(SolmetorCellEditAnnulus cell) : base(cell)
        {
            mCenter = cell.mCenter;
            mInnerRadius = cell.mInnerRadius;
            mOuterRadius = cell.mOuterRadius;

            mText = cell.mText;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellEditAnnulus(this);
        }


        /// <script>
        /// <usage levels="advanced" mode="argmatic">row.value  - the row-coordinate of the annulus center.
        /// <para/>column.value  - the column-coordinate of the annulus center.
        /// </usage>
        /// <usage levels="advanced" mode="cvscript">.row  - the row-coordinate of the annulus center.
        /// <para/>.column  - the column-coordinate of the annulus center.
        /// </usage>
        /// </script>
        public SolmetorImageLocation Center
        {
            get { return mCenter; }
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">inner.value    - the inner radius of the annulus.</usage>
        /// </script>
        public float InnerRadius
        {
            get { return mInnerRadius; }
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">outer.value    - the outer radius of the annulus.</usage>
        /// </script>
        public float OuterRadius
        {
            get { return mOuterRadius; }
        }

        /// <summary>
        /// Returns the text representation of the value of the cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Returns a string representation of the value of the cell.
        /// </summary>
        /// <returns>A string representing the value of the cell.</returns>
        public override string ToString()
        {
          return "EditAnnulus(" + mCenter.Row + "," + mCenter.Column + "," + mInnerRadius + "," + mOuterRadius + ")";
        }

        /// <summary>
        /// The stream order is base header, center row, center column, inner radius, outer radius,
        /// text length, then an optional label. Nothing here checks that the inner radius is at
        /// most the outer radius.
        /// </summary>
        protected override void Read(IspReader br)
        {
            base.Read(br);

            mCenter.Row = br.ReadSingle();
            mCenter.Column = br.ReadSingle();
            mInnerRadius = br.ReadSingle();
            mOuterRadius = br.ReadSingle();

            // read the text field
            int dataLength = br.ReadInt32();
            // A zero or negative length skips the label and leaves the previous text unchanged.
            if (dataLength > 0)
                mText = br.ReadLabel();
        }
    }
}
