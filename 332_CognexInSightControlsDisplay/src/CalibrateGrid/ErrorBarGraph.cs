using System;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    /// <summary>
    /// This class holds the information necessary to convert a calibrateError measurement (in micrometer) to a pixel value for
    /// a bar graph.
    /// </summary>
    class ErrorBarGraph
    {
        #region Private Fields
        /// <summary>
        /// X pixel of upper left corner of the bar.
        /// </summary>
        private int mX;

        /// <summary>
        /// Y pixel of the upper left corner of the bar
        /// </summary>
        private int mY;

        /// <summary>
        /// Height (number of pixels tall) of the bar.
        /// </summary>
        private int mHeight;

        /// <summary>
        /// Width (number of pixels wide) of the bar.
        /// </summary>
        private int mWidth;

        /// <summary>
        /// With (number of pexils wide) of the marginal calibrateError zone in the chart. 'Good'
        /// starts at the begining of the bar, and 'marginal' begins at 'X + GoodWidth',
        /// etc.
        /// </summary>
        private int mMarginalWidth;

        /// <summary>
        /// (number of pixels wide) of the bad calibrateError zone in the chart. This ends at the end of the bar.
        /// </summary>
        private int mBadWidth;

        /// <summary>
        /// Pixel value where the 'marginal' zone begins. (Where the 'good' zone ends.
        /// </summary>
        private int mMarginalX;

        /// <summary>
        /// The value where the marginal zone begins on the bar, in micrometer.
        /// </summary>
        private double mMarginalValue;

        /// <summary>
        /// The value of a pixel at the very right edge of the bar, in micrometer.
        /// </summary>
        private double mMax;

        /// <summary>
        /// Minimum number. This is represented at the begining of the bar.
        /// </summary>
        private double mMin;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// X pixel of upper left corner of the bar.
        /// </summary>
        public int X { get => mX; set => mX = value; }

        /// <summary>
        /// Y pixel of the upper left corner of the bar
        /// </summary>
        public int Y { get => mY; set => mY = value; }

        /// <summary>
        /// Height (number of pixels tall) of the bar.
        /// </summary>
        public int Height { get => mHeight; set => mHeight = value; }

        // Graph and chart information.

        /// <summary>
        /// Width (number of pixels wide) of the bar.
        /// </summary>
        public int Width { get => mWidth; set => mWidth = value; }

        /// <summary>
        /// With (number of pexils wide) of the marginal calibrateError zone in the chart. 'Good'
        /// starts at the begining of the bar, and 'marginal' begins at 'X + GoodWidth',
        /// etc.
        /// </summary>
        public int MarginalWidth { get => mMarginalWidth; set => mMarginalWidth = value; }

        /// <summary>
        /// (number of pixels wide) of the bad calibrateError zone in the chart. This ends at the end of the bar.
        /// </summary>
        public int BadWidth { get => mBadWidth; set => mBadWidth = value; }

        /// <summary>
        /// Pixel value where the 'marginal' zone begins. (Where the 'good' zone ends.
        /// </summary>
        public int MarginalX { get => mMarginalX; set => mMarginalX = value; }

        /// <summary>
        /// The value where the marginal zone begins on the bar, in micrometer.
        /// </summary>
        public double MarginalValue { get => mMarginalValue; set => mMarginalValue = value; }

        /// <summary>
        /// The value of a pixel at the very right edge of the bar, in micrometer.
        /// </summary>
        public double Max { get => mMax; set => mMax = value; }

        /// <summary>
        /// Minimum number. This is represented at the begining of the bar.
        /// </summary>
        public double Min { get => mMin; set => mMin = value; }

        /// <summary>
        /// Get the rightmost  possable pixel that can be drawn on the bar.
        /// </summary>
        public int Right
        {
            // One pixel past the last pixel covered by the bar, since X plus Width is exclusive.
            get { return (mX + mWidth); }
        }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// default constructor.
        /// </summary>
        public ErrorBarGraph()
        {
        }

        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// This method converts a value in micrometer to a pixel value.
        /// </summary>
        /// <param name="val">The value to convert to a pixel.</param>
        /// <returns>A value, in pixels, where to drwa the 'val'</returns>
        public int ConvertValue(double val)
        {
            // Sanitize the input
            double defVal = val;

            // Values outside Min to Max are clamped, so the result always lies between zero and
            // Width.
            if (defVal < mMin)
                defVal = mMin;
            else if (defVal > mMax)
                defVal = mMax;

            // Convert it.
            if (mMax - mMin == 0)
                defVal = 0;
            else
                defVal = ((defVal - mMin) / (mMax - mMin)) * mWidth;

            // Convert.ToInt32 rounds to the nearest even integer on a tie, so 12.5 becomes 12.
            return Convert.ToInt32(defVal);
        }
        #endregion Public Methods
    }

}
