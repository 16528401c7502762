using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Represents a line graphic.
	/// </summary>
	[Guid("4E8829F5-FC99-405d-9DD8-9BC273322BF7")]
	[Serializable()]
	public sealed class SolmetorGraphicLine : SolmetorGraphic, ISolmetorEditableGraphic
	{
		private SolmetorImageLocation mStartPoint;
		private SolmetorImageLocation mEndPoint;
		private SolmetorGraphicLineAdornment mStartPointAdornment;
		private SolmetorGraphicLineAdornment mEndPointAdornment;

		private SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;
		private Rectangle mEditBounds = new Rectangle();

		/// <summary>
		/// The message type decides whether two adornment values follow the end point.
		/// </summary>
		internal SolmetorGraphicLine(IspReader br, IspMsgType msgType)
		{
			ReadBinary(br, msgType);
		}

		internal SolmetorGraphicLine(IspReader br)
		{
			// A plain line message carries no adornments.
			ReadBinary(br, IspMsgType.Line);
		}

		/// <summary>
		/// Constructs a SolmetorGraphicLine instance that references specified SolmetorGraphicLine.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicLine</c> instance.</param>
		public SolmetorGraphicLine(SolmetorGraphicLine graphic)
			: base(graphic)
		{
			this.mStartPoint = graphic.mStartPoint;
			this.mEndPoint = graphic.mEndPoint;
			this.mStartPointAdornment = graphic.mStartPointAdornment;
			// Edit flags and edit bounds are not copied and start from the field defaults.
			this.mEndPointAdornment = graphic.mEndPointAdornment;
		}

		///<overloads>Constructs a SolmetorGraphicLine instance.</overloads> 
		/// <summary>
		/// Constructs a new SolmetorGraphicLine instance.
		/// </summary>
		/// <param name="cellLocation">The <c>SolmetorCellLocation</c> location.</param>
		/// <param name="startPoint">The <c>SolmetorImageLocation</c> for the starting point of the line.</param>
		/// <param name="endPoint">The <c>SolmetorImageLocation</c> for the ending point of the line.</param>
		/// <param name="label">The <c>label</c> for the line graphic.</param>
		public SolmetorGraphicLine(SolmetorCellLocation cellLocation, SolmetorImageLocation startPoint,
			SolmetorImageLocation endPoint, string label)
			: base(cellLocation, label)
		{
			this.mStartPoint = startPoint;
			this.mEndPoint = endPoint;
			this.mStartPointAdornment = SolmetorGraphicLineAdornment.None;
			this.mEndPointAdornment = SolmetorGraphicLineAdornment.None;
		}

		///<overloads>Constructs a SolmetorGraphicLine instance.</overloads> 
		/// <summary>
		/// Constructs a new SolmetorGraphicLine instance.
		/// </summary>
		/// <param name="cellLocation">The <c>SolmetorCellLocation</c> location.</param>
		/// <param name="startPoint">The <c>SolmetorImageLocation</c> for the starting point of the line.</param>
		/// <param name="endPoint">The <c>SolmetorImageLocation</c> for the ending point of the line.</param>
		/// <param name="label">The <c>label</c> for the line graphic.</param>
		/// <param name="startPointAdornment"> The <c>SolmetorGraphicLineAdornment</c> to use at the start of the line.</param>
		/// <param name="endPointAdornment">The <c>SolmetorGraphicLineAdornment</c> to use at the end of the line.</param>
		public SolmetorGraphicLine(SolmetorCellLocation cellLocation, SolmetorImageLocation startPoint,
			SolmetorImageLocation endPoint, string label, SolmetorGraphicLineAdornment startPointAdornment,
			SolmetorGraphicLineAdornment endPointAdornment)
			: base(cellLocation, label)
		{
			this.mStartPoint = startPoint;
			this.mEndPoint = endPoint;
			this.mStartPointAdornment = startPointAdornment;
			this.mEndPointAdornment = endPointAdornment;
		}


		/// <summary>
		/// Constructs a SolmetorGraphicLine instance.
		/// </summary>
		public SolmetorGraphicLine()
		{
			this.Initialize(0, 0, 0, 0, 0, 0, "",
				SolmetorGraphicLineAdornment.None, SolmetorGraphicLineAdornment.None);
		}


		/// <summary>
		/// Initializes the SolmetorGraphicLine.
		/// </summary>
		/// <param name="cellRow">Specifies the <c>cell</c> location for the line graphic.</param>
		/// <param name="cellCol"> Specifies the <c>cell</c> location for the line graphic.</param>
		/// <param name="startRow">Specifies the <c>row</c> location for the starting point of the line.</param>
		/// <param name="startCol">Specifies the <c>column</c> location for the starting point of the line.</param>
		/// <param name="endRow">Specifies the <c>row</c> location for the ending point of the line.</param>
		/// <param name="endCol">Specifies the <c>column</c> location for the ending point of the line.</param>
		/// <param name="label">Specifies the <c>label</c> for the line graphic.</param>
		public void Initialize(int cellRow, int cellCol, float startRow, float startCol,
			float endRow, float endCol, string label)
		{
			CheckLock();
			this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			this.mStartPoint = new SolmetorImageLocation(startRow, startCol);
			this.mEndPoint = new SolmetorImageLocation(endRow, endCol);
			this.mLabel = label;
			// This overload always resets both adornments to None.
			this.mStartPointAdornment = SolmetorGraphicLineAdornment.None;
			this.mEndPointAdornment = SolmetorGraphicLineAdornment.None;
			OnPropertyChanged(null);
		}

		/// <summary>
		/// Initializes the SolmetorGraphicLine.
		/// </summary>
		/// <param name="cellRow">Specifies the <c>cell</c> location for the line graphic.</param>
		/// <param name="cellCol"> Specifies the <c>cell</c> location for the line graphic.</param>
		/// <param name="startRow">Specifies the <c>row</c> location for the starting point of the line.</param>
		/// <param name="startCol">Specifies the <c>column</c> location for the starting point of the line.</param>
		/// <param name="endRow">Specifies the <c>row</c> location for the ending point of the line.</param>
		/// <param name="endCol">Specifies the <c>column</c> location for the ending point of the line.</param>
		/// <param name="label">Specifies the <c>label</c> for the line graphic.</param>
		/// <param name="startPointAdornment"> Specifies The <c>SolmetorGraphicLineAdornment</c> to use at the start of the line.</param>
		/// <param name="endPointAdornment">Specifies The <c>SolmetorGraphicLineAdornment</c> to use at the end of the line.</param>
		public void Initialize(int cellRow, int cellCol, float startRow, float startCol,
			float endRow, float endCol, string label,
			SolmetorGraphicLineAdornment startPointAdornment, SolmetorGraphicLineAdornment endPointAdornment)
		{
			CheckLock();
			this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			this.mStartPoint = new SolmetorImageLocation(startRow, startCol);
			this.mEndPoint = new SolmetorImageLocation(endRow, endCol);
			this.mLabel = label;
			this.mStartPointAdornment = startPointAdornment;
			this.mEndPointAdornment = endPointAdornment;
			OnPropertyChanged(null);
		}

		internal override object InternalClone()
		{
			return new SolmetorGraphicLine(this);
		}


		internal override float[] InternalData
		{
			get
			{
				// The fifth element is always 0, keeping the array five long like the cross
				// graphic's.
				return new float[] { (float)this.mStartPoint.Row, 
									(float)this.mStartPoint.Column,
									(float)this.mEndPoint.Row, 
									(float)this.mEndPoint.Column, 
									0};
			}
		}

		/// <summary>
		/// Gets or sets the starting point of the line graphic.
		/// </summary>
		/// <value> A <c>SolmetorImageLocation</c> containing the location of the start point of the line.</value>
		public SolmetorImageLocation StartPoint
		{
			get { return this.mStartPoint; }
			set
			{
				CheckLock();
				this.mStartPoint = value;
				OnPropertyChanged(Strings.NL("StartPoint"));
			}
		}

		/// <summary>
		/// Gets or sets the end point of the line graphic.
		/// </summary>
		/// <value> A <c>SolmetorImageLocation</c> containing the location of the end point of the line.</value>
		public SolmetorImageLocation EndPoint
		{
			get { return this.mEndPoint; }
			set
			{
				CheckLock();
				this.mEndPoint = value;
				OnPropertyChanged(Strings.NL("EndPoint"));
			}
		}

		/// <summary>
		/// Gets the adornment drawn on the start point of the graphic.
		/// </summary>
		/// <value>The <c>SolmetorGraphicLineAdornment</c> used at the start point of the line.</value>
		public SolmetorGraphicLineAdornment StartPointAdornment
		{
			// The adornments have no setters; they change only through a constructor, Initialize
			// or a read.
			get { return this.mStartPointAdornment; }
		}

		/// <summary>
		/// Gets the adornment drawn on the end point of the graphic.
		/// </summary>
		/// <value>The <c>SolmetorGraphicLineAdornment</c> used at the end point of the line.</value>
		public SolmetorGraphicLineAdornment EndPointAdornment
		{
			get { return this.mEndPointAdornment; }
		}

		/// <summary>
		/// Gets or sets the edit flags.
		/// </summary>
		/// <value>One or more values of Location or Size</value>
		public SolmetorEditFlags EditFlags
		{
			get { return this.mEditFlags; }
			set
			{
				CheckLock();
				// Rotation and other bits are masked away, leaving only Location and Size.
				this.mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size);
				OnPropertyChanged(Strings.NL("EditFlags"));
			}
		}

		/// <summary>
		/// Gets or sets the edit bounds for the graphic.
		/// </summary>
		/// <value>A Rectangle representing the boundaries of the line graphic.</value>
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

		internal void ReadBinary(IspReader br, IspMsgType msgType)
		{
			base.ReadBinary(br);

			this.mStartPoint.Row = br.ReadSingle();
			this.mStartPoint.Column = br.ReadSingle();
			this.mEndPoint.Row = br.ReadSingle();
			this.mEndPoint.Column = br.ReadSingle();
			// Only a plain Line message omits the adornments; every other type reads two 16-bit
			// values.
			if (msgType == IspMsgType.Line)
			{
				this.mStartPointAdornment = SolmetorGraphicLineAdornment.None;
				this.mEndPointAdornment = SolmetorGraphicLineAdornment.None;
			}
			else
			{
				// The 16-bit value is cast straight to the enum without checking that it names a
				// defined adornment.
				this.mStartPointAdornment = (SolmetorGraphicLineAdornment)br.ReadInt16();
				this.mEndPointAdornment = (SolmetorGraphicLineAdornment)br.ReadInt16();
			}
			// The label follows the points and any adornments, so it must be read last.
			this.mLabel = br.ReadLabel();
		}

		internal override void WriteBinary(IspWriter bw)
		{
			// The payload size 4 * 8 is 32 bytes, though only four floats of 4 bytes each, 16
			// bytes, are written below.
			bw.Compose(IspMsgType.EditLineEvent, (short)0, CellLocation, 4 * 8);
			// Only the two endpoints are written; the label and adornments are not sent in an edit
			// event.
			bw.Write((float)this.mStartPoint.Row);
			bw.Write((float)this.mStartPoint.Column);
			bw.Write((float)this.mEndPoint.Row);
			bw.Write((float)this.mEndPoint.Column);
		}
	}
}
