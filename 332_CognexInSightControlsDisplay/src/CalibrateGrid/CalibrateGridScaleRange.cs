/*
 * One labelled band of error values on the bar graph, from Low up to High, with a pixel rectangle
 * and an optional leader point for drawing it. The marker picks the first range with Low <= error
 * < High and appends its Text to the error label, so Low is inclusive and High exclusive.
 */
using System.Drawing;

namespace Cognex.InSight.Controls.Display.CalibrateGrid {
    class CalibrateGridScaleRange {
        private Point mLeader;
        private bool mShowLeader;
        private int mWidth;
        private int mHeight;
        private int mX;
        private int mY;

        private double mLow;
        private double mHigh;
        private string mText;
        private bool mShow;

        #region Public methods
        public Point Leader {
            get { return mLeader; }
            set { mLeader = value; }
        }

        public bool ShowLeader {
            get { return mShowLeader; }
            set { mShowLeader = value; }
        }

        public int Width {
            get { return mWidth; }
            set { mWidth = value; }
        }
        public int Height {
            get { return mHeight; }
            set { mHeight = value; }
        }
        public int X {
            get { return mX; }
            set { mX = value; }
        }
        public int Y {
            get { return mY; }
            set { mY = value; }
        }
        public double Low {
            get { return mLow; }
            set { mLow = value; }
        }
        public double High {
            get { return mHigh; }
            set { mHigh = value; }
        }
        public string Text {
            get { return mText; }
            set { mText = value; }
        }
        public bool Show {
            get { return mShow; }
            set { mShow = value; }
        }
        /// <summary>
        /// X plus Width; together with Left this gives the horizontal extent.
        /// </summary>
        public int Right {
            get { return mX + mWidth; }
        }
        public int Left {
            get { return mX; }
        }
        #endregion

        #region Public Initializers
        /// <summary>
        /// Only the value band, text and leader are set here; X, Y, Width and Height start at 0 and
        /// Show at false until a caller lays the range out.
        /// </summary>
        public CalibrateGridScaleRange(double Low, double High, string Text) {
            mLeader = new Point(0, 0);
            mLow = Low;
            mHigh = High;
            mText = Text;
            mShowLeader = false;
        }
        #endregion
    }
}
