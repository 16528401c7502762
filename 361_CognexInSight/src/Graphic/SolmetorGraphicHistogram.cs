using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Graphic
{
    // <summary>
    // Represents visualization of a threshold histogram.
    // </summary>
    /// <summary>
    /// Represents visualization of a threshold histogram.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("94AD5351-556A-47c5-A307-BDF4AE9A761B")]
    public sealed class SolmetorGraphicHistogram : SolmetorGraphic
    {
        #region Construction

        /// <summary>
        /// The histogram only comes from the camera stream; there is no public constructor that
        /// builds one from values.
        /// </summary>
        internal SolmetorGraphicHistogram(Cognex.InSight.Internal.IspReader br)
        { ReadBinary(br); }

        /// <summary>
        /// Constructs a new threshold histogram graphic based on the specified graphic.
        /// </summary>
        public SolmetorGraphicHistogram(SolmetorGraphicHistogram graphic)
            : base(graphic)
        {
            mThreshold = graphic.mThreshold;
            // The array is shared by reference, not copied, so the clone and the original see the
            // same bins.
            mHistogram = graphic.mHistogram;
        }

        #endregion

        #region Overrides

        internal override object InternalClone()
        { return new SolmetorGraphicHistogram(this); }

        #endregion

        // <summary>
        // Gets the current threshold value.
        // </summary>
        /// <summary>
        /// Gets the current threshold value.
        /// </summary>
        public int Threshold
        { get { return mThreshold; } }

        // <summary>
		// Returns the histogram data.
		// </summary>
		/// <summary>
		/// Returns the histogram data.
		/// </summary>
		public int[] GetHistogram()
		{
			// Returns the internal array itself; callers that write into it change this graphic's
			// data.
			return mHistogram;
		}

        #region Serialization

        internal override void ReadBinary(Cognex.InSight.Internal.IspReader br)
        {
            base.ReadBinary(br);

            // The stream always carries exactly 256 bins, one per 8-bit grey level, followed by
            // the threshold.
            mHistogram = new int[256];
            for (int i = 0; i < 256; ++i)
                mHistogram[i] = br.ReadInt32();

            // The threshold is read after all 256 bins; reading it earlier would shift every
            // following field.
            mThreshold = br.ReadInt32();
            mLabel = br.ReadLabel();
        }

        #endregion

        #region Member Variables

        int mThreshold;										// Current threshold value.
		int[] mHistogram;									// Histogram data points.

        #endregion
    }
}
