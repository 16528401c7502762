using System;
using Cognex.InSight;


namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
	/// The information about the "grid" display of one sheet row.
	/// </summary>
    internal sealed class DisplayGridRow
	{
        /// <summary>
        /// Instantiates a new DisplayGridRow which provides values about the "grid" display of one sheet row.
        /// </summary>
        /// <param name="row">Row number.</param>
        /// <param name="top">Vertical position of the row's top in the control.</param>
        /// <param name="heightUnscaled">Height of row (unscaled).</param>
        /// <param name="normalViewGridScale">Normal view grid scale (how the unscaled size should be multiplied).</param>
        public DisplayGridRow(int row, int top, int heightUnscaled, double normalViewGridScale)
		{
		    mNumber = row;
			mTop = top;
			mHeightUnscaled = heightUnscaled;
            mNormalViewGridScale = normalViewGridScale;
			UpdateHeight();
		}

        private void UpdateHeight()
        {
            // The scaled height is rounded to the nearest pixel, with midpoint values going to the
            // even number. A hidden row always has height 0.
            mHeight = Hidden ? 0 : Convert.ToInt32(mHeightUnscaled * mNormalViewGridScale);
        }

		/// <summary>
		/// The row number, zero-based.
		/// </summary>
		/// <value>The row number.</value>
		public int Number
		{
			get { return mNumber; }
		}

		/// <summary>
		/// The top edge of the row in display coordinates.
		/// </summary>
		/// <value>The row's top.</value>
		public int Top
		{
			get { return mTop; }
		}

		/// <summary>
		/// Sets the top edge of the row in display coordinates.
		/// </summary>
		public void SetTop(int value)
		{
			mTop = value;
		}

		/// <summary>
		/// The bottom edge of the row in display coordinates.
		/// </summary>
		/// <value>The row's bottom.</value>
		public int Bottom
		{
			get { return Top + Height; }
		}

		/// <summary>
		/// The height of the row in display coordinates.
		/// </summary>
		/// <value>The scaled height.</value>
		public int Height
		{
			get { return mHeight; }
		}

        /// <summary>
        /// The height of the row in sheet coordinates.
        /// </summary>
        /// <value>The unscaled height.</value>
	    public int HeightUnscaled
	    {
            get { return mHeightUnscaled; }
	    }

        /// <summary>
        /// Sets the height of the row in unscaled sheet coordinates.
        /// </summary>
        public void SetHeightUnscaled(int value)
        {
            if (mHeightUnscaled != value)
            {
                mHeightUnscaled = value;
                UpdateHeight();
            }
        }

		public bool Hidden
		{
			// A row is hidden when its height is zero or negative.
			get { return mHeightUnscaled <= 0; }
		}
		
		private readonly int mNumber;
		private int mTop;
		private int mHeightUnscaled;
		private int mHeight;
        private readonly double mNormalViewGridScale;
    }
}
