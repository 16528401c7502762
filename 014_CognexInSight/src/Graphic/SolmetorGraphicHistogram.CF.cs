using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Represents a histogram.
	/// </summary>
	[Guid("94AD5351-556A-47c5-A307-BDF4AE9A761B")]
	[Serializable()]
	public sealed class SolmetorGraphicHistogram : SolmetorGraphic
	{
		private int mThreshold;
		private int[] mHistogram;

		internal SolmetorGraphicHistogram(IspReader br)
		{
			ReadBinary(br);
		}


		/// <summary>
		/// Constructs a SolmetorGraphicHistogram instance that references specified SolmetorGraphicHistogram.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicHistogram</c> instance.</param>
		public SolmetorGraphicHistogram(SolmetorGraphicHistogram graphic) : base(graphic)
		{
			this.mThreshold = graphic.mThreshold;
			// The histogram array is shared with the source rather than copied.
			this.mHistogram = graphic.mHistogram;
		}

		internal override object InternalClone()
		{
			return new SolmetorGraphicHistogram(this);
		}


		/// <summary>
		/// Gets the threshold for this histogram.
		/// </summary>
		/// <value>An <c>int</c> representing the threshold.</value>
		public int Threshold
		{
			get { return this.mThreshold; }
		}

		/// <summary>
		/// Gets the histogram array.
		/// </summary>
		/// <value>An <c>int</c> containing the array values.</value>
		public int[] GetHistogram()
		{
			// Returns the internal array, so edits by the caller change this histogram.
			return this.mHistogram;
		}


		internal override void ReadBinary(IspReader br)
		{
			base.ReadBinary(br);
			// A histogram message always carries exactly 256 bins, read before the threshold and
			// label.
			this.mHistogram = new int[256];
			for (int i = 0; i < 256; i++)
				this.mHistogram[i] = br.ReadInt32();
			this.mThreshold = br.ReadInt32();
			this.mLabel = br.ReadLabel();
		}
	}
}
