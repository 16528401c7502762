/*
 * Holds a rectangular region overlay for a spreadsheet cell: location, height, width, angle and
 * curve, plus label colors, size limits, an axis-label switch, and the edit flags and bounds
 * reported through the editable-graphic interface. It is filled from an IspReader, copied from
 * another region, built from explicit values or set through Initialize. Public setters check the
 * lock, store the value and raise OnPropertyChanged with the property name. WriteBinary sends the
 * six geometry floats as an edit-region event and clamps height and width to zero or more.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.InSight.Internal;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Region graphic
    /// </summary>
    [Serializable]
    [Guid("CE5435A7-D4BE-4de9-9BFC-D831F612F98F")]
    public sealed class SolmetorGraphicRegion : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Fields

        SolmetorImageLocation mLocation;
        float mWidth;
        float mHeight;
        float mAngle;
        float mCurve = 0.0f;
        Color mLabelForeground;
        Color mLabelBackground;
        /// <summary>
        /// Starts at 2 by 2, whereas MaximumSize starts empty; neither is applied to Width or
        /// Height in this class.
        /// </summary>
        Size mMinimumSize = new Size(2, 2);
        Size mMaximumSize;
        bool mDisplayAxisLabels;
        Rectangle mEditBounds;
        /// <summary>
        /// Location, Size, Rotation and Bend are the only edit bits a region keeps, and the
        /// EditFlags setter masks to them.
        /// </summary>
        SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size |
            SolmetorEditFlags.Rotation | SolmetorEditFlags.Bend;
        #endregion Fields

        #region Constructors

        #region For transmission unmarshalling

        internal SolmetorGraphicRegion(IspReader br)
        {
            ReadBinary(br);
        }

        /// <summary>
        /// ReadBinary always turns axis labels on, so this overload assigns the caller's value
        /// afterward; swapping the two lines would lose that value.
        /// </summary>
        internal SolmetorGraphicRegion(IspReader br, bool displayAxisLabels)
        {
            ReadBinary(br);
            mDisplayAxisLabels = displayAxisLabels;
        }

        #endregion For transmission unmarshalling

        /// <exclude />
        public SolmetorGraphicRegion(SolmetorGraphicRegion graphic)
            : base(graphic)
        {
            // Copies every region field, so a clone keeps the edit settings, label colors and size
            // limits of its source.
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

        /// <exclude />
        public SolmetorGraphicRegion(SolmetorCellLocation cellLocation, SolmetorImageLocation location,
                                float height, float width,
                                float angle, float curve, string label)
            : base(cellLocation, label)
        {
            // Height comes before width in the parameter list, matching Initialize and the wire
            // order; colors, size limits and edit bounds stay at their defaults.
            this.mLocation = location;
            this.mWidth = width;
            this.mHeight = height;
            this.mAngle = angle;
            this.mCurve = curve;
            this.mDisplayAxisLabels = true;
        }

        /// <exclude />
        public SolmetorGraphicRegion()
        {
            // Produces a 1 by 1 region at (0,0) in cell (0,0) with no angle, no curve and an empty
            // label. The arguments are cell row and column, region row and column, height, width,
            // angle, curve and label.
            Initialize(0, 0, 0.0F, 0.0F, 1.0F, 1.0F, 0.0F, 0.0F, "");
        }

        #endregion Constructors

        #region OM

        #region Methods

        /// <exclude />
        public void Initialize(
            int cellRow,
            int cellCol,
            float regionRow,
            float regionCol,
            float regionHeight,
            float regionWidth,
            float regionAngle,
            float regionCurve,
            string regionLabel)
        {
            CheckLock();

            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mLocation = new SolmetorImageLocation(regionRow, regionCol);
            mWidth = regionWidth;
            mHeight = regionHeight;
            mAngle = regionAngle;
            mCurve = regionCurve;
            mLabel = regionLabel;
            // Axis labels are turned on whatever their previous value, while colors, size limits
            // and edit settings are left alone.
            mDisplayAxisLabels = true;
            OnPropertyChanged(null);
        }

        /// <exclude />
        internal override object InternalClone()
        {
            return new SolmetorGraphicRegion(this);
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Uses the same field order as WriteBinary, but the values are raw: a height of -3 appears
        /// here as -3, while WriteBinary sends 0.
        /// </summary>
        internal override float[] InternalData
        {
            get
            {
                // see WriteBinary below
                return new float[]
                {
                    (float) mLocation.Row,
                    (float) mLocation.Column,
                    (float) mHeight,
                    (float) mWidth,
                    (float) mAngle,
                    (float) mCurve
                };
            }
        }

        /// <exclude />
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

        /// <exclude />
        public float Height
        {
            get { return mHeight; }
            set
            {
                CheckLock();
                mHeight = value;
                OnPropertyChanged("Height");
            }
        }

        /// <exclude />
        public float Width
        {
            get { return mWidth; }
            set
            {
                CheckLock();
                mWidth = value;
                OnPropertyChanged("Width");
            }
        }

        /// <exclude />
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

        /// <exclude />
        public float Curve
        {
            get { return mCurve; }
            set
            {
                CheckLock();
                mCurve = value;
                OnPropertyChanged("Curve");
            }
        }

        /// <exclude />
        [ComVisible(false)]
        public Color LabelForeColor
        {
            // This Color form is hidden from COM by its attribute; COM callers reach the same
            // value through LabelForeColorAsRgb.
            get { return mLabelForeground; }
            set
            {
                CheckLock();
                mLabelForeground = value;
                OnPropertyChanged("LabelForeColor");
            }
        }

        /// <exclude />
        public int LabelForeColorAsRgb
        {
            // ToOle converts the stored Color to an OLE color integer. The setter goes through
            // LabelForeColor, so it also checks the lock and notifies under that name.
            get { return ColorTranslator.ToOle(mLabelForeground); }
            set { LabelForeColor = ColorTranslator.FromOle(value); }
        }

        /// <exclude />
        [ComVisible(false)]
        public Color LabelBackColor
        {
            get { return mLabelBackground; }
            set
            {
                CheckLock();
                mLabelBackground = value;
                OnPropertyChanged("LabelBackColor");
            }
        }

        /// <exclude />
        public int LabelBackColorAsRgb
        {
            // Mirrors LabelForeColorAsRgb for the background color.
            get { return ColorTranslator.ToOle(mLabelBackground); }
            set { LabelBackColor = ColorTranslator.FromOle(value); }
        }

        /// <exclude />
        [ComVisible(false)]
        public Size MinimumSize
        {
            get { return mMinimumSize; }
            set
            {
                CheckLock();
                mMinimumSize = value;
                OnPropertyChanged("MinimumSize");
            }
        }

        /// <exclude />
        [ComVisible(false)]
        public Size MaximumSize
        {
            get { return mMaximumSize; }
            set
            {
                CheckLock();
                mMaximumSize = value;
                OnPropertyChanged("MaximumSize");
            }
        }

        /// <exclude />
        public bool DisplayAxisLabels
        {
            get { return mDisplayAxisLabels; }
            set
            {
                CheckLock();
                mDisplayAxisLabels = value;
                OnPropertyChanged("DisplayAxisLabels");
            }
        }

        /// <exclude />
        public SolmetorEditFlags EditFlags
        {
            get
            {
                return mEditFlags;
            }
            set
            {
                CheckLock();
                // Setting Location plus a bit outside these four stores Location only.
                mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size |
                                      SolmetorEditFlags.Rotation | SolmetorEditFlags.Bend);
                OnPropertyChanged("EditFlags");
            }
        }

        /// <exclude />
        public Rectangle EditBounds
        {
            get
            {
                return mEditBounds;
            }
            set
            {
                CheckLock();
                mEditBounds = value;
                OnPropertyChanged("EditBounds");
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

        void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source)
        {
            SolmetorGraphicRegion typedSource = CheckCopy<SolmetorGraphicRegion>(source);

            // The inherited CopyFrom runs first; then every region field, including label colors
            // and size limits, is copied from the typed source, followed by one notification with
            // a null name.
            CopyFrom(source);

            mLocation = typedSource.mLocation;
            mWidth = typedSource.mWidth;
            mHeight = typedSource.mHeight;
            mAngle = typedSource.mAngle;
            mCurve = typedSource.mCurve;
            mLabelForeground = typedSource.mLabelForeground;
            mLabelBackground = typedSource.mLabelBackground;
            mMinimumSize = typedSource.mMinimumSize;
            mMaximumSize = typedSource.mMaximumSize;
            mDisplayAxisLabels = typedSource.mDisplayAxisLabels;
            mEditBounds = typedSource.EditBounds;
            mEditFlags = typedSource.mEditFlags;

            OnPropertyChanged(null);
        }

        #endregion Properties

        #endregion OM

        internal override void WriteBinary(IspWriter bw)
        {
            // The composed header carries the edit-region event and this graphic's cell ahead of
            // the six floats.
            bw.Compose(IspMsgType.EditRegionEvent, 0, this.CellLocation, 32);
            bw.Write((float)mLocation.Row);
            bw.Write((float)mLocation.Column);
            // Negative sizes go out as zero: a height of -3 is written as 0, while the stored
            // field keeps -3.
            bw.Write((float)System.Math.Max(0.0f, mHeight));
            bw.Write((float)System.Math.Max(0.0f, mWidth));
            bw.Write((float)mAngle);
            bw.Write((float)mCurve);
        }

        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            // Read order is row, column, height, width, angle, curve and then the colored label,
            // mirroring WriteBinary's float order.
            mLocation.Row = br.ReadSingle();
            mLocation.Column = br.ReadSingle();
            mHeight = br.ReadSingle();
            mWidth = br.ReadSingle();
            mAngle = br.ReadSingle();
            mCurve = br.ReadSingle();

            // The label carries its own foreground and background colors, which replace the stored
            // label colors.
            mLabel = br.ReadColorLabel(out mLabelForeground, out mLabelBackground);
            mDisplayAxisLabels = true;
        }
    }
}
