using System;
using System.Drawing;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Represents an oval region. The source uses a special middle grip to allow the user to
    /// distort the normal curve during editing.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.GuidAttribute("CE5435A7-D4BE-4de9-9BFC-D831F612F98F")]
    public sealed class SolmetorGraphicRegion : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Constructors

        internal SolmetorGraphicRegion(IspReader br)
        {
            ReadBinary(br);
        }
        /// <summary>
        /// The axis-label setting is applied after ReadBinary, because ReadBinary always sets it to
        /// true.
        /// </summary>
        internal SolmetorGraphicRegion(IspReader br, bool displayAxisLabels)
        {
            ReadBinary(br);
            mDisplayAxisLabels = displayAxisLabels;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicRegion class based on an existing SolmetorGraphicRegion.
        /// </summary>
        /// <param name="graphic">A SolmetorGraphicRegion object used to create a new instance of the class.</param>
        public SolmetorGraphicRegion(SolmetorGraphicRegion graphic)
            : base(graphic)
        {
            // This copy constructor also carries over the colors, size limits and edit state. The
            // other graphic types do not copy their edit state.
            mLocation = graphic.mLocation;
            mWidth = graphic.mWidth;
            mHeight = graphic.mHeight;
            mAngle = graphic.mAngle;
            mCurve = graphic.mCurve;
            mDisplayAxisLabels = graphic.mDisplayAxisLabels;
            mMaximumSize = graphic.mMaximumSize;
            mMinimumSize = graphic.mMinimumSize;
            mLabelBackground = graphic.mLabelBackground;
            mLabelForeground = graphic.mLabelForeground;
            mEditBounds = graphic.mEditBounds;
            mEditFlags = graphic.mEditFlags;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicRegion class based on specified parameters.
        /// </summary>
        /// <param name="cellLocation">The cell location for the graphic.</param>
        /// <param name="location">The center of the oval in image-space coordinates.</param>
        /// <param name="height">The height of the oval in image-space coordinates.
        /// This value is the sum of the radii of the vertical pair of line parallel to the major axis.</param>
        /// <param name="width">The height of the oval in image-space coordinates.
        /// This value is the sum of the radii of the vertical pair of line parallel to the minor axis.</param>
        /// <param name="angle">The angle, in degrees, from the x-axis to the major axis of the oval.</param>
        /// <param name="curve">The distortion factor of the oval from true parallelism with the axises at -90.0 and 90.0 degrees.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// The SolmetorGraphicRegion.Curve property specifies a factor for a linear distortion of the 
        /// oval shape from a true ellipse (when curve is 1.0) to the source shape (when curve = 0.0). 
        /// This distortion is relative to the axes perpendicular to the major axis. Rotate
        /// the shape by -90.0 degrees prior to any length or distance calculations.
        /// </remarks>
        public SolmetorGraphicRegion(SolmetorCellLocation cellLocation,
            SolmetorImageLocation location, float height, float width,
            float angle, float curve, string label)
             : base(cellLocation, label)
        {
            mLocation = location;
            mWidth = width;
            mHeight = height;
            mAngle = angle;
            mCurve = curve;
            // Axis labels are on by default here and in Initialize and ReadBinary.
            mDisplayAxisLabels = true;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicRegion class with default values.
        /// </summary>
        public SolmetorGraphicRegion()
        {
            // The arguments are passed positionally, so this is row 0, column 0, height 1, width
            // 1, angle 0, curve 0.
            Initialize(0, 0, 0, 0, 1, 1, 0, 0, "");
        }

        /// <summary>
        /// Prepares a SolmetorGraphicRegion for display with specified parameters.
        /// </summary>
        /// <param name="cellRow">The cell row location in the Composite Image
        /// where the graphic will be displayed.</param>
        /// <param name="cellCol">The cell column location in the Composite Image
        /// where the graphic will be displayed.</param>
        /// <param name="regionRow">The center row of the oval in image-space coordinates.</param>
        /// <param name="regionCol">The center column of the oval in image-space coordinates.</param>
        /// <param name="regionHeight">The radius of the oval in image-space coordinates.
        /// This value is the sum of the radii of the vertical pair of line parallel to the major axis.</param>
        /// <param name="regionWidth">The radius of the oval in image-space coordinates.
        /// This value is the sum of the radii of the vertical pair of line parallel to the minor axis.</param>
        /// <param name="regionAngle">The angle, in degrees, from the x-axis to the major axis of the oval.</param>
        /// <param name="regionCurve">The distortion factor of the oval from true parallelism with the axises at -90.0 and 90.0 degrees.</param>
        /// <param name="regionLabel">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// The SolmetorGraphicRegion.Curve property specifies a factor for a linear distortion of the
        /// oval shape from a true ellipse (when curve is 1.0) to the source shape (when curve = 0.0).
        /// This distortion is relative to the axes perpendicular to the major axis. Rotate
        /// the shape by -90.0 degrees prior to any length or distance calculations.
        /// </remarks>
        public void Initialize(int cellRow, int cellCol,
            float regionRow, float regionCol, float regionHeight, float regionWidth,
            float regionAngle, float regionCurve, string regionLabel)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mLocation = new SolmetorImageLocation(regionRow, regionCol);
            mWidth = regionWidth;
            mHeight = regionHeight;
            mAngle = regionAngle;
            mCurve = regionCurve;
            mLabel = regionLabel;
            mDisplayAxisLabels = true;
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
            return new SolmetorGraphicRegion(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Retrives an Array containing the Location, Height,Width,Angel and Curve of the SolmetorGraphicRegion.
        /// </summary>
        internal override float[] InternalData
        {
            get
            {
                // Order is row, column, height, width, angle, curve. Height comes before width,
                // which is the reverse of the field declarations.
                return new float[] { (float)mLocation.Row, (float)mLocation.Column, (float)mHeight, (float)mWidth, (float)mAngle, (float)mCurve };
            }
        }

        /// <summary>
        /// Gets or sets the center of the oval that is rendered when the object is displayed as a child 
        /// of an InSight.Graphic.SolmetorGraphics collection that is a descendant of 
        /// a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>An InSight.Graphic.SolmetorImageLocation object that specifies the center of the oval
        /// in image-space coordinates.</value>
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
        /// Gets or sets the height of the oval when the object is displayed as a child of an InSight.Graphic.SolmetorGraphics 
        /// collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>A float that represents the height of the oval, in image-space coordinates.</value>
        /// <remarks>
        /// This value is the sum of the radii of the vertical pair of line parallel to the major axis.
        /// </remarks>
        public float Height
        {
            get { return mHeight; }
            set
            {
                CheckLock();
                mHeight = value;
                OnPropertyChanged(Strings.NL("Height"));
            }
        }

        /// <summary>
        /// Gets or sets the width of the oval when the object is displayed as a child of an InSight.Graphic.SolmetorGraphics
        /// collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>A float that represents the width of the oval, in image-space coordinates.</value>
        /// <remarks>
        /// This value is the sum of the radii of the vertical pair of line parallel to the minor axis.
        /// </remarks>
        public float Width
        {
            get { return mWidth; }
            set
            {
                CheckLock();
                mWidth = value;
                OnPropertyChanged(Strings.NL("Width"));
            }
        }

        /// <summary>
        /// Gets or sets the angle of the major axis of the oval when the object is displayed as a child of 
        /// an InSight.Graphic.SolmetorGraphics collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>A float that represents the angle, in degrees, from the x-axis to the major axis of the oval.</value>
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
        /// Gets or sets the curve of the oval when the object is displayed as a child of an 
        /// InSight.Graphic.SolmetorGraphics collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value> A float that represents the distortion factor of the oval from true parallelism 
        /// with the axises at -90.0 and 90.0 degrees.</value>
        /// <remarks>
        /// The SolmetorGraphicRegion.Curve property specifies a factor for a linear distortion of the 
        /// oval shape from a true ellipse (when curve is 1.0) to the source shape (when curve = 0.0). 
        /// This distortion is relative to the axes perpendicular to the major axis. Rotate
        /// the shape by -90.0 degrees prior to any length or distance calculations.
        /// </remarks>
        public float Curve
        {
            get { return mCurve; }
            set
            {
                CheckLock();
                mCurve = value;
                OnPropertyChanged(Strings.NL("Curve"));
            }
        }

        /// <summary>
        /// Gets or sets the text color of the label displayed by the
        /// object when the object is displayed as a child of an InSight.Graphic.SolmetorGraphics 
        /// collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>SolmetorGraphicRegion.LabelForeColor specifies a color that can be 
        /// assigned to a foreground or background.</value>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public Color LabelForeColor
        {
            get { return mLabelForeground; }
            set
            {
                CheckLock();
                mLabelForeground = value;
                OnPropertyChanged(Strings.NL("LabelForeColor"));
            }
        }

        /// <summary>
        /// Gets or sets the background color of the label displayed by the
        /// object when the object is displayed as a child of an InSight.Graphic.SolmetorGraphics 
        /// collection that is a descendant of a InSight.Display.IspDisplay control.
        /// </summary>
        /// <value>SolmetorGraphicRegion.LabelBackColor specifies a color that can be 
        /// assigned to a foreground or background.</value>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public Color LabelBackColor
        {
            get { return mLabelBackground; }
            set
            {
                CheckLock();
                mLabelBackground = value;
                OnPropertyChanged(Strings.NL("LabelBackColor"));
            }
        }

        /// <summary>
        /// Gets or sets the minimum allowed size of the object when displayed as a child of an 
        /// InSight.Graphic.SolmetorGraphics collection that is a descendant of 
        /// a InSight.Display.IspDisplay control and is being edited.
        /// </summary>
        /// <value>A System.Drawing.Size that represents the minimum allowed width of 
        /// the region object in the Composite Image, in image space coordinates.</value>
        /// <remarks>
        /// ISolmetorEditableGraphic.EditFlags must include the Size flag for any resize 
        /// animation to be displayed and IspDisplay.DragMode must be set to Edit to 
        /// enable any of the edit mode capabilities.
        /// </remarks>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public Size MinimumSize
        {
            get { return mMinimumSize; }
            set
            {
                CheckLock();
                mMinimumSize = value;
                OnPropertyChanged(Strings.NL("MinimumSize"));
            }
        }

        /// <summary>
        /// Gets or sets the maximum allowed size of the object when displayed as a child of an 
        /// InSight.Graphic.SolmetorGraphics collection that is a descendant of 
        /// a InSight.Display.IspDisplay control and is being edited.
        /// </summary>
        /// <value>A System.Drawing.Size that represents the maximum allowed 
        /// width of the region object in the Composite Image, in image space coordinates.</value>
        /// <remarks>
        /// ISolmetorEditableGraphic.EditFlags must include the Size flag for any resize animation 
        /// to be displayed and IspDisplay.DragMode must be set to Edit to enable any of 
        /// the edit mode capabilities.
        /// </remarks>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public Size MaximumSize
        {
            get { return mMaximumSize; }
            set
            {
                CheckLock();
                mMaximumSize = value;
                OnPropertyChanged(Strings.NL("MaximumSize"));
            }
        }

        /// <summary>
        /// The shape is axis-diagonal, so use the corner-based label function (SolmetorGraphics.ComposeLabels).
        /// </summary>
        public bool DisplayAxisLabels
        {
            // Only stores the flag. Nothing in this class reads it.
            get
            {
                return mDisplayAxisLabels;
            }
            set
            {
                CheckLock();
                mDisplayAxisLabels = value;
                OnPropertyChanged(Strings.NL("DisplayAxisLabels"));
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
                // Only Location, Size, Rotation and Bend survive the mask.
                mEditFlags = value & (SolmetorEditFlags.Location
                                       | SolmetorEditFlags.Size
                                       | SolmetorEditFlags.Rotation
                                       | SolmetorEditFlags.Bend);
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

        #region InterMethods
        /// <summary>
        /// Writes an edit-region event with six floats in the same order ReadBinary reads them. The
        /// label and colors are not written.
        /// </summary>
        internal override void WriteBinary(IspWriter bw)
        {
            bw.Compose(IspMsgType.EditRegionEvent, 0, CellLocation, 32);
            bw.Write((float)mLocation.Row);
            bw.Write((float)mLocation.Column);
            // Negative height or width is sent as 0, while the local value stays negative.
            bw.Write((float)Math.Max(0, mHeight));
            bw.Write((float)Math.Max(0, mWidth));
            bw.Write((float)mAngle);
            bw.Write((float)mCurve);
        }

        /// <summary>
        /// Wire order is base header, row, column, height, width, angle, curve, then a label
        /// carrying foreground and background colors.
        /// </summary>
        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            mLocation.Row = br.ReadSingle();
            mLocation.Column = br.ReadSingle();
            mHeight = br.ReadSingle();
            mWidth = br.ReadSingle();
            mAngle = br.ReadSingle();
            mCurve = br.ReadSingle();
            mLabel = br.ReadColorLabel(out mLabelForeground, out mLabelBackground);

            // Reading from the wire always turns axis labels back on, overriding an earlier
            // setting.
            mDisplayAxisLabels = true;
        }

        #endregion InternalMethods

        #region Private Member Variables
        private SolmetorImageLocation mLocation;
        private float mWidth;
        private float mHeight;
        private float mAngle;
        private float mCurve;
        private Color mLabelForeground;
        private Color mLabelBackground;
        private Size mMaximumSize;
        /// <summary>
        /// An edit minimum of 2 by 2 applies unless it is changed. The maximum defaults to an empty
        /// Size.
        /// </summary>
        private Size mMinimumSize = new Size(2, 2);
        private bool mDisplayAxisLabels;

        // Edit mode fields
        private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location
                                         | SolmetorEditFlags.Size
                                         | SolmetorEditFlags.Rotation
                                         | SolmetorEditFlags.Bend;
        private Rectangle mEditBounds;

        #endregion Private Member Variables
    }
}
