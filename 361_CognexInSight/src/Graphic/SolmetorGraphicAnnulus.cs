/*
 * Holds an annulus overlay: a center and inner and outer radii tied to a spreadsheet cell, along
 * with the edit flags and bounds that the editable-graphic interface reports. It can be filled
 * from an IspReader, from another annulus, from explicit values or through Initialize. Every
 * public setter calls CheckLock before it changes a field and then raises OnPropertyChanged with
 * the property's name, while bulk updates raise a single notification with a null name.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Internal;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Displays an annulus overlay on the field of view or a spreadsheet cell image.
    /// </summary>
    [Serializable]
    [Guid("C95BAB3F-96EE-4a5d-87A5-47D6CA95371E")]
    public sealed class SolmetorGraphicAnnulus : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Fields

        SolmetorImageLocation mCenter;
        float mInnerRadius;
        float mOuterRadius;
        Rectangle mEditBounds;
        /// <summary>
        /// Only Location and Size editing apply to an annulus, and the EditFlags setter masks to
        /// these bits.
        /// </summary>
        SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;
        #endregion Fields

        #region Constructors

        #region For Transmission Unmarshalling

        /// <summary>
        /// Field initializers run first, so the edit flags start at Location and Size before
        /// ReadBinary fills in the geometry.
        /// </summary>
        internal SolmetorGraphicAnnulus(IspReader inStream)
        {
            this.ReadBinary(inStream);
        }

        #endregion For Transmission Unmarshalling

        /// <exclude />
        public SolmetorGraphicAnnulus(SolmetorGraphicAnnulus graphic)
            : base(graphic)
        {
            // Copies the edit bounds and flags as well as the geometry, so the clone edits the
            // same way.
            mCenter = graphic.mCenter;
            mInnerRadius = graphic.mInnerRadius;
            mOuterRadius = graphic.mOuterRadius;
            mEditBounds = graphic.mEditBounds;
            mEditFlags = graphic.mEditFlags;
        }

        /// <exclude />
        public SolmetorGraphicAnnulus(SolmetorCellLocation cell, SolmetorImageLocation center,
            float innerRadius, float outerRadius, string label)
            : base(cell, label)
        {
            // Edit bounds stay at their default and edit flags keep their initializer value.
            mCenter = center;
            mInnerRadius = innerRadius;
            mOuterRadius = outerRadius;
        }

        /// <exclude />
        public SolmetorGraphicAnnulus()
        {
            // Gives cell (0,0), center (0,0), both radii zero and an empty label.
            Initialize(0, 0, 0f, 0f, 0f, 0f, "");
        }

        #endregion Constructors

        #region OM

        #region Methods

        /// <exclude />
        public void Initialize(
            int cellRow, int cellCol,
            float centerRow, float centerCol,
            float innerRadius, float outerRadius, string label)
        {
            CheckLock();

            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mCenter = new SolmetorImageLocation(centerRow, centerCol);
            mInnerRadius = innerRadius;
            mOuterRadius = outerRadius;
            mLabel = label;
            OnPropertyChanged(null);
        }

        /// <exclude />
        internal override object InternalClone()
        {
            return new SolmetorGraphicAnnulus(this);
        }

        #endregion Methods

        #region Properties

        internal override float[] InternalData
        {
            get
            {                
                // Lists center row, center column, inner radius and outer radius, the same order
                // WriteBinary sends them in.
                return new float[] { (float)mCenter.Row, (float)mCenter.Column, (float)mInnerRadius, (float)mOuterRadius };
            }
        }

        /// <exclude />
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

        /// <exclude />
        public float InnerRadius
        {
            get { return mInnerRadius; }
            set
            {
                CheckLock();
                mInnerRadius = value;
                OnPropertyChanged("InnerRadius");
            }
        }

        /// <exclude />
        public float OuterRadius
        {
            get { return mOuterRadius; }
            set
            {
                CheckLock();
                mOuterRadius = value;
                OnPropertyChanged("OuterRadius");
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
                // Bits outside Location and Size are dropped: setting Location plus Rotation
                // stores Location only.
                mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size);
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
            SolmetorGraphicAnnulus typedSource = CheckCopy<SolmetorGraphicAnnulus>(source);

            // The inherited CopyFrom runs first, and then the annulus-specific fields are copied
            // from the typed source.
            CopyFrom(source);

            mCenter = typedSource.mCenter;
            mInnerRadius = typedSource.mInnerRadius;
            mOuterRadius = typedSource.mOuterRadius;
            mEditBounds = typedSource.EditBounds;
            mEditFlags = typedSource.mEditFlags;

            // One notification with a null name covers all the copied fields.
            OnPropertyChanged(null);
        }

        #endregion Properties

        #endregion OM

        internal override void ReadBinary(IspReader in_stream)
        {
            base.ReadBinary(in_stream);
            mCenter.Row = in_stream.ReadSingle();
            mCenter.Column = in_stream.ReadSingle();
            float radius1 = in_stream.ReadSingle(); // may be radius 1
            float radius2 = in_stream.ReadSingle(); // could be either inner or outer
            // older systems continue to send all annuli with reversed radius1 and radius2 
            // when appropriate, we ensure that onwards mOuterRadius will always hold the larger value
            if (radius1 < radius2)
            {
                // Example: radius1 10 and radius2 20 store inner 10 and outer 20, and reading 20
                // then 10 gives the same result; equal radii take the else branch and end up the
                // same.
                mInnerRadius = radius1;
                mOuterRadius = radius2;
            }
            else
            {
                mInnerRadius = radius2;
                mOuterRadius = radius1;
            }
            mLabel = in_stream.ReadLabel();
        }

        internal override void WriteBinary(IspWriter bw)
        {
            // The composed header names the edit-annulus event and this graphic's cell, and the
            // four floats follow it.
            bw.Compose(IspMsgType.EditAnnulusEvent, 0, this.CellLocation, 32);
            bw.Write((float)mCenter.Row);
            bw.Write((float)mCenter.Column);
            bw.Write((float)mInnerRadius);
            bw.Write((float)mOuterRadius);
        }
    }
}
