/*
 * Decodes a kernel record from an Isp reader field by field, in the stream's fixed order, and
 * keeps its coefficients as a 10 by 10 grid. The row and column counts pick a centred window of
 * that grid, and Update recomputes the divider and abs toggle from the coefficients inside it, so
 * callers edit Coefficients and then call Update.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Represents a kernel.
    /// </summary>
    [Guid("4036C970-3402-4584-83A2-1A8B8ED26CF1")]
    
    public class SolmetorKernel
    {
        #region Construction and deconstruction
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="br">An Isp reader.</param>
        internal SolmetorKernel(IspReader br)
        {
            // Each read consumes the next bytes of the stream, so these steps must stay in this
            // order to match the record layout.
            mFlags = br.ReadInt16();
            
            mCellLocation = br.ReadLocation();
            
            mCellType = br.ReadByte();

            byte flags = br.ReadByte();
            byte col = br.ReadByte();
            byte row = br.ReadByte();

            // Assigning through the properties caps both counts at 10, so a larger value in the
            // stream becomes 10 and the window still fits in the grid.
            NumberOfRows = br.ReadByte();
            NumberOfColumns = br.ReadByte();
            mVerticalOffset = br.ReadByte();
            mHorizontalOffset = br.ReadByte();

            mDivider = br.ReadInt32();
            mPixelOffset = br.ReadInt16();
            mAbsToggle = br.ReadInt16();

            // Exactly 100 values are read, forming the 10 by 10 grid that Update indexes in
            // row-major order as row * 10 + col.
            mValues = new int[100];
            for (int i = 0; i < mValues.Length; ++i)
            {
                mValues[i] = br.ReadInt32();
            }
        }
        #endregion
        #region Properties
        internal SolmetorCellLocation CellLocation { get { return mCellLocation; } }
        internal byte CellType { get { return mCellType; } }
        internal byte HorizontalOffset { get { return mHorizontalOffset; } }
        internal byte VerticalOffset { get { return mVerticalOffset; } }
        internal int Divider { get { return mDivider; } }
        internal short PixelOffset { get { return mPixelOffset; } }
        internal short AbsToggle { get { return mAbsToggle; } }
        /// <summary>
        /// Number of rows.
        /// </summary>
        public byte NumberOfRows
        {
            get { return mNumRows; }
            // Math.Min keeps the count at or below 10; for example 12 becomes 10.
            set { mNumRows = Math.Min(((byte)10), value); }
        }
        /// <summary>
        /// Number of columns.
        /// </summary>
        public byte NumberOfColumns
        {
            get { return mNumCols; }
            set { mNumCols = Math.Min(((byte)10), value); }
        }

        /// <summary>
        /// Gets the coefficients//values of the kernel matrix. Use <see cref="SolmetorKernel.Update">Update</see> after changing the values.
        /// </summary>
        /// <exception cref="SolmetorException">There was a problem decoding.</exception>
        public int[] Coefficients { get { return mValues; } }
        #endregion

        #region Methods
        /// <summary>
        /// Updates the kernel values to reflect the corresponding sensor's settings.
        /// </summary>
        /// <exception cref="SolmetorException">There was a problem decoding.</exception>
        public void Update()
        {
            int aSum = 0;
            int mSum = 0;

            // Centres the window in the grid: 3 rows give start 5 - 1 - 1 = 3 and rows 3 to 5, 4
            // rows give start 3 and rows 3 to 6, and 10 rows give rows 0 to 9.
            int startRow = 5 - (NumberOfRows / 2) - ((NumberOfRows % 2 == 0) ? 0 : 1);
            int startColumn = 5 - (NumberOfColumns / 2) - ((NumberOfColumns % 2 == 0) ? 0 : 1);

            int endRow = startRow + NumberOfRows - 1;
            int endColumn = startColumn + NumberOfColumns - 1;

            for (int row = startRow; row <= endRow; row++)
            {
                for (int col = startColumn; col <= endColumn; col++)
                {
                    int tVal = mValues[row * 10 + col];

                    if (tVal < 0)
                    {
                        aSum += tVal;//negative values added 
                    }
                    else
                    {
                        mSum += tVal;
                    }
                }
            }

            // aSum now holds the magnitude of the negative total; for window values -1, -1 and 4,
            // aSum is 2 and mSum is 4.
            aSum = -aSum;//drop the -)

            // The toggle is 1 when the window holds any negative coefficient, otherwise 0.
            mAbsToggle = ((short)(aSum > 0 ? 1 : 0));

            // For the example above the divider becomes 4; a window of all zeros gives a divider
            // of 0.
            mDivider = Math.Max(aSum, mSum);//max between pos and -neg 
        }
        #endregion
        #region Fields
        private short mFlags;

        private readonly SolmetorCellLocation mCellLocation;
        private readonly byte mCellType;
        private byte mNumRows;
        private byte mNumCols;
        private readonly byte mVerticalOffset;
        private readonly byte mHorizontalOffset;

        private int mDivider;
        private readonly short mPixelOffset;
        private short mAbsToggle;

        private readonly int[] mValues;
        #endregion
    }
}
