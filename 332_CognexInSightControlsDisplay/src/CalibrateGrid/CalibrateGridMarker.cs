using System;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.CalibrateGrid {
    /// <summary>
    /// The graphics and ranges belong to the caller; only the cloned font is owned and disposed
    /// here.
    /// </summary>
    internal class CalibrateGridMarker : IDisposable {
        private readonly CalibrateGridScaleRange[] mRanges;
        private readonly Graphics mGraphics;
        private readonly CalibrateGridErrorBarGraph mBar;

        private Font mBarFont;
        private Point CheckMark;
        private Point Label;
        private string mLabel;

        double mAvgError;
        string mStrAvgError;

        Color mFontColor;
        Color mBackColor;

        /// <summary>
        /// Gets or sets the avgerage error percent.
        /// </summary>
        /// <value>The avg error.</value>
        public double AvgError {
            get { return mAvgError; }
            set {
                mAvgError = value;
                // The label shows three decimals, and every assignment recomputes the positions.
                mStrAvgError = mAvgError.ToString("f3");
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the color of the font.
        /// </summary>
        /// <value>The color of the font.</value>
        public Color FontColor {
            get { return mFontColor; }
            set { mFontColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the back.
        /// </summary>
        /// <value>The color of the back.</value>
        public Color BackColor {
            get { return mBackColor; }
            set { mBackColor = value; }
        }
        /// <summary>
        /// 
        /// Setup this as Error Bar Marker that can move among gray scales
        /// </summary>
        /// <param name="AvgErrorValue"></param>
        /// <param name="Ranges"></param>
        /// <param name="gr"></param>
        /// <param name="Bar"></param>
        /// <param name="BarFont"></param>
        public CalibrateGridMarker(double AvgErrorValue, CalibrateGridScaleRange[] Ranges,
            Graphics gr, CalibrateGridErrorBarGraph Bar, Font BarFont, Color fontColor, Color backColor) {
            mRanges = Ranges;
            mGraphics = gr;
            mBar = Bar;
            // The font is cloned so the caller can dispose its own font independently.
            mBarFont = BarFont.Clone() as Font;
            mFontColor = fontColor;
            mBackColor = backColor;
            AvgError = AvgErrorValue;
            Update();
        }

        /// <summary>
        /// Cleanup, note this is not part of others, or part of a control
        /// </summary>
        public void Dispose() {
            if (mBarFont != null) {
                mBarFont.Dispose();
            }
            mBarFont = null;
        }

        /// <summary>
        /// Draw the marker on Graphics Contex
        /// </summary>
        /// <param name="gBar"></param>
        public void Draw(Graphics gBar) {
            Pen p = new Pen(mFontColor);
            Brush b = new SolidBrush(mFontColor);
            Pen backPen = new Pen(mBackColor);
            //erease previous
            using (Brush backBrush = new SolidBrush(mBackColor)) {
                gBar.FillRectangle(backBrush, mBar.X - 4, 0, mBar.Width + 9, CheckMark.Y);
            }
            //only draw the new information if it's ok.
            if (mAvgError >= 0) {
                gBar.DrawString(mLabel, mBarFont, b, Label.X, Label.Y);
                // Each arm of the check mark is drawn twice, one pixel apart, to thicken it; the
                // tip sits 1 unit above the bar.
                gBar.DrawLine(p, CheckMark.X - 4, CheckMark.Y - 5, CheckMark.X, CheckMark.Y - 1);
                gBar.DrawLine(p, CheckMark.X - 3, CheckMark.Y - 5, CheckMark.X, CheckMark.Y - 2);
                gBar.DrawLine(p, CheckMark.X, CheckMark.Y - 1, CheckMark.X + 4, CheckMark.Y - 5);
                gBar.DrawLine(p, CheckMark.X, CheckMark.Y - 2, CheckMark.X + 3, CheckMark.Y - 5);
            }
            if (backPen != null) {
                backPen.Dispose();
            }
            backPen = null;
            if (b != null) {
                b.Dispose();
            }
            b = null;
            if (p != null) {
                p.Dispose();
            }
            p = null;
        }

        /// <summary>
        /// Update Label seting... 
        /// </summary>
        public void Update() {
            //compute all pions
            int x;
            int y;
            SizeF size = new SizeF();
            try {
                x = mBar.X + mBar.ConvertValue(mAvgError);
                y = mBar.Y;
                CheckMark = new Point(x, y);
                size = mGraphics.MeasureString(mStrAvgError, mBarFont);
                // The label is centred over the check mark and placed 7 units above the bar.
                Label = new Point(CheckMark.X - (int)(size.Width / 2), mBar.Y - 7
                    - (int)size.Height);
                if (Label.X < mBar.X) {
                    Label.X = mBar.X;
                }
                mLabel = mStrAvgError;
                // The first matching range wins, with Low inclusive and High exclusive; a value
                // outside every range gets the number alone.
                foreach (CalibrateGridScaleRange range in mRanges) {
                    if (mAvgError >= range.Low && mAvgError < range.High) {
                        mLabel = string.Format("{0} {1}", mStrAvgError, range.Text);
                        break;
                    }
                }
                size = mGraphics.MeasureString(mLabel, mBarFont);

                // The right-edge clamp runs after the left clamp, so a label wider than the bar
                // starts left of it.
                if ((Label.X + size.Width) > (mBar.X + mBar.Width)) {
                    Label.X = (mBar.X + mBar.Width) - (int)size.Width;
                }
            } catch {
            }
        }
    }
}
