using System.Drawing;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Defines an <see cref="T:Cognex.InSight.Controls.Display.IInSightGridCell"/> implementation for SolmetorGridMultiStatus.
    /// </summary>
    internal class GridMultiStatus :
        GridStatusBase
    {
        #region Member Variables

        protected int mValue;
        private Color mColor0;
        private Color mColor1;
        private int mStartBit;
        private int mNumBits;
        private bool mReverseOrder;

        #endregion Member Variables

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">The SolmetorDisplay renderer an object of this grid cell belongs to.</param>
        /// <param name="cell">The cell this object will control.</param>
        /// <param name="tag">The tag for the cell.</param>
        /// <param name="format">Custom formatting for the grid cell.</param>
        internal GridMultiStatus(ISolmetorDisplayContext context, SolmetorCellMultiStatus cell, SolmetorCellTag tag, SolmetorCellFormat format)
            : base(context, cell, tag, format)
        {
        }

        #region Update

        /// <summary>
        /// Called to update the grid cell because the cell has been changed.
        /// </summary>
        /// <param name="cell">A <see cref="T:Cognex.InSight.Cell.SolmetorCell"/> to update from.</param>
        protected override void InternalUpdateCell(SolmetorCell cell)
        {
            SolmetorCellMultiStatus theCell = (SolmetorCellMultiStatus)cell;
            // A change in bit count changes the preferred width, so only then are bounds
            // invalidated too.
            bool invalidateBounds = (mNumBits == theCell.NumBits ? false : true);

            if ((mColor0 != theCell.Color0)
            || (mColor1 != theCell.Color1)
            || (mStartBit != theCell.StartBit)
            || (invalidateBounds)
            || (mReverseOrder != theCell.ReverseOrder)
            || (mValue != theCell.Value))
            {
                mColor0 = theCell.Color0;
                mColor1 = theCell.Color1;
                mStartBit = theCell.StartBit;
                mNumBits = theCell.NumBits;
                mReverseOrder = theCell.ReverseOrder;
                mValue = theCell.Value;
                Invalidate(invalidateBounds);
            }
        }

        #endregion Update

        #region Preferred Size

        /// <summary>
        /// Internal method invoked to determine the preferrred size of this grid cell, relative to the cell being unscaled by the current grid scale.
        /// </summary>
        /// <returns>A <see cref="T:System.Drawing.Size"/> that indicates the size the grid cell would like to be, unscaled by the current grid scale.</returns>
        protected override Size InternalGetPreferredSizeUnscaled()
        {
            // Each lamp is 16 units wide plus two for the left margin, e.g. 8 bits gives 130 by
            // 18.
            return new Size(16 * mNumBits + 2, 18);
        }

        #endregion Preferred Size

        #region Render

        /// <summary>
        /// Called to render this grid cell at its Bounds.
        /// </summary>
        /// <param name="buffer">An <see cref="T:Cognex.InSight.Internal.ISolmetorImageBuffer"/> to draw on, in grid coordinates.</param>
        protected override void InternalDraw(ISolmetorImageBuffer buffer)
        {
            // Masking with 0xfffe forces an even size so the half-size centring offset is exact;
            // at scale 1.5 this gives 24.
            int sizeTmp = (int)(16.0 * mContext.GridScale) & 0xfffe;
            if (sizeTmp > Bounds.Height)
            {
                sizeTmp = Bounds.Height & 0xfffe;
            }
            // A very small cell height would make the size zero, so it is held at one.
            if (sizeTmp < 1) { sizeTmp = 1; }
            int size = sizeTmp;

            ISolmetorImageBuffer lImageBuffer0;
            ISolmetorImageBuffer lImageBuffer1;
            if (mContext.Monochrome)
            {
                lImageBuffer0 = GetLedIcon(Color.Black, size);
                lImageBuffer1 = GetLedIcon(Color.White, size);
            }
            else
            {
                lImageBuffer0 = GetLedIcon(mContext.GetDrawColor(Location, mColor0), size);
                lImageBuffer1 = GetLedIcon(mContext.GetDrawColor(Location, mColor1), size);
            }

            Rectangle aneLocation;
            int dist;
            // Reversed order walks left to right from the lowest bit; otherwise it starts at the
            // rightmost lamp so the lowest bit is on the right.
            if (mReverseOrder)
            {
                aneLocation = new Rectangle(Bounds.Left + 2, Bounds.Top + (Bounds.Height / 2) - (size / 2), size, size);
                dist = size;
            }
            else
            {
                aneLocation = new Rectangle(Bounds.Left + 2 + ((mNumBits - 1) * size), Bounds.Top + (Bounds.Height / 2) - (size / 2), size, size);
                dist = -size;
            }

            Rectangle sourceRect = new Rectangle(Point.Empty, lImageBuffer1.Size);
            // Bit StartBit maps to the first lamp and each lamp takes the next higher bit, so
            // StartBit plus NumBits must stay within the int.
            int bitmask = 1 << mStartBit;
            for (int a = 0; a < mNumBits; a++, bitmask <<= 1, aneLocation.X += dist)
            {
                if ((mValue & bitmask) == 0)
                {
                    // Near-white 254,254,254 is the transparent key, so pure white lamp colours
                    // still draw.
                    buffer.DrawImageTransparent(lImageBuffer0, aneLocation, sourceRect, Color.FromArgb(254, 254, 254));
                }
                else
                {
                    buffer.DrawImageTransparent(lImageBuffer1, aneLocation, sourceRect, Color.FromArgb(254, 254, 254));
                }
            }
        }

        #endregion Render
    }
}
