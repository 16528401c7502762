using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Represents an editable cross graphic.
	/// </summary>
	[Guid("692FC651-CA36-4012-A395-74D3392D01CB")]
	[Serializable()]
	public sealed class SolmetorGraphicCross : SolmetorGraphic, ISolmetorEditableGraphic
	{
		private SolmetorImageLocation mCenter;
		private float mAngle;
		private float mHeight;
		private float mWidth;
		private bool mDrawArrows = true;

		private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation;
		private Rectangle mEditBounds = new Rectangle();

		/// <summary>
		/// Reads the message first, then overrides the arrow flag, so the flag comes from the
		/// caller and never from the stream.
		/// </summary>
		internal SolmetorGraphicCross(IspReader br, bool drawArrows)
		{
			ReadBinary(br);
			this.mDrawArrows = drawArrows;
		}

		/// <summary>
		/// Constructs a SolmetorGraphicCross instance that references specified SolmetorGraphicCross.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicCross</c> instance.</param>
		public SolmetorGraphicCross(SolmetorGraphicCross graphic) : base(graphic)
		{
			// Copies through the public getters; edit flags and edit bounds are not copied and
			// fall back to the field defaults.
			this.mCenter = graphic.Center;
			this.mAngle = graphic.Angle;
			this.mHeight = graphic.Height;
			this.mWidth = graphic.Width;
			this.mDrawArrows = graphic.DrawArrows;
		}

		///<overloads>Constructs a SolmetorGraphicCross instance.</overloads> 
		/// <summary>
		/// Constructs a new SolmetorGraphicCross instance.
		/// </summary>
		/// <param name="cellLocation">The <c>SolmetorCellLocation</c> location.</param>
		/// <param name="center">The <c>SolmetorImageLocation</c> that represents the cross graphic's center.</param>
		/// <param name="angle">The <c>angle</c> of the cross graphic.</param>
		/// <param name="height">Specifies the <c>height</c> of the cross.</param>
		/// <param name="width">Specifies the <c>width</c> of the cross.</param>
		/// <param name="label">The <c>label</c> the cross graphic.</param>
		public SolmetorGraphicCross(SolmetorCellLocation cellLocation, SolmetorImageLocation center, float angle, float height, float width, string label) : base(cellLocation, label)
		{
			this.mCenter = center;
			this.mAngle = angle;
			this.mHeight = height;
			this.mWidth = width;
			// Arrows are always on for this constructor, whatever the source graphic had.
			this.mDrawArrows = true;
		}

		/// <summary>
		/// Constructs a SolmetorGraphicCross instance.
		/// </summary>
		public SolmetorGraphicCross()
		{
			// Runs through Initialize so the default instance goes through the same lock check and
			// change notice as any reinitialized one.
			this.Initialize(0, 0, 0, 0, 0, 0, 0, "");
		}


		/// <summary>
		/// Initializes the SolmetorGraphicCross.
		/// </summary>
		/// <param name="cellRow">Specifies the <c>cell</c> location for the cross graphic.</param>
		/// <param name="cellCol">Specifies the <c>cell</c> location for the cross graphic.</param>
		/// <param name="centerRow">Specifies the <c>row</c> location for the cross graphic's center.</param>
		/// <param name="centerCol">Specifies the <c>column</c> location for the cross graphic's center.</param>
		/// <param name="crossAngle">Specifies the <c>angle</c> for the cross graphic.</param>
		/// <param name="crossHeight">Specifies the <c>height</c> for the cross graphic.</param>
		/// <param name="crossWidth">Specifies the <c>width</c> for the cross graphic.</param>
		/// <param name="crossLabel">Specifies the <c>label</c> for the cross graphic.</param>
		public void Initialize(int cellRow, int cellCol, float centerRow, float centerCol, float crossAngle,
			float crossHeight, float crossWidth, string crossLabel)
		{
			CheckLock();
			this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			this.mCenter = new SolmetorImageLocation(centerRow, centerCol);
			this.mAngle = crossAngle;
			this.mHeight = crossHeight;
			this.mWidth = crossWidth;
			this.mLabel = crossLabel;
			this.mDrawArrows = true;
			// A null property name signals that every property may have changed at once.
			OnPropertyChanged(null);
		}


		internal override object InternalClone()
		{
			return new SolmetorGraphicCross(this);
		}

		internal override float[] InternalData
		{
			get
			{
				// Order is row, column, angle, height, width; consumers that index this array
				// depend on it.
				return new float[] { (float)this.mCenter.Row, 
									(float)this.mCenter.Column, 
									this.mAngle,
									this.mHeight,
									this.mWidth };
			}
		}

		/// <summary>
		/// Gets or sets the center of the cross graphic.
		/// </summary>
		/// <value>The <c>SolmetorImageLocation</c> that represents the cross graphic's center.</value>
		public SolmetorImageLocation Center
		{
			get { return this.mCenter; }
			set
			{
				// Each setter checks the lock before writing, so a locked graphic throws and keeps
				// its old value.
				CheckLock();
				this.mCenter = value;
				OnPropertyChanged(Strings.NL("Center"));
			}
		}

		/// <summary>
		/// Gets or sets the height of the cross graphic.
		/// </summary>
		/// <value>A value that represents the height of the cross graphic.</value>
		public float Height
		{
			get { return this.mHeight; }
			set
			{
				CheckLock();
				this.mHeight = value;
				OnPropertyChanged(Strings.NL("Height"));
			}
		}

		/// <summary>
		/// Gets or sets the width of the cross graphic.
		/// </summary>
		/// <value>A value that represents the width of the cross graphic.</value>
		public float Width
		{
			get { return this.mWidth; }
			set
			{
				CheckLock();
				this.mWidth = value;
				OnPropertyChanged(Strings.NL("Width"));
			}
		}

		/// <summary>
		/// Gets or sets the angle of the cross graphic.
		/// </summary>
		/// <value>A value that represents the angle of the cross graphic.</value>
		public float Angle
		{
			get { return this.mAngle; }
			set
			{
				CheckLock();
				this.mAngle = value;
				OnPropertyChanged(Strings.NL("Angle"));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to draw an end point adornment on the cross graphic.
		/// </summary>
		/// <value><c>true</c> if arrows are drawn.</value>
		public bool DrawArrows
		{
			get { return this.mDrawArrows; }
			set
			{
				CheckLock();
				this.mDrawArrows = value;
				OnPropertyChanged(Strings.NL("DrawArrows"));
			}
		}

		/// <summary>
		/// Gets or sets the edit flags.
		/// </summary>
		/// <value>One or more values of Location,Size or Rotation</value>
		public SolmetorEditFlags EditFlags
		{
			get { return this.mEditFlags; }
			set
			{
				CheckLock();
				// Bits other than Location, Size and Rotation are masked away; for example
				// Location plus any unrelated flag stores just Location.
				this.mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation);
				OnPropertyChanged(Strings.NL("EditFlags"));
			}
		}

		/// <summary>
		/// Gets or sets the edit bounds for the graphic.
		/// </summary>
		/// <value>A Rectangle representing the boundaries of the cross graphic.</value>
		public Rectangle EditBounds
		{
			get { return this.mEditBounds; }
			set
			{
				CheckLock();
				this.mEditBounds = value;
				OnPropertyChanged(Strings.NL("EditBounds"));
			}
		}

		#region Private Interface Implementations

		/// <summary>
		/// The explicit interface members are read-only views of the same fields the public setters
		/// change.
		/// </summary>
		SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
		{
			get { return this.mEditFlags; }
		}

		Rectangle ISolmetorEditableGraphic.EditBounds
		{
			get { return this.mEditBounds; }
		}
		#endregion

		internal override void ReadBinary(IspReader br)
		{
			// The base header is read first; the field order below must match the camera message
			// layout exactly.
			base.ReadBinary(br);

			// Row and column are assigned one at a time onto the center field rather than building
			// a new location.
			this.mCenter.Row = br.ReadSingle();
			this.mCenter.Column = br.ReadSingle();
			this.mAngle = br.ReadSingle();
			this.mHeight = br.ReadSingle();
			this.mWidth = br.ReadSingle();
			// The label is the last item of the message, after the five floats.
			this.mLabel = br.ReadLabel();
		}
	}
}
