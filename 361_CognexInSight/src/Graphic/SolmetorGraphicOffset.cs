using System;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Represents a fixture offset in the image overlay.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("4FC85944-FDC0-475d-9CD9-7FE9B00074DA")]
    public sealed class SolmetorGraphicOffset : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Construction

        internal SolmetorGraphicOffset(Cognex.InSight.Internal.IspReader br)
        { ReadBinary(br); }

        /// <summary>
        /// Constructs a new fixture offset graphic based on the specified graphic.
        /// </summary>
        public SolmetorGraphicOffset(SolmetorGraphicOffset graphic)
            : base(graphic)
        {
            mOffset = graphic.mOffset;
            mOrigin = graphic.mOrigin;
            mAngle = graphic.mAngle;
            mEditBounds = graphic.mEditBounds;
            mEditFlags = graphic.mEditFlags;
        }

        /// <summary>
        /// Constructs a new fixture offset graphic at the specified cell.
        /// </summary>
        /// <param name="cellLocation">The cell location for the fixture origin.</param>
        /// <param name="offset">The actual location for the fixture transform.</param>
        /// <param name="origin">The nominal location for the fixture transform.</param>
        /// <param name="angle">The angle of the fixture transform.</param>
        /// <param name="label">The label associated with the fixture.</param>
        public SolmetorGraphicOffset(SolmetorCellLocation cellLocation, SolmetorImageLocation offset, SolmetorImageLocation origin, float angle, string label)
            : base(cellLocation, label)
        {
            mOffset = offset;
            mOrigin = origin;
            mAngle = angle;
        }

        /// <summary>
        /// Constructs a new fixture offset graphic with default attributes.
        /// </summary>
        public SolmetorGraphicOffset()
        {
            Initialize(0, 0, 0, 0, 0, 0, 0, String.Empty);
        }

        #endregion

        #region Overrides

        internal override object InternalClone()
        { return new SolmetorGraphicOffset(this); }

        #endregion

        #region Initialization
        
        /// <summary>
        /// Initializes the point graphic attributes.
        /// </summary>
        /// <param name="cellRow">The row of the associated cell.</param>
        /// <param name="cellCol">The column of the associated cell.</param>
        /// <param name="offsetRow">The vertical coordinate of the actual fixture transform.</param>
        /// <param name="offsetCol">The horizontal coordinate of the actual fixture transform.</param>
        /// <param name="originRow">The vertical coordinate of the nominal fixture transform.</param>
        /// <param name="originCol">The horizontal coordinate of the nominal fixture transform.</param>
        /// <param name="angle">The angle, in degrees, of the fixture transform.</param>
        /// <param name="label">The label associated with the fixture.</param>
        public void Initialize(int cellRow, int cellCol, float offsetRow, float offsetCol, float originRow, float originCol, float angle, string label)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mOffset = new SolmetorImageLocation(offsetRow, offsetCol);
            mOrigin = new SolmetorImageLocation(originRow, originCol);
            mAngle = angle;
            mLabel = label;
            OnPropertyChanged(null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the fixture offset attributes as a float value for PLC communication.
        /// </summary>
        /// <returns>Returns an array of floats containing fixture attributes in the following sequence: row, col. This uses 2 floats 
        /// out of 4 available on the PLC. The remaining elements are reserved.</returns>
        internal override float[] InternalData
        {
            get
            {
                // Two floats: the offset rotated by the fixture angle and rounded to whole pixels.
                float[] data = new float[2];
                // KLUDGE: Calculate relative offset again.
                double offsetRow = mOffset.Row - mOrigin.Row;
                double offsetCol = mOffset.Column - mOrigin.Column;
                // The vector is rotated by converting it to a length and angle; mAngle is in
                // degrees and becomes radians here.
                double hypotenuse = Math.Sqrt(offsetRow * offsetRow + offsetCol * offsetCol);
                // Example: offset (row 3, col 4) from origin with angle 0 gives length 5 and
                // rotation atan2(3,4), so the output is row 3, col 4; with angle 90 it gives row
                // 4, col -3.
                double rotation = Math.Atan2(offsetRow, offsetCol) + mAngle * Math.PI / 180.0;
                double row = hypotenuse * Math.Sin(rotation);
                double column = hypotenuse * Math.Cos(rotation);
                // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                data[0] = (float)Math.Round(row);
                data[1] = (float)Math.Round(column);
                return data;
            }
        }

        /// <summary>
        /// Gets or sets the actual fixture offset.
        /// </summary>
        /// <value>The actual fixture offset.</value>
		public SolmetorImageLocation Offset
		{
            get { return mOffset; }
			set 
			{
                CheckLock();
				mOffset = value;
                OnPropertyChanged("Offset");
			}
		}

        /// <summary>
        /// Gets or sets the nominal fixture offset.
        /// </summary>
        /// <value>The nominal fixture offset.</value>
		public SolmetorImageLocation Origin
		{
            get { return mOrigin; }
			set 
			{
                CheckLock();
				mOrigin = value;
                OnPropertyChanged("Origin");
			}
		}

        /// <summary>
        /// Gets or sets the angle in degrees.
        /// </summary>
        /// <value>The angle in degrees of the fixture.</value>
		public float Angle
		{
			get { return mAngle; }
			set 
			{
                CheckLock();
				mAngle = value;
                OnPropertyChanged("Angle");
			}
		}

        /// <summary>
        /// Gets or sets edit flags.
        /// </summary>
        /// <value>A SolmetorEditFlags representing the possible graphic editing operations.</value>
        ///<remarks>
        /// Only SolmetorEditFlags.Location is a valid value.
        ///</remarks>
        public SolmetorEditFlags EditFlags
        {
            get { return mEditFlags; }
            set
            {
                CheckLock();
                // Only Location is kept; every other flag is masked away.
                mEditFlags = value & (SolmetorEditFlags.Location);
                OnPropertyChanged("EditFlags");
            }
        }

        /// <summary>
        /// Gets or sets the edit bounds of the graphic.
        /// </summary>
        /// <value>A Rectangle representing the edit bounds of the graphic.</value>
        public System.Drawing.Rectangle EditBounds
        {
            get { return mEditBounds; }
            set
            {
                CheckLock();
                mEditBounds = value;
                OnPropertyChanged("EditBounds");
            }
        }

        #endregion

        #region ISolmetorEdittableGraphic implementation

        Graphic.SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
        { get { return mEditFlags; } }

        System.Drawing.Rectangle ISolmetorEditableGraphic.EditBounds
        { get { return mEditBounds; } }

        void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source)
        {
            SolmetorGraphicOffset offset = CheckCopy<SolmetorGraphicOffset>(source);
            CopyFrom(source);
            mOffset = offset.mOffset;
            mOrigin = offset.mOrigin;
            mAngle = offset.mAngle;
            // Reads the public EditBounds getter; for this class it returns the same field.
            mEditBounds = offset.EditBounds;
            mEditFlags = offset.mEditFlags;
            OnPropertyChanged(null);
        }

        #endregion

        #region Serialization

        internal override void ReadBinary(Cognex.InSight.Internal.IspReader br)
        {
            base.ReadBinary(br);
            // Stream order: offset row, offset column, origin row, origin column, angle, label.
            mOffset.Row = br.ReadSingle();
            mOffset.Column = br.ReadSingle();
            mOrigin.Row = br.ReadSingle();
            mOrigin.Column = br.ReadSingle();
            mAngle = br.ReadSingle();
            mLabel = br.ReadLabel();
        }

        #endregion

        #region Member Variables

        SolmetorImageLocation mOffset;
        SolmetorImageLocation mOrigin;
        float mAngle;
        System.Drawing.Rectangle mEditBounds;
        SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location;

        #endregion
    }
}
