using System;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Ring between two radii around a center. Only location and size are editable.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.GuidAttribute("C95BAB3F-96EE-4a5d-87A5-47D6CA95371E")]
    public sealed class SolmetorGraphicAnnulus : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Constructors

        internal SolmetorGraphicAnnulus(IspReader br)
        {
            ReadBinary(br);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicAnnulus class based on an existing SolmetorGraphicAnnulus.
        /// </summary>
        /// <param name="graphic">A SolmetorGraphicAnnulus object used to create a new instance of the class.</param>
        public SolmetorGraphicAnnulus(SolmetorGraphicAnnulus graphic)
            : base(graphic)
        {
            // The radii are copied as they are, without the reordering ReadBinary applies.
            mCenter = graphic.mCenter;
            mInnerRadius = graphic.mInnerRadius;
            mOuterRadius = graphic.mOuterRadius;
            mEditFlags = graphic.mEditFlags;
            mEditBounds = graphic.mEditBounds;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicAnnulus class based on specified parameters.
        /// </summary>
        /// <param name="cell">The cell location for the graphic.</param>
        /// <param name="center">The center of the annulus in image-space coordinates.</param>
        /// <param name="innerRadius">The inner radius of the annulus in image-space coordinates.</param>
        /// <param name="outerRadius">The outer radius of the annulus in image-space coordinates.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        public SolmetorGraphicAnnulus(SolmetorCellLocation cell, SolmetorImageLocation center, float innerRadius, float outerRadius, string label)
             : base(cell, label)
        {
            mCenter = center;
            mInnerRadius = innerRadius;
            mOuterRadius = outerRadius;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicAnnulus class with default values.
        /// </summary>
        public SolmetorGraphicAnnulus()
        {
            Initialize(0, 0, 0, 0, 0, 0, "");
        }

        /// <summary>
        /// Prepares a SolmetorGraphicAnnulus for display with specified parameters.
        /// </summary>
        /// <param name="cellRow">The cell row location in the Composite Image where the graphic will be displayed.</param>
        /// <param name="cellCol">The cell column location in the Composite Image where the graphic will be displayed.</param>
        /// <param name="centerRow">The row in the Composite Image that the center will represent.</param>
        /// <param name="centerCol">The column in the Composite Image that the center will represent.</param>
        /// <param name="innerRadius">The inner radius of the annulus in image-space coordinates.</param>
        /// <param name="outerRadius">The outer radius of the annulus in image-space coordinates.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        public void Initialize(int cellRow, int cellCol,
            float centerRow, float centerCol, float innerRadius, float outerRadius, string label)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mCenter = new SolmetorImageLocation(centerRow, centerCol);
            mInnerRadius = innerRadius;
            mOuterRadius = outerRadius;
            mLabel = label;
            OnPropertyChanged(null);
        }

        #endregion Constructors

        #region Clone

        /// <summary>
        /// Creates a new Graphics Object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Graphics object that is a copy of this instance.</returns>
        internal override object InternalClone()
        {
            return new SolmetorGraphicAnnulus(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the center of the annulus that is rendered when the object is displayed as a child of an 
        /// InSight.Graphic.SolmetorGraphics collection that is a descendant of a InSight.Display.IspDisplay 
        /// control.
        /// </summary>
        /// <value>An InSight.Graphic.SolmetorImageLocation object that specifies the center of the circle
        /// in image-space coordinates.</value>
        public SolmetorImageLocation Center
        {
            get { return mCenter; }
            set
            {
                CheckLock();
                mCenter = value;
                OnPropertyChanged(Strings.NL("Center"));
            }
        }

        /// <summary>
        /// Gets or sets the inner radius of the annulus that is rendered when the object 
        /// is displayed as a child of an InSight.Graphic.SolmetorGraphics collection 
        /// that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>A float that represents the radius of the inner circle bounding an annulus, in image-space coordinates.</value>
        public float InnerRadius
        {
            get { return mInnerRadius; }
            set
            {
                CheckLock();
                mInnerRadius = value;
                OnPropertyChanged(Strings.NL("InnerRadius"));
            }
        }

        /// <summary>
        /// Gets or sets the outer radius of the annulus that is rendered when the object 
        /// is displayed as a child of an InSight.Graphic.SolmetorGraphics collection 
        /// that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>A float that represents the radius of the outer circle bounding an annulus, in image-space coordinates.</value>
        public float OuterRadius
        {
            get { return mOuterRadius; }
            set
            {
                CheckLock();
                mOuterRadius = value;
                OnPropertyChanged(Strings.NL("OuterRadius"));
            }
        }

        /// <summary>
        /// Gets or sets the edit mode for the object being displayed in the Composite Image as part in an graphics object
        /// that is a child of an InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>A display value that specifies the edit mode.</value>
        /// <remarks>
        /// This property implements ISolmetorEditableGraphic.EditFlags to provide
        /// implementation-specific IspDisplay-Component behavior.
        /// </remarks>
        public SolmetorEditFlags EditFlags
        {
            get { return mEditFlags; }
            set
            {
                CheckLock();
                // Only Location and Size survive the mask.
                mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size);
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

        /// <summary>
        /// Retrives an Array containing the Center, InnerRadius, OuterRadius of the SolmetorGraphicAnnulus.
        /// </summary>
        internal override float[] InternalData
        {
            get
                { 
                    // Order is row, column, inner radius, outer radius.
                    return new float[] { (float)mCenter.Row, (float)mCenter.Column, (float)mInnerRadius, 
                    (float)mOuterRadius};
                }
        }

        #endregion Properties

        #region InternalMethods

        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            mCenter.Row = br.ReadSingle();
            mCenter.Column = br.ReadSingle();
            float r1 = br.ReadSingle();
            float r2 = br.ReadSingle();

            // The wire values are sorted so the smaller one becomes the inner radius. Reading 8
            // then 3 gives inner 3 and outer 8. The setters and Initialize do no such sorting.
            if (r1 < r2)
            {
                mInnerRadius = r1;
                mOuterRadius = r2;
            }
            else
            {
                mInnerRadius = r2;
                mOuterRadius = r1;
            }

            mLabel = br.ReadLabel();
        }

        /// <summary>
        /// Writes an edit-annulus event with center row, center column, inner radius, then outer
        /// radius. The radii are written as stored, so an inner radius larger than the outer one is
        /// sent unchanged.
        /// </summary>
        internal override void WriteBinary(IspWriter bw)
        {
            bw.Compose(IspMsgType.EditAnnulusEvent, 0, CellLocation, 32);
            bw.Write((float)mCenter.Row);
            bw.Write((float)mCenter.Column);
            bw.Write((float)mInnerRadius);
            bw.Write((float)mOuterRadius);
        }
        #endregion

        #region Private Member Variables
        private SolmetorImageLocation mCenter;
        private float mInnerRadius;
        private float mOuterRadius;


        // Edit mode fields
        private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;
        private Rectangle mEditBounds;

        #endregion Private Member Variables
    }
}
