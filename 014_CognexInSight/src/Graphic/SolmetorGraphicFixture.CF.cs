using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Represents the SolmetorGraphicFixture drawing primitive.
	/// </summary>
	/// <remarks>This graphic is commonly used when aligning a SolmetorHalconModel tool.</remarks>
	[Guid("F277A0F0-4D66-4187-B441-A88CFA9BF933")]
	[Serializable()]
	public sealed class SolmetorGraphicFixture : SolmetorGraphic, ISolmetorEditableGraphic
	{
		/// <summary>
		/// The center and angle are the only geometry; the fixture has no size.
		/// </summary>
		private SolmetorImageLocation mCenter;	// The center point of the fixture graphic
		private float mTheta;					// The angle of the fixture graphic

		/// <summary>
		/// Size editing is not offered; the fixture can only be moved and rotated.
		/// </summary>
		private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Rotation;
		private Rectangle mEditBounds = new Rectangle();

		internal SolmetorGraphicFixture(IspReader br)
		{
			ReadBinary(br);
		}

		/// <summary>
		/// Constructs a SolmetorGraphicFixture instance that references specified SolmetorGraphicFixture.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicFixture</c> instance.</param>
		public SolmetorGraphicFixture(SolmetorGraphicFixture graphic)
			: base(graphic)
		{
			// Edit flags and edit bounds are not copied and start from the field defaults.
			this.mCenter = graphic.mCenter;
			this.mTheta = graphic.mTheta;
		}

		///<overloads>Constructs a SolmetorGraphicFixture instance.</overloads> 
		/// <summary>
		/// Constructs a new SolmetorGraphicFixture instance.
		/// </summary>
		/// <param name="cellLocation">The <c>SolmetorCellLocation</c> location.</param>
		/// <param name="point">The SolmetorImageLocation to use for drawing the fixture.</param>
		/// <param name="angle">The angle to use for the fixture.</param>
		/// <param name="label">The <c>label</c> for the fixture graphic.</param>
		public SolmetorGraphicFixture(SolmetorCellLocation cellLocation, SolmetorImageLocation point, float angle, string label)
			: base(cellLocation, label)
		{
			this.mCenter = point;
			this.mTheta = angle;
		}

		/// <summary>
		/// Constructs a SolmetorGraphicFixture instance.
		/// </summary>
		public SolmetorGraphicFixture()
		{
			// Goes through Initialize so the default instance gets the lock check and a full
			// change notice.
			this.Initialize(0, 0, 0.0f, 0.0f, 0.0f, "");
		}

		/// <summary>
		/// Initializes the SolmetorGraphicFixture.
		/// </summary>
		/// <param name="cellRow">Specifies the <c>cell</c> location for the fixture graphic.</param>
		/// <param name="cellCol">Specifies the <c>cell</c> location for the fixture graphic.</param>
		/// <param name="pointRow">Specifies the <c>row</c> location for the fixture graphic.</param>
		/// <param name="pointCol">Specifies the <c>column</c> location for the fixture graphic.</param>
		/// <param name="angle">Specifies the <c>angle</c> for the fixture graphic.</param>
		/// <param name="label">Specifies the <c>label</c> for the fixture graphic.</param>
		public void Initialize(int cellRow, int cellCol, float pointRow, float pointCol, float angle, string label)
		{
			CheckLock();
			this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			this.mCenter = new SolmetorImageLocation(pointRow, pointCol);
			this.mTheta = angle;
			this.mLabel = label;
			OnPropertyChanged(null);
		}

		/// <summary>
		/// Internal implmentation of clone.
		/// </summary>
		/// <returns>The cloned object.</returns>
		internal override object InternalClone()
		{
			return new SolmetorGraphicFixture(this);
		}


		internal override float[] InternalData
		{
			get
			{
				// Order is row, column, angle; indexers of this array rely on it.
				return new float[] { (float)this.mCenter.Row,
									(float)this.mCenter.Column, 
									this.mTheta};
			}
		}

		/// <summary>
		/// Gets or sets the center of the graphic.
		/// </summary>
		/// <value>The <c>SolmetorImageLocation</c> representing the fixture center position.</value>
		public SolmetorImageLocation Center
		{
			get { return this.mCenter; }
			set
			{
				CheckLock();
				this.mCenter = value;
				OnPropertyChanged(Strings.NL("Center"));
			}
		}

		/// <summary>
		/// Gets or sets the angle of the graphic.
		/// </summary>
		/// <value>A <c>float</c> representing the angle of the fixture graphic.</value>
		public float Theta
		{
			get { return this.mTheta; }
			set
			{
				CheckLock();
				this.mTheta = value;
				OnPropertyChanged(Strings.NL("Theta"));
			}
		}

		/// <summary>
		/// Gets or sets the edit flags.
		/// </summary>
		/// <value>One or more values of Location or Rotation</value>
		public SolmetorEditFlags EditFlags
		{
			get { return this.mEditFlags; }
			set
			{
				CheckLock();
				// Any bit other than Location or Rotation is dropped, so Size can never be
				// switched on here.
				this.mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Rotation);
				OnPropertyChanged(Strings.NL("EditFlags"));
			}
		}

		/// <summary>
		/// Gets or sets the edit bounds for the graphic.
		/// </summary>
		/// <value>A <c>Rectangle</c> representing the boundaries of the fixture graphic.</value>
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

		SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
		{
			get { return this.mEditFlags; }
		}

		Rectangle ISolmetorEditableGraphic.EditBounds
		{
			get { return this.mEditBounds; }
		}
		#endregion

		///<summary>
		///Reads the SolmetorGraphicFixture is binary format.
		///</summary>
		///<param name="br">IspReader object for reading binary arguments</param> 
		internal override void ReadBinary(IspReader br)
		{
			// Base header first, then row, column, angle and label, in the order the camera sends
			// them.
			base.ReadBinary(br);
			this.mCenter.Row = br.ReadSingle();
			this.mCenter.Column = br.ReadSingle();
			this.mTheta = br.ReadSingle();
			this.mLabel = br.ReadLabel();
		}
	}
}
