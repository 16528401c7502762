/*
 * Geometry of a horizontal bar graph for calibration error. It holds the bar's pixel position and
 * size plus a value range, and ConvertValue turns an error value into a pixel offset along the
 * bar. The marker adds X to that offset to place its check mark and label, and uses X plus Width
 * to keep the label inside the bar.
 */
using System;

namespace Cognex.InSight.Controls.Display.CalibrateGrid {
    class CalibrateGridErrorBarGraph {

        int mX;
        int mY;
        int mHeight;
        int mWidth;

        int mMarginalWidth;
        int mBadWidth;

        int mMarginalX;
        double mMarginalValue;

        double mMax;
        double mMin;

        public int X {
            get { return mX; }
            set { mX = value; }
        }
        public int Y {
            get { return mY; }
            set { mY = value; }
        }
        public int Height {
            get { return mHeight; }
            set { mHeight = value; }
        }
        public int Width {
            get { return mWidth; }
            set { mWidth = value; }
        }
        public int MarginalWidth {
            get { return mMarginalWidth; }
            set { mMarginalWidth = value; }
        }

        public int BadWidth {
            get { return mBadWidth; }
            set { mBadWidth = value; }
        }
        public int MarginalX {
            get { return mMarginalX; }
            set { mMarginalX = value; }
        }
        public double MarginalValue {
            get { return mMarginalValue; }
            set { mMarginalValue = value; }
        }
        public double Max {
            get { return mMax; }
            set { mMax = value; }
        }
        public double Min {
            get { return mMin; }
            set { mMin = value; }
        }
        /// <summary>
        /// Right edge in pixels, X plus Width.
        /// </summary>
        public int Right {
            get { return mX + mWidth; }
        }
        public CalibrateGridErrorBarGraph() {
        }

        /// <summary>
        /// This Returns the relative position of a given value on the Graph
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public int ConvertValue(double val) {
            // Clamps val to [Min, Max] and scales it linearly onto 0..Width, measured from X.
            // Example: with Min 0, Max 2 and Width 100, 0.5 gives 25, and 3 clamps to 2 and gives
            // 100.
            double result = val;
            if (result < mMin) {
                result = mMin;
            } else if (result > mMax) {
                result = mMax;
            }

            // A zero range would divide by zero, so every value maps to offset 0.
            if ((mMax - mMin) == 0) {
                result = 0;
            } else {
                result = ((result - mMin) / (mMax - mMin)) * mWidth;
            }
            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even one, so
            // 12.5 gives 12.
            return Convert.ToInt32(result);
        }
    }
}
