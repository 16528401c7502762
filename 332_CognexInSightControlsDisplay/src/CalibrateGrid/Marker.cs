using System;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    /// <summary>
    /// Represents a pretty little mark on a graph, and gives feed back about where a calibration calibrateError stood.
    /// Includes the label and a little check.
    /// </summary>
    class Marker : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Array containing the meanings of the various ranges (what we call 'good', 'marginal' and 'etc.').
        /// </summary>
        readonly ScaleRange[] mRanges;

        /// <summary>
        /// graphics object to display the varies symbols and stuff.
        /// </summary>
        readonly Graphics mGraphics;

        /// <summary>
        /// Bar chart. This is just a convenient place to store information about display.
        /// </summary>
        readonly ErrorBarGraph mBar;

        /// <summary>
        /// Font in which the label should be labelled.
        /// </summary>
        Font mBarFont;

        /// <summary>
        /// Location where the check goes, on the axis.
        /// </summary>
        Point CheckMark;

        /// <summary>
        /// Location of the label.
        /// </summary>
        Point Label;

        /// <summary>
        /// This marker's label.
        /// </summary>
        string mLabel;

        /// <summary>
        /// Average calibrateError. Used to determine location of the check and the differnet ranges.
        /// </summary>
        double mAvgError;

        /// <summary>
        /// String representation of the average calibrateError. The toString is buffered becase we use it lots.
        /// </summary>
        string mStrAvgError;

        /// <summary>
        /// Font color to use for and drawing related to the label
        /// </summary>
        Color mFontColor;

        /// <summary>
        /// Background color to use when drawing the label.
        /// </summary>
        Color mBackColor;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Setting this property to a new value prompts the class to Update()
        /// </summary>
        public double AvgError
        {
            get { return mAvgError; }
            set
            {
                mAvgError = value;
                // Formatted once here with three decimals, so 1.23456 becomes "1.235"; both the
                // label text and its measured width use this string.
                mStrAvgError = mAvgError.ToString("f3");
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the font color.
        /// </summary>
        /// <value>The font color.</value>
        public Color FontColor
        {
            get { return mFontColor; }
            set { mFontColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>The color of the background.</value>
        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Constructor to build a new local marker.
        /// This keeps track of all the information to draw a single mark.
        /// </summary>
        /// <param name="AvgErrorValue">Avg tangent calibrateError in micrometer</param>
        /// <param name="Ranges">Bar range to use</param>
        /// <param name="gr">Graphics surface to draw on</param>
        /// <param name="Bar">bar to use for location info</param>
        /// <param name="BarFont">Font to use</param>
        /// <param name="fontColor">Font color to use</param>
        /// <param name="backColor">Background color to use</param>
        public Marker(double AvgErrorValue,
            ScaleRange[] Ranges, Graphics gr, ErrorBarGraph Bar, Font BarFont, Color fontColor, Color backColor)
        {
            mRanges = Ranges;
            mGraphics = gr;
            mBar = Bar;
            // The font is cloned so this marker owns its copy and can dispose it without touching
            // the caller's font.
            mBarFont = BarFont.Clone() as Font;
            mFontColor = fontColor;
            mBackColor = backColor;
            // Setting the property already calls Update, so this second call recomputes the same
            // positions once more.
            AvgError = AvgErrorValue;
            Update();
        }

        /// <summary>
        /// Destroy the marker.
        /// Right now, this just disposes he font we made.
        /// </summary>
        public void Dispose()
        {
            // Dispose may be called more than once; nulling the field makes later calls do
            // nothing.
            if (mBarFont != null)
                mBarFont.Dispose();

            mBarFont = null;
        }

        /// <summary>
        /// This marker should draw itself. We pass the graphics to do the draw. This allows the user of the graph to decide when to draw.
        /// </summary>
        /// <param name="gBar"></param>
        public void Draw(Graphics gBar)
        {
            Pen fontPen = new Pen(mFontColor);
            Brush fontBrush = new SolidBrush(mFontColor);
            Pen backPen = new Pen(mBackColor);

            // The rectangle spans four pixels either side of the bar and ends one pixel above the
            // check, so the label area is outlined in the background colour.
            gBar.DrawRectangle(backPen, mBar.X - 4, 0, mBar.Width + 8, CheckMark.Y - 1);
            // A negative average error draws only the rectangle, with no label and no check.
            if (mAvgError >= 0)
            {
                gBar.DrawString(mLabel, mBarFont, fontBrush, Label.X, Label.Y);
                // Draw a little check mark.
                gBar.DrawLine(fontPen, CheckMark.X - 4, CheckMark.Y - 5, CheckMark.X, CheckMark.Y - 1);
                // Each stroke of the check is drawn twice, one pixel apart, to make it two pixels
                // thick.
                gBar.DrawLine(fontPen, CheckMark.X - 3, CheckMark.Y - 5, CheckMark.X, CheckMark.Y - 2);
                gBar.DrawLine(fontPen, CheckMark.X, CheckMark.Y - 1, CheckMark.X + 4, CheckMark.Y - 5);
                gBar.DrawLine(fontPen, CheckMark.X, CheckMark.Y - 2, CheckMark.X + 3, CheckMark.Y - 5);
            }
            // Pens and brushes wrap GDI handles, so they are released after every draw rather than
            // left to the finalizer.
            if (backPen != null)
                backPen.Dispose();
            backPen = null;
            if (fontBrush != null)
                fontBrush.Dispose();
            fontBrush = null;
            if (fontPen != null)
                fontPen.Dispose();
            fontPen = null;
        }

        /// <summary>
        /// This method updates the location of the mark on the graph, and figures out what the label should be.
        /// This should be called after the new calibrateError value is set (via the property.)
        /// </summary>
        public void Update()
        {
            // Figure out where the check mark should go
            int xError;
            int yError;
            SizeF strSize = new SizeF();

            // Any failure while measuring or converting is swallowed, leaving the previous
            // positions and label in place.
            try
            {
                // ConvertValue clamps to the bar's Min and Max, so an out-of-range error still
                // puts the check on the bar.
                xError = mBar.X + mBar.ConvertValue(mAvgError);
                yError = mBar.Y;
                CheckMark = new Point(xError, yError);

                // Only the number is measured here, so the label is centred on the check by its
                // numeric part even after range text is appended.
                strSize = mGraphics.MeasureString(mStrAvgError, mBarFont);

                // The label sits seven pixels above the bar plus its own text height.
                Label = new Point(CheckMark.X - (int)(strSize.Width / 2), mBar.Y - 7 - (int)strSize.Height);

                // Clamp on the left first; the right-edge check below runs after the range text is
                // added and can move the label back left.
                if (Label.X < mBar.X)
                    Label.X = mBar.X;

                // Figure out the label.
                mLabel = mStrAvgError;
                // Ranges are tested in array order with Low inclusive and High exclusive; the
                // first match wins, and a value in no range shows the number alone.
                foreach (ScaleRange r in mRanges)
                {
                    if (mAvgError >= r.Low && mAvgError < r.High)
                    {
                        mLabel = mStrAvgError + Strings.NL(" ") + r.Text;
                        break;
                    }
                }

                // See if we ran of the end of the label. If it is too far to the right, back it up.
                strSize = mGraphics.MeasureString(mLabel, mBarFont);
                // Because this runs last, a label wider than the bar ends up left of the bar start
                // instead of overflowing the right edge.
                if (Label.X + strSize.Width > mBar.X + mBar.Width)
                    Label.X = mBar.X + mBar.Width - (int)strSize.Width;

            }
            catch
            {
                // Just ignore it.
            }
        }

        #endregion Public Methods
    }
}
