using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain the contents of an InSight chart object.
    /// </summary>
    [Guid("14485781-A8F3-49a9-8566-5CCD4A55329D")]
    [Serializable]
    public sealed class SolmetorCellChart : SolmetorCell
    {
        private int mNumPoints;
        private int mMaxPoints;
        private double mMinValue;
        private double mMaxValue;
        private double[] mData;
        private string mText = "";

        internal SolmetorCellChart()
        {
        }

        internal SolmetorCellChart(SolmetorCellChart cell)
            : base(cell)
        {
            mNumPoints = cell.mNumPoints;
            mMaxPoints = cell.mMaxPoints;
            mMinValue = cell.mMinValue;
            mMaxValue = cell.mMaxValue;
            // Read always allocates a new array and never writes into the old one, so sharing the
            // reference between copies is consistent with that.
            mData = cell.mData;    // array is shallow copied since it is immutable
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellChart(this);
        }

        /// <summary>
        /// Gets the number of points actually stored in the chart.
        /// </summary>
        /// <value>The size of the storage buffer returned by GetData</value>
        public int NumPoints
        {
            get { return mNumPoints; }
        }

        /// <summary>
        /// Gets the maximum number of points this chart can store.
        /// </summary>
        public int MaxPoints
        {
            get { return mMaxPoints; }
        }

        /// <summary>
        /// Gets the minimum value this chart can represent.
        /// </summary>
        public double MinValue
        {
            get { return mMinValue; }
        }

        /// <summary>
        /// Gets the maximum value this chart can represent.
        /// </summary>
        public double MaxValue
        {
            get { return mMaxValue; }
        }

        /// <summary>
        /// Get the data stored in the chart.
        /// </summary>
        /// <returns>An array whose length matches <see cref="NumPoints"/>.</returns>
        public double[] GetData()
        {
            return mData;
        }

        /// <summary>
        /// Gets text associated with the chart for display in a spreadsheet.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        public override string ToString()
        {
            return mText;
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // Fields are read in wire order: 16-bit capacity, 16-bit count, then the
            // single-precision range bounds, which are widened to double.
            mMaxPoints = br.ReadInt16();
            mNumPoints = br.ReadInt16();
            mMinValue = br.ReadSingle();
            mMaxValue = br.ReadSingle();
            // Skips four bytes that precede the point array; the values are not kept.
            br.ReadInt32();
            // The array is sized by the count actually sent, so GetData always has NumPoints
            // entries. The count is used as sent and is not checked against MaxPoints.
            mData = new double[mNumPoints];
            for (int i = 0; i < mNumPoints; ++i)
            {
                mData[i] = br.ReadSingle();
            }

            // Consume extra space after the user-provided array.
            int extra = mMaxPoints - mNumPoints;
            if (extra > 0)
            {
                br.ReadBytes(extra * 4);
            }

            mText = br.ReadLabel();
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.Chart; }
        }
    }
}
