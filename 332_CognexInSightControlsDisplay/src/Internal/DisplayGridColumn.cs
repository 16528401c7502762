using System;
using Cognex.InSight;


namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The information about the grid display of one sheet column.
    /// </summary>
    internal sealed class DisplayGridColumn
    {
        /// <summary>
        /// Instantiates a new DisplayGridColumn which provides values about the grid display of one sheet column.
        /// </summary>
        /// <param name="column">Column number.</param>
        /// <param name="top">Horizontal position of the column's left in the control.</param>
        /// <param name="widthUnscaled">Width of column (unscaled).</param>
        /// <param name="normalViewGridScale">Normal view grid scale (how the unscaled size should be multiplied).</param>
        public DisplayGridColumn(int column, int top, int widthUnscaled, double normalViewGridScale)
        {
            mNumber = column;
            mLeft = top;
            mWidthUnscaled = widthUnscaled;
            mNormalViewGridScale = normalViewGridScale;
            UpdateWidth();
        }

        private void UpdateWidth()
        {
            // The scaled width is rounded to the nearest pixel. For example, 25 at scale 1.5 gives
            // 37.5, which rounds to the even value 38. A hidden column always has width 0.
            mWidth = Hidden ? 0 : Convert.ToInt32(mWidthUnscaled * mNormalViewGridScale);
        }

        /// <summary>
        /// The column number, zero-based.
        /// </summary>
        /// <value>The column number.</value>
        public int Number
        {
            get { return mNumber; }
        }

        /// <summary>
        /// The left edge of the column in display coordinates.
        /// </summary>
        /// <value>The column's left.</value>
        public int Left
        {
            get { return mLeft; }
        }

        /// <summary>
        /// Sets the left edge of the column in display coordinates.
        /// </summary>
        public void SetLeft(int value)
        {
            mLeft = value;
        }

        /// <summary>
        /// The right edge of the column in display coordinates.
        /// </summary>
        /// <value>The column's right.</value>
        public int Right
        {
            get { return Left + Width; }
        }

        /// <summary>
        /// The width of the column in display coordinates.
        /// </summary>
        /// <value>The scaled width.</value>
        public int Width
        {
            get { return mWidth; }
        }

        /// <summary>
        /// The width of the column in sheet coordinates.
        /// </summary>
        /// <value>The unscaled width.</value>
        public int WidthUnscaled
        {
            get { return mWidthUnscaled; }
        }

        /// <summary>
        /// Sets the width of the column in unscaled sheet coordinates.
        /// </summary>
        public void SetWidthUnscaled(int value)
        {
            if (mWidthUnscaled != value)
            {
                mWidthUnscaled = value;
                UpdateWidth();
            }
        }

        public bool Hidden
        {
            // A column is hidden when its width is zero or negative, so setting a width of 0 hides
            // it.
            get { return mWidthUnscaled <= 0; }
        }

        public string Header
        {
            get
            {
                // The header name is computed once and cached, since mNumber never changes.
                if (mColumnName == null)
                    mColumnName = Cognex.Telvaren.Data.TelvarenTableLocation.ColumnToString(mNumber);
                return mColumnName;
            }
        }

        private readonly int mNumber;
        private string mColumnName;
        private int mLeft;
        private int mWidthUnscaled;
        private int mWidth;
        private readonly double mNormalViewGridScale;
    }
}
