using System;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Communication;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Single crosshair point. It is read from and written back to the camera as an edit-point
    /// event. Only its location is editable.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.GuidAttribute("AA6B1820-2EF1-4671-AA2B-A445D592B7A6")]
    public sealed class SolmetorGraphicPoint : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Constructors

        internal SolmetorGraphicPoint(IspReader br)
        {
            ReadBinary(br);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPoint class based on an existing SolmetorGraphicPoint.
        /// </summary>
        /// <param name="graphic">A SolmetorGraphicPoint object used to create a new instance of the class.</param>
        public SolmetorGraphicPoint(SolmetorGraphicPoint graphic)
            : base(graphic)
        {
            // The location is copied by assignment, the same as in the other copy constructors.
            mLocation = graphic.mLocation;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPoint class based on specified parameters.
        /// </summary>
        /// <param name="cellLocation">The cell location for the graphic.</param>
        /// <param name="location">The location of the point in image-space coordinates.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// When a graphic of this type is displayed, the Location property is represented by a crosshair located at the Location property coordinates.
        /// </remarks>
        public SolmetorGraphicPoint(SolmetorCellLocation cellLocation,SolmetorImageLocation location, string label)
             : base(cellLocation, label)
        {
            mLocation = location;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicPoint class with default values.
        /// </summary>
        public SolmetorGraphicPoint()
        {
            Initialize(0, 0, 0, 0, "");
        }

        /// <summary>
        /// Prepares a SolmetorGraphicPoint for display with specified parameters.
        /// </summary>
        /// <param name="cellRow">The cell row location in the Composite Image where the graphic will be displayed.</param>
        /// <param name="cellCol">The cell column location in the Composite Image where the graphic will be displayed.</param>
        /// <param name="pointRow">The row represented by the point in image-space coordinates.</param>
        /// <param name="pointCol">The column represented by the point in image-space coordinates.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// When a graphic of this type is displayed, the Location property is represented by a crosshair located at the Location property coordinates.
        /// </remarks>
        public void Initialize(int cellRow, int cellCol,
            float pointRow, float pointCol, string label)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mLocation = new SolmetorImageLocation(pointRow, pointCol);
            mLabel = label;
            OnPropertyChanged(null);
        }

        #endregion Constructors


        #region Clone

        /// <summary>
        ///  Creates a new Graphics Object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Graphics object that is a copy of this instance.</returns>
        internal override object InternalClone()
        {
            return new SolmetorGraphicPoint(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Retrives an Array containing the Location of the SolmetorGraphicPoint.
        /// </summary>
        internal override float[] InternalData
        {
            // The data is {row, column}, the same order ReadBinary and WriteBinary use.
            get { return new float[] { (float)mLocation.Row, (float)mLocation.Column }; }
        }

        /// <summary>
        /// Gets or sets the location of the point in image-space coordinates that 
        /// is rendered when the object is displayed as a child of an InSight.Graphic.SolmetorGraphics 
        /// collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>An InSight.Graphic.SolmetorImageLocation object that specifies the row and column 
        /// in image space coordinates.</value>
        /// <remarks>
        /// When a graphic of this type is displayed, the Location property is represented 
        /// by a crosshair located at the Location property coordinates.
        /// </remarks>
        public SolmetorImageLocation Location
        {
            get { return mLocation; }
            set
            {
                CheckLock();
                mLocation = value;
                OnPropertyChanged(Strings.NL("Location"));
            }
        }

        /// <summary>
        /// Gets or sets the edit mode for the object being displayed in the Composite Image as part of an 
        /// <see cref="Cognex.InSight.Graphic.SolmetorGraphics"/> 
        /// collection that is a child of an InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>A display value that specifies the edit mode.</value>
        /// <remarks>
        /// This property implements <see cref="Cognex.InSight.Graphic.ISolmetorEditableGraphic"/>.EditFlags to provide
        /// implementation-specific IspDisplay-Component behavior.
        /// </remarks>
        public SolmetorEditFlags EditFlags
        {
            get { return mEditFlags; }
            set
            {
                CheckLock();
                // Only the Location flag survives the mask.
                mEditFlags = value & (SolmetorEditFlags.Location);
                OnPropertyChanged(Strings.NL("EditFlags"));
            }
        }

        /// <summary>
        /// Gets or sets the edit mode bounding rectangle for the object being displayed in the Composite Image.
        /// </summary>
        /// <value>A System.Drawing.Rectangle object that specifies the bounds.</value>
        /// <remarks>
        /// This property implements ISolmetorEditableGraphic.EditBounds to provide
        /// implementation-specific IspDisplay-Component behavior.
        /// </remarks>
        public Rectangle EditBounds
        {
            get { return mEditBounds; }
            set
            {
                CheckLock();
                mEditBounds = value;
                OnPropertyChanged(Strings.NL("EditBounds"));
            }
        }

        SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
        {
            get { return mEditFlags; }
        }

        Rectangle ISolmetorEditableGraphic.EditBounds
        {
            get { return mEditBounds; }
        }
        #endregion Properties

        #region Internal Methods

        /// <summary>
        /// Wire order is base header, row, column, then label.
        /// </summary>
        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            mLocation.Row = br.ReadSingle();
            mLocation.Column = br.ReadSingle();
            mLabel = br.ReadLabel();
        }

        /// <summary>
        /// Writes an edit-point event whose payload is only the row and column floats. The label
        /// and colors are not sent back to the camera.
        /// </summary>
        internal override void WriteBinary(IspWriter bw)
        {
            // The length 32 is passed as it stands. It is not derived from the two floats written
            // below, so it must be kept in step with the protocol by hand.
            bw.Compose(IspMsgType.EditPointEvent, 0, CellLocation, 32);
            // Row goes before column, the same order ReadBinary expects.
            bw.Write((float)mLocation.Row);
            bw.Write((float)mLocation.Column);
        }

        #endregion 

        #region Private Member Variables
        private SolmetorImageLocation mLocation;

        // Edit mode fields
        private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location;
        private Rectangle mEditBounds;

       #endregion Private Member Variables
    }
}
