using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Provides information about a filled-in box that is part of the InSight spreadsheet's image display graphics.
	/// </summary>
	/// <remarks>
	/// A filled box is a box drawn over an image.
	/// It might indicate, for example, where a search operation found a pattern.
	/// </remarks>
	[Serializable,
		Guid("3D3D9A24-09D7-4b69-8CDB-645389F7CAF6")
	]
	public sealed class SolmetorGraphicFilledBox : SolmetorGraphic
	{
		/// <summary>
		/// Fields are kept private and changed only through setters that call CheckLock, so a
		/// locked box read from the sensor cannot be edited.
		/// </summary>
		SolmetorImageLocation mLocation;
		float mWidth;
		float mHeight;
		float mAngle;
		float mCurve;
		Color mLabelForeground;
		Color mLabelBackground;

		/// <summary>
		/// Builds the box from a sensor message; ReadBinary sets the base fields first and then
		/// locks the instance.
		/// </summary>
		internal SolmetorGraphicFilledBox(IspReader br)
		{
			ReadBinary(br);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorGraphicFilledBox"/> class with the properties in the provided
		/// <see cref="SolmetorGraphicFilledBox"/> instance.
		/// </summary>
		/// <param name="graphic">The SolmetorGraphicFilledBox instance from which to copy.</param>
		public SolmetorGraphicFilledBox(SolmetorGraphicFilledBox graphic)
			: base(graphic)
		{
			// Copies field by field, leaving the source unchanged; the base constructor has
			// already copied the shared fields, including the label.
			mLocation = graphic.mLocation;
			mWidth = graphic.mWidth;
			mHeight = graphic.mHeight;
			mAngle = graphic.mAngle;
			mCurve = graphic.mCurve;
			mLabelBackground = graphic.mLabelBackground;
			mLabelForeground = graphic.mLabelForeground;
		}

		/// <summary>
		/// Creates an instance of the <see cref="SolmetorGraphicFilledBox"/> class with the provided values.
		/// </summary>
		/// <param name="cellLocation">The spreadsheet location of the cell associated with this graphic element.</param>
		/// <param name="location">The Location of the box's center.</param>
		/// <param name="height">The overall height of the box in image coordinates.</param>
		/// <param name="width">The overall width of the box in image coordinates.</param>
		/// <param name="angle">The angle the box is rotated, in degrees clockwise from vertical, about its center.</param>
		/// <param name="curve">
		/// The curvature of the box's top edge in pixels. Specify a negative number for a concave (downward-pointing) curve
		/// or a positive number for a convex (upward-pointing) curve.
		/// </param>
		/// <param name="label">The label associated with this graphic element.</param>
		public SolmetorGraphicFilledBox(SolmetorCellLocation cellLocation, SolmetorImageLocation location, float height, float width,
			float angle, float curve, string label)
			: base(cellLocation, label)
		{
			// The parameters arrive as height then width, but the fields are assigned by name, so
			// the order of these lines has no effect.
			mLocation = location;
			mWidth = width;
			mHeight = height;
			mAngle = angle;
			mCurve = curve;
		}

        /// <summary>
        /// Creates an instance of the <see cref="SolmetorGraphicFilledBox"/> class.
        /// </summary>
        /// <remarks>
        /// This initializes a valid instance of <see cref="SolmetorGraphicFilledBox"/> with default properties of the rectangle
        /// at the top left of the image. This is useful with containers that require a default constructor, e.g., 
        /// <see cref="System.ComponentModel.BindingList{SolmetorGraphicFilledBox}"/>.
        /// 
        /// Because the user interface for attached graphics does not activate provided graphics, you must at least call
        /// <see cref="Cognex.InSight.SolmetorInSight.UpdateAllGraphicElements()"/> 
        /// and <see cref="Cognex.InSight.SolmetorInSight.UpdateResults()"/> together to refresh the graphic overlay in the user
        /// interface.
        /// </remarks>
        public SolmetorGraphicFilledBox()
        {
			// Gives a 1 by 1 box at row 0, column 0 with no rotation or curve. Height and width
			// are passed in that order, matching Initialize.
			Initialize(0, 0, 0f, 0f, 1f, 1f, 0f, 0f, String.Empty);
		}

		/// <summary>
		/// Updates the properties of this <see cref="SolmetorGraphicFilledBox"/> instance with the provided parameters.
		/// </summary>
		/// <param name="cellRow">
		/// <see cref="SolmetorCellLocation.Row"/> from the spreadsheet location of the cell associated with the graphic.
		/// </param>
		/// <param name="cellCol">
		/// <see cref="SolmetorCellLocation.Column"/> from the spreadsheet location of the cell associated with the graphic.
		/// </param>
		/// <param name="regionRow"><see cref="SolmetorImageLocation.Row"/> from the center of the box.</param>
		/// <param name="regionCol"><see cref="SolmetorImageLocation.Column"/> from the center of the box.</param>
		/// <param name="regionHeight">The overall height of the box in image coordinates.</param>
		/// <param name="regionWidth">The overall width of the box in image coordinates.</param>
		/// <param name="regionAngle">
		/// The angle the box is rotated, in degrees clockwise from vertical, about its center.
		/// </param>
		/// <param name="regionCurve">
		/// The curvature of the top edge of the box in pixels. Negative values will result in a "smile"
		/// for the top edge, positive values result in a "frown". A zero value will result in
		/// a straight top edge.
		/// </param>
		/// <param name="regionLabel">The label associated with this graphic element.</param>
		public void Initialize(int cellRow, int cellCol, float regionRow, float regionCol, float regionHeight,
			float regionWidth, float regionAngle, float regionCurve, string regionLabel)
		{
			// Throws if the instance is locked, before any field changes, so a failed call leaves
			// the box as it was.
			CheckLock();
			mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			mLocation = new SolmetorImageLocation(regionRow, regionCol);
			mWidth = regionWidth;
			mHeight = regionHeight;
			mAngle = regionAngle;
			mCurve = regionCurve;
			mLabel = regionLabel;
            // Passing null as the property name tells listeners that every property may have
            // changed.
            OnPropertyChanged(null);
		}

		internal override object InternalClone()
		{
			return new SolmetorGraphicFilledBox(this);
		}

		/// <summary>
		/// Represents the center of the box.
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
		/// Overall height of the box in image coordinates.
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
		/// Overall width of the box in image coordinates.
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
		/// Angle the box is rotated, in degrees clockwise from vertical, about its center.
		/// </summary>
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
		/// Curvature of the top edge of the box in pixels.
		/// </summary>
		/// <remarks>
		/// Negative values cause the top edge to "smile"; positive values cause it to "frown".
		/// A value of zero results in a straight top edge.
		/// </remarks>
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

        /// <summary>
        /// Gets or sets the foreground Color for the image display label.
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
            // Converts to an OLE colour integer for callers that cannot use System.Drawing.Color;
            // the alpha channel is not carried over.
            get { return ColorTranslator.ToOle(mLabelForeground); }
            // Goes through LabelForeColor so the lock check and the change notification still run.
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
            // Goes through LabelBackColor so the lock check and the change notification still run.
            set { LabelBackColor = ColorTranslator.FromOle(value); }
        }

        /// <summary>
        /// The field order here must match the sensor message: row, column, height, width, angle,
        /// curve, then the label with its colours.
        /// </summary>
        internal override void ReadBinary(IspReader br)
        {
            // The base call reads the common header and locks the instance; the fields below are
            // set directly, so the lock does not block them.
            base.ReadBinary(br);

			// mLocation is a field, so setting Row and Column here changes the stored location
			// itself, not a returned copy.
			mLocation.Row = br.ReadSingle();
			mLocation.Column = br.ReadSingle();
			mHeight = br.ReadSingle();
			mWidth = br.ReadSingle();
			mAngle = br.ReadSingle();
			mCurve = br.ReadSingle();
			// The label and both label colours come from one record; the colours are returned
			// through out parameters.
			mLabel = br.ReadColorLabel(out mLabelForeground, out mLabelBackground);
		}
	}
}
