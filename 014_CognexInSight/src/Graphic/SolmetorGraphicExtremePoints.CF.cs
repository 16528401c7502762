using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Represents a collection of extreme points.
	/// </summary>
	/// <remarks>This drawing object is commonly used with the SOLMETOR Find Surface Defects tool.</remarks>
	[Guid("3E6A4E3B-C833-44db-94CA-B69B8200DD6D")]
	[Serializable()]
	public sealed class SolmetorGraphicExtremePoints : SolmetorGraphic
	{
		private SolmetorImageLocation[] mPoints;

		internal SolmetorGraphicExtremePoints(IspReader br)
		{
			ReadBinary(br);
		}


		/// <summary>
		/// Constructs a SolmetorGraphicExtremePoints instance that references specified ExtremePoints graphic.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicExtremePoints</c> instance.</param>
		public SolmetorGraphicExtremePoints(SolmetorGraphicExtremePoints graphic) : base(graphic)
		{
			// Shares the point array with the source instead of copying it.
			this.mPoints = graphic.mPoints;
		}


		///<overloads>Constructs a SolmetorGraphicExtremePoints instance.</overloads> 
		/// <summary>
		/// Constructs a new SolmetorGraphicExtremePoints instance.
		/// </summary>
		/// <param name="cellLocation">The SolmetorCellLocation.</param>
		/// <param name="points">An array of SolmetorImageLocation points.</param>
		public SolmetorGraphicExtremePoints(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points) : base(cellLocation, null)
		{
			// The array is stored as passed; a null array makes NumPoints return 0.
			this.mPoints = points;
		}


		/// <summary>
		/// Constructs a SolmetorGraphicExtremePoints instance.
		/// </summary>
		public SolmetorGraphicExtremePoints()
		{
		}


		/// <summary>
		/// Initializes the SolmetorGraphicExtremePoints.
		/// </summary>
		public void Initialize(int cellRow, int cellCol, SolmetorImageLocation[] points)
		{
			CheckLock();
			this.mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			this.mPoints = points;
			OnPropertyChanged(null);
		}


		internal override object InternalClone()
		{
			return new SolmetorGraphicExtremePoints(this);
		}


		/// <summary>
		/// Gets the number of points.
		/// </summary>
		/// <value>A <c>int</c> representing the number of points.</value>
		public int NumPoints
		{
			get { return this.mPoints == null ? 0 : this.mPoints.Length; }
		}

		/// <summary>
		/// Returns an array of points.
		/// </summary>
		/// <value>An array of <c>SolmetorImageLocation</c> points.</value>
		public SolmetorImageLocation[] GetPoints()
		{
			// Returns the internal array, not a copy.
			return this.mPoints;
		}

		/// <summary>
		/// Reads the SolmetorGraphicExtremePoints in binary format.
		/// </summary>
		/// <param name="br">IspReader object for reading binary arguments</param>
		internal override void ReadBinary(IspReader br)
		{
			base.ReadBinary(br);
			int count = br.ReadInt32();
			// A negative count is a malformed message and throws FormatException.
			if (count < 0)
				throw new FormatException();
			List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
			for (int i = 0; i < count; ++i)
				points.Add(new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle()));
			this.mPoints = points.ToArray();
		}
	}
}
