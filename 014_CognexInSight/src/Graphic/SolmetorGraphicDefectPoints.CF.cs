using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Represents a collection of points identified as defects.
	/// </summary>
	/// <remarks>This graphic is commonly used with SOLMETOR Find Surface Defects tool.
	/// </remarks>
	[Guid("DAF1A1BF-A75E-4829-9A96-952CEAB119CB")]
	[Serializable()]
	public sealed class SolmetorGraphicDefectPoints : SolmetorGraphic
	{
		private SolmetorImageLocation[] mPoints;

		internal SolmetorGraphicDefectPoints(IspReader br)
		{
			ReadBinary(br);
		}

		/// <summary>
		/// Constructs a SolmetorGraphicDefectPoints instance that references specified <c>SolmetorGraphicDefectPoints</c>.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicDefectPoints</c> instance.</param>
		public SolmetorGraphicDefectPoints(SolmetorGraphicDefectPoints graphic) : base(graphic)
		{
			// The point array is shared with the source, not copied, so changing one clone's
			// elements shows in the other.
			this.mPoints = graphic.mPoints;
		}

		///<overloads>Constructs a SolmetorGraphicDefectPoints instance.</overloads> 
		/// <summary>
		/// Constructs a new SolmetorGraphicDefectPoints instance.
		/// </summary>
		/// <param name="cellLocation">The SolmetorCellLocation.</param>
		/// <param name="points">An array of SolmetorImageLocation points.</param>
		public SolmetorGraphicDefectPoints(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points) : base(cellLocation, null)
		{
			// The array is stored as passed; null is allowed and NumPoints reports 0 for it.
			this.mPoints = points;
		}

		/// <summary>
		/// Constructs a SolmetorGraphicDefectPoints instance.
		/// </summary>
		public SolmetorGraphicDefectPoints()
		{
		}


		/// <summary>
		/// Initializes the SolmetorGraphicDefectPoints.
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
			return new SolmetorGraphicDefectPoints(this);
		}

		/// <summary>
		/// Gets the graphic's default Z Order value.
		/// </summary>
		/// <value>A <c>byte</c> representing the the graphic's default Z Order value.</value>
		public override byte ZOrder
		{
			// Defect points always report Z order 128 regardless of any base value.
			get { return 128; }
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
			// Returns the internal array itself, so a caller's edits change this graphic.
			return this.mPoints;
		}

		internal override void ReadBinary(IspReader br)
		{
			base.ReadBinary(br);
			int count = br.ReadInt32();
			// A negative count means a malformed message; rejecting it stops the loop from reading
			// nothing silently.
			if (count < 0)
				throw new FormatException();
			List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
			for (int i = 0; i < count; ++i)
				points.Add(new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle()));
			this.mPoints = points.ToArray();
		}
	}
}
