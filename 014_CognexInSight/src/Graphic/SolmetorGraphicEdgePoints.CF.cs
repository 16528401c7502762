using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
	/////////////////////////////////////////////////////////////////////////////
	// SolmetorGraphicEdgePoints
	/////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a collection of points, commonly associated with showing edge points less than scan points.
	/// </summary>
	[Guid("7787367C-B39C-4d91-8EAD-7ABDFD5F7BDA")]
	[Serializable()]
	public sealed class SolmetorGraphicEdgePoints : SolmetorGraphic
	{
		private SolmetorImageLocation[] mPoints;

		internal SolmetorGraphicEdgePoints(IspReader br)
		{
			ReadBinary(br);
		}


		/// <summary>
		/// Constructs a SolmetorGraphicEdgePoints instance that references specified graphic.
		/// </summary>
		/// <param name="graphic">The <c>SolmetorGraphicEdgePoints</c> instance.</param>
		public SolmetorGraphicEdgePoints(SolmetorGraphicEdgePoints graphic) : base(graphic)
		{
			// Shares the point array with the source graphic rather than copying it.
			this.mPoints = graphic.mPoints;
		}


		///<overloads>Constructs a SolmetorGraphicEdgePoints instance.</overloads> 
		/// <summary>
		/// Constructs a new SolmetorGraphicEdgePoints instance.
		/// </summary>
		/// <param name="cellLocation">The SolmetorCellLocation.</param>
		/// <param name="points">The <c>SolmetorImageLocation</c> array.</param>
		public SolmetorGraphicEdgePoints(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points) : base(cellLocation, null)
		{
			// The array is kept as given; a null array gives NumPoints of 0.
			this.mPoints = points;
		}


		/// <summary>
		/// Constructs a SolmetorGraphicEdgePoints instance.
		/// </summary>
		public SolmetorGraphicEdgePoints()
		{
		}


		/// <summary>
		/// Initializes the SolmetorGraphicEdgePoints.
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
			return new SolmetorGraphicEdgePoints(this);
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
			// Hands out the internal array, so changes by the caller affect this graphic.
			return this.mPoints;
		}

		internal override void ReadBinary(IspReader br)
		{
			base.ReadBinary(br);
			int count = br.ReadInt32();
			// A negative count is a malformed message and raises FormatException before any points
			// are read.
			if (count < 0)
				throw new FormatException();
			List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
			for (int i = 0; i < count; ++i)
				points.Add(new SolmetorImageLocation(br.ReadSingle(), br.ReadSingle()));
			this.mPoints = points.ToArray();
		}
	}
}
