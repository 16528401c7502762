using System;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Offset mark between an origin and a destination point, read from the camera protocol and
    /// editable on screen. Only the location can be edited, because the EditFlags setter masks
    /// every other flag.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.GuidAttribute("4FC85944-FDC0-475d-9CD9-7FE9B00074DA")]
    public sealed class SolmetorGraphicOffset : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Constructors

        /// <summary>
        /// Builds the graphic straight from a protocol reader. All state comes from ReadBinary, so
        /// the field layout there must match the message.
        /// </summary>
        internal SolmetorGraphicOffset(IspReader br)
        {
            ReadBinary(br);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicOffset class based on an existing SolmetorGraphicOffset.
        /// </summary>
        /// <param name="graphic">A SolmetorGraphicOffset object used to create a new instance of the class.</param>
        public SolmetorGraphicOffset(SolmetorGraphicOffset graphic)
            : base(graphic)
        {
            // The fields are assigned directly, so the copy shares nothing mutable with the
            // source only if SolmetorImageLocation is a value type.
            mOffset = graphic.mOffset;
            mOrigin = graphic.mOrigin;
            mAngle = graphic.mAngle;
            mEditFlags = graphic.mEditFlags;
            mEditBounds = graphic.mEditBounds;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicOffset class based on specified parameters.
        /// </summary>
        /// <param name="cellLocation">The cell location for the graphic.</param>
        /// <param name="offset">The destination of the mark.</param>
        /// <param name="origin">The source of the mark.</param>
        /// <param name="angle">The source angle.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// When a graphic of this type is displayed, the origin has the associated marker and
        /// the offset has the associated crosshair; in addition, the origin has a line connecting
        /// to the offset point. The Angle property can be displayed by calling ComposeLabels.
        /// </remarks>
        public SolmetorGraphicOffset(SolmetorCellLocation cellLocation, SolmetorImageLocation offset, SolmetorImageLocation origin,float angle, string label)
             : base(cellLocation, label)
        {
            mOffset = offset;
            mOrigin = origin;
            mAngle = angle;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicOffset class.
        /// </summary>
        public SolmetorGraphicOffset()
        {
            // The parameterless constructor goes through Initialize, so it calls CheckLock and
            // raises a change notification just as a later Initialize call would.
            Initialize(0, 0, 0, 0, 0, 0, 0, "");
        }

        /// <summary>
        /// Prepares a SolmetorGraphicOffset for display with specified parameters.
        /// </summary>
        /// <param name="cellRow">The cell row location in the Composite Image where the graphic will be displayed.</param>
        /// <param name="cellCol">The cell column location in the Composite Image where the graphic will be displayed.</param>
        /// <param name="offsetRow">The destination row of the mark.</param>
        /// <param name="offsetCol">The destination column of the mark.</param>
        /// <param name="originRow">The source row of the mark.</param>
        /// <param name="originCol">The source column of the mark.</param>
        /// <param name="angle">The source angle.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// When rendered, this offset will have a triangle-like cross hair with lines connecting
        /// to the actual offset point from the offset origin. The offset origin will have a small
        /// marker to indicate the actual origin point, and it will also have a label at the origin point
        /// with the label contents and the angle measurement used to calculate the offset. The label text
        /// offset can be moved around the origin by modifying the Origin.X and Origin.Y when rendering labels.
        /// </remarks>
        public void Initialize(int cellRow, int cellCol, float offsetRow, float offsetCol,
            float originRow, float originCol, float angle, string label)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mOffset = new SolmetorImageLocation(offsetRow, offsetCol);
            mOrigin = new SolmetorImageLocation(originRow, originCol);
            mAngle = angle;
            mLabel = label;
            // A null property name reports that every property changed at once, not a single one.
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
            return new SolmetorGraphicOffset(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Retrieves an Array containing the Offset of the SolmetorGraphicOffset.
        /// </summary>
        internal override float[] InternalData
          {
            // Rotates the origin-to-offset vector by Angle and returns the rotated displacement as
            // {row, column}, rounded to whole pixels.
            get
                {
                float[] data = new float[2];
                // change this to polar
                double dY = mOffset.Row - mOrigin.Row;
                double dX = mOffset.Column - mOrigin.Column;
                double radius = Math.Sqrt(dY * dY + dX * dX);
                // Atan2 takes row first and column second, so the angle is measured from the
                // column axis toward the row axis. Angle is in degrees and converted to radians
                // before it is added.
                double radian = Math.Atan2(dY, dX) + ((mAngle * Math.PI) / 180);

                double moveY = radius * Math.Sin(radian);
                double moveX = radius * Math.Cos(radian);

                // Math.Round uses banker's rounding by default, so a half value such as 2.5 rounds
                // to 2, not 3.
                data[0] = (float)Math.Round(moveY);
                data[1] = (float)Math.Round(moveX);
                return data;
            }
        }

        /// <summary>
        /// Gets or sets the destination of the mark that is rendered when the object is displayed as a child
        /// of an InSight.Graphic.SolmetorGraphics collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>An InSight.Graphic.SolmetorImageLocation object that specifies the offset.</value>
        /// <remarks>
        /// When a graphic of this type is displayed, the origin has the associated marker and
        /// the offset has the associated crosshair; in addition, the origin has a line connecting
        /// to the offset point. The Angle property can be displayed by calling ComposeLabels.
        /// </remarks>
        public SolmetorImageLocation Offset
        {
            get { return mOffset; }
            set
            {
                CheckLock();
                mOffset = value;
                OnPropertyChanged(Strings.NL("Offset"));
            }
        }

        /// <summary>
        /// Gets or sets the source of the mark that is rendered when the object is displayed as a child
        /// of an InSight.Graphic.SolmetorGraphics collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>An InSight.Graphic.SolmetorImageLocation object that specifies the origin.</value>
        /// <remarks>
        /// When a graphic of this type is displayed, the origin has the associated marker and
        /// the offset has the associated crosshair; in addition, the origin has a line connecting
        /// to the offset point. The Angle property can be displayed by calling ComposeLabels.
        /// </remarks>
        public SolmetorImageLocation Origin
        {
            get { return mOrigin; }
            set
            {
                CheckLock();
                mOrigin = value;
                OnPropertyChanged(Strings.NL("Origin"));
            }
        }

        /// <summary>
        /// Gets or sets A display value that represents an angle in degrees.
        /// </summary>
        /// <value>A float that represents an angle in degrees.</value>
        public float Angle
        {
            get { return mAngle; }
            set
            {
                CheckLock();
                mAngle = value;
                OnPropertyChanged(Strings.NL("Angle"));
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
                // Any flag other than Location is dropped silently. Setting Size here leaves
                // EditFlags as Location, or as none.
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
        ///implementation-specific IspDisplay-Component behavior.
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

        /// <summary>
        /// The explicit interface members are read-only, so editing code can read the edit state
        /// but cannot change it without going through the public setters and CheckLock.
        /// </summary>
        SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
        {
            get { return mEditFlags; }
        }

        Rectangle ISolmetorEditableGraphic.EditBounds
        {
            get { return mEditBounds; }
        }

        #endregion Properties

        #region InternalMethods

        /// <summary>
        /// Field order must match the wire layout: base header, offset row and column, origin row
        /// and column, angle, then label.
        /// </summary>
        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            // Rows and columns are assigned one at a time, which works only because mOffset is a
            // field, not a property returning a copy.
            mOffset.Row = br.ReadSingle();
            mOffset.Column = br.ReadSingle();
            mOrigin.Row = br.ReadSingle();
            mOrigin.Column = br.ReadSingle();
            mAngle = br.ReadSingle();
            mLabel = br.ReadLabel();
        }

        #endregion InternalMethods

        #region Private Member Variables
        private SolmetorImageLocation mOffset;
        private SolmetorImageLocation mOrigin;
        private float mAngle;


        // Edit mode fields
        private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location;
        private Rectangle mEditBounds;

        #endregion Private Member Variables

    }
}
