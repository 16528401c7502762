using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Represents an edge profile graphic.
	/// </summary>
	[Guid("197479CC-F9A0-4336-BF5F-84A50E4B9FE1")]
	[Serializable()]
	public sealed class SolmetorGraphicEdgeProfile : SolmetorGraphic
	{
		private int mPositiveThreshold;
		private int mNegativeThreshold;
		private int mNumEdgeValues;
		private int[] mEdgeValues;

		internal SolmetorGraphicEdgeProfile(IspReader br)
		{
			ReadBinary(br);
		}


		/// <summary>
		/// Constructs a SolmetorGraphicEdgeProfile instance that references specified SolmetorGraphicEdgeProfile.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicEdgeProfile</c> instance.</param>
		public SolmetorGraphicEdgeProfile(SolmetorGraphicEdgeProfile graphic) : base(graphic)
		{
			this.mPositiveThreshold = graphic.mPositiveThreshold;
			this.mNegativeThreshold = graphic.mNegativeThreshold;
			this.mNumEdgeValues = graphic.mNumEdgeValues;
			// The edge value array is shared with the source, not copied.
			this.mEdgeValues = graphic.mEdgeValues;
		}


		internal override object InternalClone()
		{
			return new SolmetorGraphicEdgeProfile(this);
		}


		/// <summary>
		/// Gets the positive threshold value for this instance.
		/// </summary>
		/// <value>An <c>integer</c> value that represents the positive threshold.</value>
		public int PositiveThreshold
		{
			get { return this.mPositiveThreshold; }
		}

		/// <summary>
		/// Gets the negative threshold value for this instance.
		/// </summary>
		/// <value>An <c>integer</c> value that represents the negative threshold.</value>
		public int NegativeThreshold
		{
			get { return this.mNegativeThreshold; }
		}

		/// <summary>
		/// Gets number of edge values, num_transitions, for this instance.
		/// </summary>
		/// <value>An <c>integer</c> value that represents the num_transitions.</value>
		public int NumEdgeValues
		{
			get { return this.mNumEdgeValues; }
		}

		/// <summary>
		/// Gets the edge values array for this instance.
		/// </summary>
		/// <value>An <c>integer</c> containing the array values.</value>
		public int[] GetEdgeValues()
		{
			return this.mEdgeValues;
		}


		internal override void ReadBinary(IspReader br)
		{
			base.ReadBinary(br);

			this.mNumEdgeValues = br.ReadInt32();
			// A negative count is rejected before the thresholds, so a bad message fails early.
			if (this.mNumEdgeValues < 0)
				throw new FormatException();
			// This integer sits in the message but is read and discarded to stay aligned with the
			// fields that follow.
			br.ReadInt32();

			this.mPositiveThreshold = br.ReadInt32();
			// The negative threshold is always stored as zero or below, whichever sign the message
			// carried; 7 or -7 both become -7.
			this.mNegativeThreshold = -Math.Abs(br.ReadInt32());

			List<int> edgeValues = new List<int>();
			// Exactly mNumEdgeValues integers follow, so NumEdgeValues always equals the array
			// length after a read.
			for (int i = 0; i < this.mNumEdgeValues; i++)
				edgeValues.Add(br.ReadInt32());
			this.mEdgeValues = edgeValues.ToArray();
		}
	}
}
