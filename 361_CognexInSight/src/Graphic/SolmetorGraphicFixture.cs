using System;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Represents a fixture transform in the image overlay.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("F277A0F0-4D66-4187-B441-A88CFA9BF933")]
    public sealed class SolmetorGraphicFixture : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Construction

        /// <summary>
        /// Reads the whole graphic from the camera stream; the field order in ReadBinary must match
        /// the protocol byte for byte.
        /// </summary>
        internal SolmetorGraphicFixture(Cognex.InSight.Internal.IspReader br)
        { ReadBinary(br); }

        /// <summary>
        /// Constructs a fixture transform graphic based on the specified graphic.
        /// </summary>
        public SolmetorGraphicFixture(SolmetorGraphicFixture graphic)
            : base(graphic)
        {
            // SolmetorImageLocation is copied by assignment here, and so are mEditFlags and
            // mEditBounds.
            mCenter = graphic.mCenter;
            mTheta = graphic.mTheta;
            mEditFlags = graphic.mEditFlags;
            mEditBounds = graphic.mEditBounds;
        }

        /// <summary>
        /// Constructs a new fixture transform graphic at the specified cell.
        /// </summary>
        /// <param name="cellLocation">The cell location for the fixture origin.</param>
        /// <param name="point">The location for the fixture transform center.</param>
        /// <param name="angle">The angle of the fixture transform.</param>
        /// <param name="label">The label associated with the fixture.</param>
        public SolmetorGraphicFixture(SolmetorCellLocation cellLocation, SolmetorImageLocation point, float angle, string label)
            : base(cellLocation, label)
        {
            mCenter = point;
            mTheta = angle;
        }

        /// <summary>
        /// Constructs a new fixture transform graphic with default attributes.
        /// </summary>
        public SolmetorGraphicFixture()
        {
            // Goes through Initialize, so CheckLock runs and a property change is raised even
            // during construction.
            Initialize(0, 0, 0, 0, 0, String.Empty);
        }

        #endregion

        #region Overrides

        internal override object InternalClone()
        { return new SolmetorGraphicFixture(this); }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the fixture transform attributes.
        /// </summary>
        /// <param name="cellRow">The row of the associated cell.</param>
        /// <param name="cellCol">The column of the associated cell.</param>
        /// <param name="pointRow">The vertical coordinate of the fixture transform.</param>
        /// <param name="pointCol">The horizontal coordinate of the fixture transform.</param>
        /// <param name="angle">The angle of the fixture transform.</param>
        /// <param name="label">The label associated with the fixture.</param>
        public void Initialize(int cellRow, int cellCol, float pointRow, float pointCol, float angle, string label)
        {
            // Every mutator calls CheckLock first so a locked graphic throws before any field is
            // touched, never leaving a half-updated state.
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mCenter = new SolmetorImageLocation(pointRow, pointCol);
            mTheta = angle;
            mLabel = label;
            // A null property name signals that all properties may have changed, since several
            // fields are replaced at once.
            OnPropertyChanged(null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the fixture transform attributes as a float value for PLC communication.
        /// </summary>
        /// <returns>Returns an array of floats containing fixture transform attributes in the following sequence: row, column, angle. This uses 3 floats 
        /// out of 4 available on the PLC. The fourth element is reserved.</returns>
        internal override float[] InternalData
        {
            get
            {
                // Three floats in the order row, column, angle; the PLC side expects this fixed
                // order and count.
                float[] data = new float[3];
                data[0] = (float)mCenter.Row;
                data[1] = (float)mCenter.Column;
                // The angle is passed through unchanged in degrees, with no conversion to radians.
                data[2] = (float)mTheta;
                return data;
            }
        }

        /// <summary>
        /// Gets or sets the fixture transformer center location.
        /// </summary>
        /// <value>A SolmetorImageLocation representing the fixture transformer center location.</value>
        public SolmetorImageLocation Center
        {
            get { return mCenter; }
            set
            {
                CheckLock();
                mCenter = value;
                OnPropertyChanged("Center");
            }
        }

        /// <summary>
        /// Gets or sets the angle in degrees.
        /// </summary>
        /// <value>The angle in degrees of the fixture.</value>
        public float Theta
        {
            get { return mTheta; }
            set
            {
                CheckLock();
                mTheta = value;
                OnPropertyChanged("Theta");
            }
        }

        /// <summary>
        /// Gets or sets edit flags.
        /// </summary>
        /// <value>A SolmetorEditFlags representing the possible graphic editing operations.</value>
        ///<remarks>
        /// Only SolmetorEditFlags.Location and SolmetorEditFlags.Rotation are valid values.
        ///</remarks>
        public SolmetorEditFlags EditFlags
        {
            get { return mEditFlags; }
            set
            {
                CheckLock();
                // Any flags other than Location and Rotation are masked away, so setting Size is
                // silently dropped rather than rejected.
                mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Rotation);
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
            // CheckCopy validates the source type before anything is overwritten; the base
            // CopyFrom then copies the shared attributes before the fixture fields.
            SolmetorGraphicFixture fixture = CheckCopy<SolmetorGraphicFixture>(source);
            CopyFrom(source);
            mCenter = fixture.mCenter;
            mTheta = fixture.mTheta;
            mEditFlags = fixture.mEditFlags;
            mEditBounds = fixture.mEditBounds;
            // Fields are written directly above, so a single null-name notification replaces the
            // per-property ones.
            OnPropertyChanged(null);
        }

        #endregion

        #region Serialization

        internal override void ReadBinary(Cognex.InSight.Internal.IspReader br)
        {
            // The base header comes first in the stream, then center row, center column, angle and
            // the label.
            base.ReadBinary(br);
            // Assigning the Row and Column members in place relies on mCenter being a field, not a
            // property returning a copy.
            mCenter.Row = br.ReadSingle();
            mCenter.Column = br.ReadSingle();
            mTheta = br.ReadSingle();
            mLabel = br.ReadLabel();
        }

        #endregion

        #region Member Variables

        SolmetorImageLocation mCenter;
        float mTheta;
        System.Drawing.Rectangle mEditBounds;
        SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Rotation;

        #endregion
    }
}
