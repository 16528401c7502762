using System;
using System.Runtime.InteropServices;

using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// The cell which represents an edit point in SOLMETOR spreadsheet.
    /// </summary>
    [Serializable()]
    [Guid("F05EF55D-DF5B-4837-99C9-A6925297CDD5")]
    public sealed class SolmetorCellEditPoint : SolmetorCellEditGraphic
    {
        /// <summary>
        /// SolmetorImageLocation is copied by value in the copy constructor and filled field by field in
        /// Read, so it must stay a struct; as a class, a clone would share and overwrite the
        /// source's location.
        /// </summary>
        private SolmetorImageLocation mGraphicLocation = new SolmetorImageLocation(0.0, 0.0);
        private string mText = "";
          
        internal SolmetorCellEditPoint() : base()
        {
        }

        /// <summary>
        /// Copies the location and text. Base state is copied by the base constructor.
        /// </summary>
        internal SolmetorCellEditPoint(SolmetorCellEditPoint cell) : base(cell)
        {
          mGraphicLocation = cell.mGraphicLocation;
          mText = cell.mText;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellEditPoint(this);
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">location.x  - the x-coordinate of the graphic point.
        /// <para/>location.y  - the y-coordinate of the graphic point.
        /// </usage>
        /// <usage levels="advanced" mode="cvscript">.row   - the row-coordinate of the graphic point.
        /// <para/>.column  - the column-coordinate of the graphic point.
        /// </usage>
        /// </script>
        public SolmetorImageLocation GraphicLocation
        {
            get
            {
                return mGraphicLocation;
            }
        }

        /// <summary>
        /// Returns the string representation of the value of the cell.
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
          return "EditPoint(" + mGraphicLocation.Row + "," + mGraphicLocation.Column + ")";
        }

        /// <summary>
        /// Field order is fixed by the stream: base header, row, column, a text length, then the
        /// label only when that length is positive. A zero or negative length leaves the previous
        /// text unchanged.
        /// </summary>
        protected override void Read(IspReader br)
        {
          base.Read(br);
          // Row is read before column, and each value is a 4-byte float.
          mGraphicLocation.Row = br.ReadSingle();
          mGraphicLocation.Column = br.ReadSingle();

          // read the text field
          int dataLength = br.ReadInt32();
          if (dataLength > 0)
              mText = br.ReadLabel();
        }
    }

    /// <summary>
    /// The cell which represents an edit polygon in SOLMETOR spreadsheet.
    /// </summary>
    [Serializable()]
    [Guid("54C9D42F-711C-484f-B1F0-CDEF9791D9EE")]
    public sealed class SolmetorCellEditPolygon : SolmetorCellEditGraphic
    {
        /// <summary>
        /// This stays null until Read or a copy runs. After Read it is never null, because
        /// ReadPointList returns an empty array for unsupported point data.
        /// </summary>
        SolmetorImageLocation[] mVertices = null;
        private string mText = "";
        internal SolmetorCellEditPolygon() : base()
        {
        }

        /// <summary>
        /// The vertices are copied into a new array, so changing the clone's points does not change
        /// the source.
        /// </summary>
        internal SolmetorCellEditPolygon(SolmetorCellEditPolygon cell) : base(cell)
        {
            mText = cell.mText;
            if (cell.Points != null)
            {
                mVertices = new SolmetorImageLocation[cell.Points.Length];
                for (int i = 0; i < cell.Points.Length; i++)
                    mVertices[i] = new SolmetorImageLocation(cell.Points[i]);
            }
        }

        internal override object InternalClone()
        {
            return new SolmetorCellEditPolygon(this);
        }

        /// <summary>
        /// Returns the string representation of the value of the cell.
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
            return "EditPolygon()";
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">outputPalette.uValue10 - the vertices of the edit polygon graphic.</usage>
        /// </script>
        public SolmetorImageLocation[] Points
        {
            get
            {
              return mVertices;
            }
        }
        

        /// <summary>
        /// The text flag comes before the point list, but the label itself follows the points.
        /// Reading the label earlier would misalign the stream.
        /// </summary>
        protected override void Read(IspReader br)
        {
          base.Read(br);
          int hasTextString = br.ReadInt32();
          mVertices = ReadPointList(br);
          // read the text field
          if (hasTextString > 0)
              mText = br.ReadLabel();
        }

        /// <summary>
        /// Reads a type word, a count, and then count pairs of (row, column) floats. For any type
        /// other than 1, an empty array is returned and nothing more is consumed, so any remaining
        /// bytes stay in the stream.
        /// </summary>
        public static SolmetorImageLocation[] ReadPointList(IspReader br)
        {
            uint ptsType = br.ReadUInt32();
            if (ptsType != 1) // Points only, no mask
                return new SolmetorImageLocation[0];
            int num = br.ReadInt32();
            // Bounds the count by the bytes left before allocating. For example, 80 remaining
            // bytes allow at most 80 / 8 = 10 points; a negative count or a larger one throws
            // before any allocation.
            long remainingDataSize = br.BaseStream.Length - br.BaseStream.Position;
            if (num < 0 || num > remainingDataSize / (2 * sizeof(float)))
                throw new System.IO.EndOfStreamException();
            SolmetorImageLocation[] solmetorPointList = new SolmetorImageLocation[num];

            for (int i = 0; i < num; i++)
            {
                solmetorPointList[i].Row = br.ReadSingle();
                solmetorPointList[i].Column = br.ReadSingle();
            }

            return solmetorPointList;
        }
    }

    /// <summary>
    /// The cell which represents an edit polyline path in SOLMETOR spreadsheet.
    /// </summary>
    [Serializable()]
    [Guid("801F3466-FDFB-4d85-82E7-47C87D435162")]
    public sealed class SolmetorCellEditPolylinePath : SolmetorCellEditGraphic
    {
        /// <summary>
        /// This is null until Read or a copy runs. The copy constructor keeps null as null.
        /// </summary>
        SolmetorCompositeSubregion[] mSubregionList;
        private string mText = string.Empty;

        internal SolmetorCellEditPolylinePath() : base()
        {
        }
        /// <summary>
        /// Each subregion is copied through its own copy constructor, so the clone does not share
        /// the subregion array with the source.
        /// </summary>
        internal SolmetorCellEditPolylinePath(SolmetorCellEditPolylinePath cell) : base(cell)
        {
            mText = cell.mText;
            if (cell.Subregions != null)
            {
                mSubregionList = new SolmetorCompositeSubregion[cell.Subregions.Length];
                for (int i = 0; i < cell.Subregions.Length; i++)
                    mSubregionList[i] = new SolmetorCompositeSubregion(cell.Subregions[i]);
            }
        }

        internal override object InternalClone()
        {
            return new SolmetorCellEditPolylinePath(this);
        }

        /// <summary>
        /// Returns the string representation of the value of the cell.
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
            return "EditPolylinePath()";
        }

        public SolmetorCompositeSubregion[] Subregions
        {
            get
            {
                return mSubregionList;
            }
        }

        /// <summary>
        /// Unlike the point and polygon readers, text is reset to empty when the flag is zero, so a
        /// reread never keeps an earlier label.
        /// </summary>
        protected override void Read(IspReader br)
        {
            base.Read(br);
            int hasTextString = br.ReadInt32();
            // The subregion count comes before the label, while the subregion data comes after it.
            uint numSubregions = br.ReadUInt32();
            if (hasTextString > 0)
                mText = br.ReadLabel();
            else
                mText = string.Empty;
            mSubregionList = SolmetorCompositeRegionEditor.ReadSubRegionList(br, numSubregions);
        }

    }


    /// <summary>
    /// The cell which represents an edit region in SOLMETOR spreadsheet.
    /// </summary>
    /// <remarks>
    /// A region cell contains the center position, length, width, angle, and
    /// curvature of the region.
    /// </remarks>
    [Serializable()]
    [Guid("DDF7D0F0-5F2F-41e1-9110-7BB8E684C019")]
    public sealed class SolmetorCellEditRegion : SolmetorCellEditGraphic
    {
        private float mHigh = 0.0f;
        private float mWide = 0.0f;
        private float mAngle = 0.0f;
        private float mCurve = 0.0f;
        /// <summary>
        /// Same value-copy rule as the point cell: SolmetorImageLocation must be a struct for Read and
        /// the copy constructor to work as written.
        /// </summary>
        private SolmetorImageLocation mGraphicLocation = new SolmetorImageLocation(0.0, 0.0);
        private string mText = "";

        internal SolmetorCellEditRegion() : base()
        {
        }

        internal SolmetorCellEditRegion(SolmetorCellEditRegion cell) : base(cell)
        {
          mGraphicLocation = cell.mGraphicLocation;
          mHigh = cell.mHigh;
          mWide = cell.mWide;
          mAngle = cell.mAngle;
          mCurve = cell.mCurve;
          mText = cell.mText;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellEditRegion(this);
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">location.x  - the x-coordinate of the graphic point.
        /// <para/>location.y  - the y-coordinate of the graphic point.
        /// </usage>
        /// <usage levels="advanced" mode="cvscript">.row   - the row-coordinate of the graphic point.
        /// <para/>.column  - the column-coordinate of the graphic point.
        /// </usage>
        /// </script>
        public SolmetorImageLocation GraphicLocation
        {
            get
            {
                return mGraphicLocation;
            }
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">high.value     - the height of an edit region graphic.</usage>
        /// </script>
        /// <summary>
        /// Returns a value that indicates the height, or maximum y-ordinate, of the parameter in the coordinate system.
        /// </summary>
        /// <value>Numeric value that indicates the height, or maximum y-ordinate, of the parameter in the coordinate system.</value>
        public float Height
        {
            get { return mHigh; }
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">wide.value     - the width of an edit region graphic.</usage>
        /// </script>
        /// <summary>
        /// Returns a value that indicates the width, or maximum x-ordinate, of the parameter in the coordinate system.
        /// </summary>
        /// <value>Numeric value that indicates the width, or maximum x-ordinate, of the parameter in the coordinate system.</value>
        public float Width
        {
            get { return mWide; }
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">angle.value    - the angle of the edit region in degrees.</usage>
        /// </script>
        /// <summary>
        /// Returns a value that indicates the angle, in degrees, of the parameter in the coordinate system.
        /// </summary>
        /// <value>Numeric value that indicates the angle, in degrees, of the parameter in the coordinate system.</value>
        public float Angle
        {
            get { return mAngle; }
        }

        /// <script>
        /// <usage levels="advanced" mode="argmatic">curve.value    - the curvature of the edit region.</usage>
        /// </script>
        public float Curve
        {
            get { return mCurve; }
        }

        /// <summary>
        /// Returns the string representation of the value of the cell.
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
          return "EditRegion(" + mGraphicLocation.Row + "," + mGraphicLocation.Column + "," + mHigh + "," + mWide + "," + mAngle + "," + mCurve + ")";
        }


        /// <summary>
        /// The stream order is row, column, height, width, angle, curve, text length, then an
        /// optional label. ToString prints the values in that same order.
        /// </summary>
        protected override void Read(IspReader br)
        {
          base.Read(br);

          mGraphicLocation.Row = br.ReadSingle();
          mGraphicLocation.Column = br.ReadSingle();
          mHigh = br.ReadSingle();
          mWide = br.ReadSingle();
          mAngle = br.ReadSingle();
          mCurve = br.ReadSingle();

          // read the text field
          int dataLength = br.ReadInt32();
          if (dataLength > 0)
              mText = br.ReadLabel();
        }
    }
}
