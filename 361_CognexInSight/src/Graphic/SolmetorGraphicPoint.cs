using System;
using System.Drawing;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Represents graphic attributes of a point.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("AA6B1820-2EF1-4671-AA2B-A445D592B7A6")]
    public sealed class SolmetorGraphicPoint : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Construction

        internal SolmetorGraphicPoint(Cognex.InSight.Internal.IspReader br)
        { ReadBinary(br); }

        /// <summary>
        /// Constructs a new point graphic based on the specified graphic.
        /// </summary>
        /// <param name="graphic">The graphic attributes to use to initialize the new point graphic.</param>
        public SolmetorGraphicPoint(SolmetorGraphicPoint graphic)
            : base(graphic)
        {
            // Edit flags and bounds are copied along with the location.
            mLocation = graphic.mLocation;
            mEditBounds = graphic.mEditBounds;
            mEditFlags = graphic.mEditFlags;
        }

        /// <summary>
        /// Constructs a new point graphic at the specified cell.
        /// </summary>
        /// <param name="cellLocation">The location of the point referenced to the origin of the fixture.</param>
        /// <param name="location">The location of the point.</param>
        /// <param name="label">The label of the point.</param>
        public SolmetorGraphicPoint(SolmetorCellLocation cellLocation, SolmetorImageLocation location, string label)
            : base(cellLocation, label)
        {
            mLocation = location;
        }

        /// <summary>
        /// Constructs a new point graphic at the specified cell.
        /// </summary>
        public SolmetorGraphicPoint()
        {
            Initialize(0, 0, 0, 0, String.Empty);
        }

        #endregion

        #region Overrides

        internal override object InternalClone()
        { return new SolmetorGraphicPoint(this); }

        #endregion

        #region Initialization
        
        /// <summary>
        /// Initializes the point graphic attributes.
        /// </summary>
        /// <param name="cellRow">The row of the associated cell.</param>
        /// <param name="cellCol">The column of the associated cell.</param>
        /// <param name="pointRow">The vertical coordinate of the point.</param>
        /// <param name="pointCol">The horizontal coordinate of the point.</param>
        public void Initialize(int cellRow, int cellCol, float pointRow, float pointCol, string label)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mLocation = new SolmetorImageLocation(pointRow, pointCol);
            mLabel = label;
            OnPropertyChanged(null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the point attributes as an array of float values for PLC communication.
        /// </summary>
        /// <value>An array of floats containing point attributes in the following sequence: row, col. This uses 2 floats 
        /// out of 4 available on the PLC. The remaining elements are reserved.</value>
        internal override float[] InternalData
        {
            get
            {
                float[] data = new float[2];
                // Two floats, row then column, cast from the stored coordinates.
                data[0] = (float)mLocation.Row;
                data[1] = (float)mLocation.Column;
                return data;
            }
        }

        /// <summary>
        /// Gets or sets the location of the point.
        /// </summary>
        /// <value>A SolmetorImageLocation representing the location of the point.</value>
        public SolmetorImageLocation Location
        {
            get { return mLocation; }
            set
            {
                CheckLock();
                mLocation = value;
                OnPropertyChanged("Location");
            }
        }

        /// <summary>
        /// Gets or sets edit flags.
        /// </summary>
        /// <value>A SolmetorEditFlags representing the possible graphic editing operations.</value>
        ///<remarks>
        /// Only SolmetorEditFlags.Location valid value.
        ///</remarks>
        public SolmetorEditFlags EditFlags
        {
            get { return mEditFlags; }
            set
            {
                CheckLock();
                // Only Location is kept; any other flag is masked away.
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
            SolmetorGraphicPoint point = CheckCopy<SolmetorGraphicPoint>(source);
            CopyFrom(source);
            mLocation = point.mLocation;
            mEditBounds = point.EditBounds;
            mEditFlags = point.mEditFlags;
            OnPropertyChanged(null);
        }
        #endregion

        #region Serialization

        internal override void ReadBinary(Cognex.InSight.Internal.IspReader br)
        {
            base.ReadBinary(br);
            // Row then column, followed by the label; WriteBinary sends the coordinates back in
            // the same order.
            mLocation.Row = br.ReadSingle();
            mLocation.Column = br.ReadSingle();
            mLabel = br.ReadLabel();
        }

        internal override void WriteBinary(Cognex.InSight.Internal.IspWriter bw)
        {
            // The payload is declared as 8 * 4 bytes while only two floats are written after it.
            bw.Compose(Cognex.InSight.Internal.IspMsgType.EditPointEvent, 0, CellLocation, 8 * 4);
            bw.Write((float)mLocation.Row);
            bw.Write((float)mLocation.Column);
        }
        #endregion

        #region Member Variables

        SolmetorImageLocation mLocation;
        System.Drawing.Rectangle mEditBounds;
        SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location;

        #endregion
    }
}
