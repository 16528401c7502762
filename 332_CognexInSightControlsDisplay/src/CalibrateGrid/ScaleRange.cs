using System.Drawing;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    /// <summary>
    /// This class holds information for a range to display on a calibration meter.
    /// It maintains info about an area on the meter (such as, 'marginal', 'good' etc).
    /// </summary>
    class ScaleRange
    {
        #region Private Fields


        /// <summary>
        /// Location of the lead that we draw to connect that annotation on the meter.
        /// </summary>
        Point mLeader;

        /// <summary>
        /// True if we are showing the leader.
        /// </summary>
        bool mShowLeader;

        /// <summary>
        /// Width (number of pixels wide) of the range indicator.
        /// </summary>
        int mWidth;

        /// <summary>
        /// Height (number of pixels tall) of the range indicator.
        /// </summary>
        int mHeight;

        /// <summary>
        /// X pixel of upper left corner of the range indicator.
        /// </summary>
        int mX;

        /// <summary>
        /// Y pixel of the upper left corner of the range indicator.
        /// </summary>
        int mY;

        /// <summary>
        /// Low end of this range.
        /// </summary>
        double mLow;

        /// <summary>
        /// High end of this range.
        /// </summary>
        double mHigh;

        /// <summary>
        /// Text to display in this range. (e.g. 'Good')
        /// </summary>
        string mText;

        /// <summary>
        /// True if we are supposed ot be showing this range of errors.
        /// </summary>
        bool mShow;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Location of the lead that we draw to connect that annotation on the meter.
        /// </summary>
        public Point Leader { get => mLeader; set => mLeader = value; }

        /// <summary>
        /// True if we are showing the leader.
        /// </summary>
        public bool ShowLeader { get => mShowLeader; set => mShowLeader = value; }

        /// <summary>
        /// Width (number of pixels wide) of the range indicator.
        /// </summary>
        public int Width { get => mWidth; set => mWidth = value; }

        /// <summary>
        /// Height (number of pixels tall) of the range indicator.
        /// </summary>
        public int Height { get => mHeight; set => mHeight = value; }

        /// <summary>
        /// X pixel of upper left corner of the range indicator.
        /// </summary>
        public int X { get => mX; set => mX = value; }

        /// <summary>
        /// Y pixel of the upper left corner of the range indicator.
        /// </summary>
        public int Y { get => mY; set => mY = value; }

        /// <summary>
        /// Low end of this range.
        /// </summary>
        public double Low { get => mLow; set => mLow = value; }

        /// <summary>
        /// High end of this range.
        /// </summary>
        public double High { get => mHigh; set => mHigh = value; }

        /// <summary>
        /// Text to display in this range. (e.g. 'Good')
        /// </summary>
        public string Text { get => mText; set => mText = value; }

        /// <summary>
        /// True if we are supposed ot be showing this range of errors.
        /// </summary>
        public bool Show { get => mShow; set => mShow = value; }
        #endregion Public Properties

        public int Right
        {
            // Exclusive right edge of the indicator, X plus Width.
            get { return mX + mWidth; }
        }

        public int Left
        {
            get { return mX; }
        }
        /// <summary>
        /// Only the value range and text are set; position, size and Show keep their defaults until
        /// assigned.
        /// </summary>
        public ScaleRange(double Low, double High, string Text)
        {
            mLeader = new Point(0, 0);
            mLow = Low;
            mHigh = High;
            mText = Text;
            mShowLeader = false;
        }
    }
}
