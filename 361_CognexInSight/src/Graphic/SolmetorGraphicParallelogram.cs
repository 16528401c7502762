using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Provides information about a Parallelogram that is part of the InSight spreadsheet's image display graphics.
	/// </summary>
	/// <remarks>
	/// A Parallelogram is drawn by the width and height and rotation and angle.
	/// </remarks>
	[Serializable,
		Guid("F83418CC-6632-4A98-B77A-310D63A37DEB"),
	]
    public sealed class SolmetorGraphicParallelogram : SolmetorGraphic, ISolmetorEditableGraphic
    {
        /// <summary>
        /// Label colours and edit limits are copied by the copy constructor and by CopyFrom, but
        /// they are not set by Initialize.
        /// </summary>
        SolmetorImageLocation mLocation;
        float mWidth;
        float mHeight;
        float mRotation;
        float mInteriorAngle;
        Color mLabelForeground;
        Color mLabelBackground;

        Rectangle mEditBounds;
        /// <summary>
        /// The default allows only Location, Size and Rotation, the same set the EditFlags setter
        /// keeps.
        /// </summary>
        SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation;

        /// <summary>
        /// Creates an instance of the <see cref="SolmetorGraphicParallelogram"/> class.
        /// </summary>
        /// <remarks>
        /// This initializes a valid instance of <see cref="SolmetorGraphicParallelogram"/> with default properties of the
        /// Parallelogram shaped rectangle at the top left of the image. This is useful with containers that
        /// require a default constructor, e.g.,
        /// <see cref="System.ComponentModel.BindingList{SolmetorGraphicParallelogram}"/>.
        /// 
        /// Because the user interface for attached graphics does not activate provided graphics, you must at least call
        /// <see cref="Cognex.InSight.SolmetorInSight.UpdateAllGraphicElements()"/>
        /// and <see cref="Cognex.InSight.SolmetorInSight.UpdateResults()"/> together to refresh the graphic overlay in the user
        /// interface.
        /// </remarks>
        public SolmetorGraphicParallelogram()
        {
            // Everything is zero, so the interior angle is 0 and Area is 0 until the size and
            // angle are set.
            Initialize(0, 0, 0, 0, 0, 0, 0, 0, String.Empty);
        }

        /// <summary>
        /// Creates an instance of the <see cref="SolmetorGraphicParallelogram"/> class.
        /// </summary>
        /// <remarks>
        /// This initializes a valid instance of <see cref="SolmetorGraphicParallelogram"/> with default properties of the
        /// Parallelogram shaped rectangle at the top left of the image and the provided label. This is useful with containers
        /// that require a default constructor, e.g.,
        /// <see cref="System.ComponentModel.BindingList{SolmetorGraphicParallelogram}"/>.
        /// 
        /// Because the user interface for attached graphics does not activate provided graphics, you must at least call
        /// <see cref="Cognex.InSight.SolmetorInSight.UpdateAllGraphicElements()"/>
        /// and <see cref="Cognex.InSight.SolmetorInSight.UpdateResults()"/> together to refresh the graphic overlay in the user
        /// interface.
        /// </remarks>
        /// <param name="label">Label of the graphic element.</param>
        public SolmetorGraphicParallelogram(string label)
        {
            Initialize(0, 0, 0, 0, 0, 0, 0, 0, label);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorGraphicParallelogram"/> class with the properties in the provided 
		/// <see cref="SolmetorGraphicParallelogram"/> instance.
		/// </summary>
		/// <param name="graphic">The SolmetorGraphicParallelogram instance from which to copy.</param>
		public SolmetorGraphicParallelogram(SolmetorGraphicParallelogram graphic)
			: base(graphic)
		{
			mLocation = graphic.mLocation;
			mWidth = graphic.mWidth;
			mHeight = graphic.mHeight;
			mInteriorAngle = graphic.mInteriorAngle;
			mRotation = graphic.mRotation;
			mLabelBackground = graphic.mLabelBackground;
			mLabelForeground = graphic.mLabelForeground;
			// Edit limits are copied too, so a clone can be edited under the same rules as its
			// source.
			mEditBounds = graphic.mEditBounds;
			mEditFlags = graphic.mEditFlags;
		}

		/// <summary>
		/// Creates an instance of the <see cref="SolmetorGraphicParallelogram"/> class with the provided values.
		/// </summary>
		/// <param name="cellLocation">The spreadsheet location of the cell associated with this graphic element.</param>
		/// <param name="location">The <see cref="SolmetorImageLocation"/> of the parallelogram's center.</param>
		/// <param name="height">The overall height of the parallelogram in image coordinates.</param>
		/// <param name="width">
		/// The overall width of the parallelogram between the long sides, in image coordinates.
		/// </param>
		/// <param name="rotation">
		/// The angle the parallelogram is rotated, in degrees clockwise from vertical, about its center.
		/// </param>
		/// <param name="interiorAngle">Interior angle of the parallelogram, in degrees.</param>
		/// <param name="label">The label associated with this graphic element.</param>
		public SolmetorGraphicParallelogram(SolmetorCellLocation cellLocation, SolmetorImageLocation location, float height, float width,
			float rotation, float interiorAngle, string label)
			: base(cellLocation, label)
		{
			mLocation = location;
			mWidth = width;
			mHeight = height;
			mRotation = rotation;
			mInteriorAngle = interiorAngle;
		}

		/// <summary>
		/// Updates the properties of this <see cref="SolmetorGraphicParallelogram"/> instance with the provided parameters.
		/// </summary>
		/// <param name="cellRow">
		/// <see cref="SolmetorCellLocation.Row"/> from the spreadsheet location of the cell associated with the graphic.
		/// </param>
		/// <param name="cellCol">
		/// <see cref="SolmetorCellLocation.Column"/> from the spreadsheet location of the cell associated with the graphic.
		/// </param>
		/// <param name="regionRow"><see cref="SolmetorImageLocation.Row"/> from the parallelogram's center.</param>
		/// <param name="regionCol"><see cref="SolmetorImageLocation.Column"/> from the parallelogram's center.</param>
		/// <param name="regionHeight">The overall height of the parallelogram in image coordinates.</param>
		/// <param name="regionWidth">
		/// The overall width of the parallelogram between the long sides, in image coordinates.
		/// </param>
		/// <param name="regionRotation">
		/// The angle the parallelogram is rotated, in degrees clockwise from vertical, about its center.
		/// </param>
		/// <param name="regionInteriorAngle">Interior angle of the parallelogram, in degrees.</param>
		/// <param name="regionLabel">The label associated with this graphic element.</param>
		public void Initialize(int cellRow, int cellCol, float regionRow, float regionCol, float regionHeight,
			float regionWidth, float regionRotation, float regionInteriorAngle, string regionLabel)
		{
			CheckLock();
			mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			mLocation = new SolmetorImageLocation(regionRow, regionCol);
			mWidth = regionWidth;
			mHeight = regionHeight;
			mRotation = regionRotation;
			mInteriorAngle = regionInteriorAngle;
			mLabel = regionLabel;
            // Passing null as the property name tells listeners that every property may have
            // changed.
            OnPropertyChanged(null);
		}

		internal override object InternalClone()
		{
			return new SolmetorGraphicParallelogram(this);
		}

		/// <summary>
		/// Provides the center of the parallelogram.
		/// </summary>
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
		/// Provides the overall height of the parallelogram in image coordinates.
		/// </summary>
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

		/// <summary>
		/// Provides the overall width of the parallelogram between the long sides in image coordinates.
		/// </summary>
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

		/// <summary>
		/// Provides the angle the parallelogram is rotated, in degrees clockwise from vertical, about its center.
		/// </summary>
		public float Rotation
		{
			get { return mRotation; }
			set
			{
				CheckLock();
				mRotation = value;
                OnPropertyChanged("Rotation");
			}
		}

		/// <summary>
		/// Provides the interior angle of the parallelogram, in degrees.
		/// </summary>
		public float InteriorAngle
		{
			get { return mInteriorAngle; }
			set
			{
				CheckLock();
				mInteriorAngle = value;
                OnPropertyChanged("InteriorAngle");
			}
		}

        /// <summary>
        /// Provides the area of a parallelogram in square pixels.
        /// </summary>
		public float Area
		{
			get
			{
				// Converts degrees to radians for Math.Sin; for example 90 degrees gives pi/2,
				// whose sine is 1.
				double angle = (mInteriorAngle * Math.PI) / 180;
				// Area is width times height times the sine of the interior angle. For example 10
				// by 4 at 30 degrees gives 10*4*0.5 = 20. At 0 or 180 degrees it is 0, and above
				// 180 it is negative.
				return (float)(mWidth * mHeight * Math.Sin(angle));
			}
		}

        /// <summary>
        /// Gets or sets the foreground color for the image display label.
        /// </summary>
        [ComVisible(false)]
        public Color LabelForeColor
		{
			get { return mLabelForeground; }
			set
			{
				CheckLock();
				mLabelForeground = value;
                OnPropertyChanged("LabelForeColor");
			}
		}

        /// <summary>
        /// Gets or sets the foreground color for the image display label as an OLE color value.
        /// </summary>
        public int LabelForeColorAsRgb
        {
            get { return ColorTranslator.ToOle(mLabelForeground); }
            set { LabelForeColor = ColorTranslator.FromOle(value); }
        }

        /// <summary>
        /// Gets or sets the background color for the image display label.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the background color for the image display label as an OLE color value.
        /// </summary>
        public int LabelBackColorAsRgb
        {
            get { return ColorTranslator.ToOle(mLabelBackground); }
            set { LabelBackColor = ColorTranslator.FromOle(value); }
        }

        /// <summary>
        /// Gets or sets the selection flags associated with this graphic on the sensor UI.
        /// </summary>
		public SolmetorEditFlags EditFlags
		{
			get { return mEditFlags; }
			set
			{
				CheckLock();
				// Any other bits are masked off, so a caller asking for more rights gets at most
				// Location, Size and Rotation.
				mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation);
                OnPropertyChanged("EditFlags");
			}
		}

        /// <summary>
        /// Gets or sets the edit boundaries for the graphic on the sensor UI.
        /// </summary>
        public Rectangle EditBounds
		{
			get { return mEditBounds; }
			set
			{
				CheckLock();
				mEditBounds = value;
                OnPropertyChanged("EditBounds");
			}
		}

		/// <summary>
		/// CheckCopy throws before anything is copied if this instance is locked or the source is
		/// null or of another type.
		/// </summary>
		void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source)
		{
			SolmetorGraphicParallelogram graphic = CheckCopy<SolmetorGraphicParallelogram>(source);
			// Copies the base fields first, then the shape fields, then raises a change
			// notification for every property.
			CopyFrom(source);
			mLocation = graphic.mLocation;
			mWidth = graphic.mWidth;
			mHeight = graphic.mHeight;
			mRotation = graphic.mRotation;
			mInteriorAngle = graphic.mInteriorAngle;
			mLabelForeground = graphic.mLabelForeground;
			mLabelBackground = graphic.mLabelBackground;
			mEditBounds = graphic.mEditBounds;
			mEditFlags = graphic.mEditFlags;
			OnPropertyChanged(null);
		}
	}
}
