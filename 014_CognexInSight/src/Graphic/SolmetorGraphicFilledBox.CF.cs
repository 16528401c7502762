using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// A representation of a rectangle graphic filled with color.
	/// </summary>
	[Guid("3D3D9A24-09D7-4b69-8CDB-645389F7CAF6")]
	[Serializable()]
	public sealed class SolmetorGraphicFilledBox : SolmetorGraphic
	{
		private SolmetorImageLocation mLocation;
		private float mWidth;
		private float mHeight;
		private float mAngle;
		private float mCurve;
		private Color mLabelForeground;
		private Color mLabelBackground;

		internal SolmetorGraphicFilledBox(IspReader br)
		{
			ReadBinary(br);
		}

		/// <summary>
		/// Constructs a SolmetorGraphicFilledBox instance that references specified SolmetorGraphicFilledBox.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicFilledBox</c> instance.</param>
		public SolmetorGraphicFilledBox(SolmetorGraphicFilledBox graphic)
			: base(graphic)
		{
			// The label colors are copied too, though the public value constructor leaves them at
			// their default.
			this.mLocation = graphic.mLocation;
			this.mWidth = graphic.mWidth;
			this.mHeight = graphic.mHeight;
			this.mAngle = graphic.mAngle;
			this.mCurve = graphic.mCurve;
			this.mLabelBackground = graphic.mLabelBackground;
			this.mLabelForeground = graphic.mLabelForeground;
		}

		///<overloads>Constructs a SolmetorGraphicFilledBox instance.</overloads> 
		/// <summary>
		/// Constructs a new SolmetorGraphicFilledBox instance.
		/// </summary>
		/// <param name="cellLocation">The <c>SolmetorCellLocation</c> location.</param>
		/// <param name="location">The <c>SolmetorImageLocation</c> for the box graphic.</param>
		/// <param name="height">The height of the box graphic.</param>
		/// <param name="width">The width of the box graphic.</param>
		/// <param name="angle">The angle of the box graphic.</param>
		/// <param name="curve">The curve of the box graphic.</param>
		/// <param name="label">The <c>label</c> for the box graphic.</param>
		public SolmetorGraphicFilledBox(SolmetorCellLocation cellLocation, SolmetorImageLocation location,
			float height, float width, float angle, float curve, string label)
			: base(cellLocation, label)
		{
			// The constructor takes height before width, but the fields are simply assigned by
			// name, so argument order matters to callers.
			this.mLocation = location;
			this.mWidth = width;
			this.mHeight = height;
			this.mAngle = angle;
			this.mCurve = curve;
		}

		/// <summary>
		/// Constructs a SolmetorGraphicFilledBox instance.
		/// </summary>
		public SolmetorGraphicFilledBox()
		{
			// Default box is 1 by 1 at the origin, not zero-sized, with no angle or curve.
			this.Initialize(0, 0, 0, 0, 1, 1, 0, 0, "");
		}

		/// <summary>
		/// Initializes the SolmetorGraphicFilledBox.
		/// </summary>
		/// <param name="cellRow">Specifies the <c>cell</c> location for the box graphic.</param>
		/// <param name="cellCol">Specifies the <c>cell</c> location for the box graphic.</param>
		/// <param name="regionRow">Specifies the <c>row</c> location for the box graphic.</param>
		/// <param name="regionCol">Specifies the <c>column</c> location for the box graphic.</param>
		/// <param name="regionHeight">Specifies the <c>height</c> for the box graphic.</param>
		/// <param name="regionWidth">Specifies the <c>width</c> for the box graphic.</param>
		/// <param name="regionAngle">Specifies the <c>angle</c> for the box graphic.</param>
		/// <param name="regionCurve">Specifies the <c>curve</c> for the box graphic.</param>
		/// <param name="regionLabel">Specifies the <c>label</c> for the box graphic.</param>
		public void Initialize(int cellRow, int cellCol, float regionRow, float regionCol,
			float regionHeight, float regionWidth, float regionAngle, float regionCurve, string regionLabel)
		{
			// Height is passed before width in Initialize, matching the message order read in
			// ReadBinary.
			CheckLock();
			this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			this.mLocation = new SolmetorImageLocation(regionRow, regionCol);
			this.mWidth = regionWidth;
			this.mHeight = regionHeight;
			this.mAngle = regionAngle;
			this.mCurve = regionCurve;
			this.mLabel = regionLabel;
			OnPropertyChanged(null);
		}

		internal override object InternalClone()
		{
			return new SolmetorGraphicFilledBox(this);
		}

		/// <summary>
		/// Gets or sets the Location of the box graphic.
		/// </summary>
		/// <value>The <c>SolmetorImageLocation</c> representing the box graphic.</value>
		public SolmetorImageLocation Location
		{
			get { return this.mLocation; }
			set
			{
				CheckLock();
				this.mLocation = value;
				OnPropertyChanged(Strings.NL("Location"));
			}
		}

		/// <summary>
		/// Gets or sets the height of the box graphic.
		/// </summary>
		/// <value>A value that represents the height of the box graphic.</value>
		public float Height
		{
			get { return this.mHeight; }
			set
			{
				this.CheckLock();
				this.mHeight = value;
				OnPropertyChanged(Strings.NL("Height"));
			}
		}

		/// <summary>
		/// Gets or sets the width of the box graphic.
		/// </summary>
		/// <value>A value that represents the width of the box graphic.</value>
		public float Width
		{
			get { return this.mWidth; }
			set
			{
				this.CheckLock();
				this.mWidth = value;
				OnPropertyChanged(Strings.NL("Width"));
			}
		}

		/// <summary>
		/// Gets or sets the angle of the box graphic.
		/// </summary>
		/// <value>A value that represents the angle of the box graphic.</value>
		public float Angle
		{
			get { return this.mAngle; }
			set
			{
				this.CheckLock();
				this.mAngle = value;
				OnPropertyChanged(Strings.NL("Angle"));
			}
		}

		/// <summary>
		/// Gets or sets the roundness of the corners of the box graphic.  
		/// </summary>
		/// <value>A value that represents the roundness of the corners of the box graphic.</value>
		public float Curve
		{
			get { return this.mCurve; }
			set
			{
				this.CheckLock();
				this.mCurve = value;
				OnPropertyChanged(Strings.NL("Curve"));
			}
		}


		/// <summary>
		/// Gets or sets the label fore color.
		/// </summary>
		/// <value>The <c>color</c> to use to display the label (text) on the graphic.</value>
		[ComVisible(false)]
		public Color LabelForeColor
		{
			get { return this.mLabelForeground; }
			set
			{
				this.CheckLock();
				this.mLabelForeground = value;
				OnPropertyChanged(Strings.NL("LabelForeColor"));
			}
		}

		/// <summary>
		/// Gets or sets the label back color.   
		/// </summary>
		/// <value>The <c>color</c> to use to display the background of the label behind the (text) on the graphic.</value>
		[ComVisible(false)]
		public Color LabelBackColor
		{
			get { return this.mLabelBackground; }
			set
			{
				this.CheckLock();
				this.mLabelBackground = value;
				OnPropertyChanged(Strings.NL("LabelBackColor"));
			}
		}

		internal override void ReadBinary(IspReader br)
		{
			base.ReadBinary(br);

			// Message order is row, column, height, width, angle, curve, then the colored label;
			// it must match the camera layout.
			this.mLocation.Row = br.ReadSingle();
			this.mLocation.Column = br.ReadSingle();
			this.mHeight = br.ReadSingle();
			this.mWidth = br.ReadSingle();
			this.mAngle = br.ReadSingle();
			this.mCurve = br.ReadSingle();
			// The label read also fills both label colors through out parameters.
			this.mLabel = br.ReadColorLabel(out this.mLabelForeground, out this.mLabelBackground);
		}
	}
}
