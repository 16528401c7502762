/*
 * Holds a chart cell's samples, which Read decodes from a fixed-capacity record: two 16-bit
 * counts, a single-precision value range, reserved flags, the used samples, padding for unused
 * slots, and a label. The properties only report what Read stored. The copy constructor gives each
 * clone its own sample array.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// A cell containing chart data.
	/// </summary>
	[Serializable] [Guid("14485781-A8F3-49a9-8566-5CCD4A55329D")]
	public sealed class SolmetorCellChart : SolmetorCell
	{
		#region Private Data

		private int mNumPoints;
		private int mMaxPoints;
		private double mMinValue;
		private double mMaxValue;
		private double[] mData;
		private string mText = "";

		#endregion

		#region Constructors

		internal SolmetorCellChart() { }

		internal SolmetorCellChart(SolmetorCellChart cell)
			: base(cell)
		{
			mNumPoints = cell.mNumPoints;
			mMaxPoints = cell.mMaxPoints;
			mMinValue  = cell.mMinValue;
			mMaxValue  = cell.mMaxValue;
			// mData stays null until Read runs, so copying a cell that was never read must allow
			// for a null array.
			mData      = cell.mData == null ? null : (double[])cell.mData.Clone();
			mText      = cell.mText;
		}

		#endregion

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellChart(this);
		}

		#endregion

		#region Public Properties

		public int NumPoints
		{
			get { return mNumPoints; }
		}

		public int MaxPoints
		{
			get { return mMaxPoints; }
		}

		public double MinValue
		{
			get { return mMinValue; }
		}

		public double MaxValue
		{
			get { return mMaxValue; }
		}

		public double[] GetData()
		{
			return mData;
		}

		public override string Text
		{
			get { return mText; }
		}

		/// <summary>
		/// Returns a string that represents the cell.
		/// </summary>
		/// <returns>A string representation of the cell.</returns>
		public override string ToString()
		{
			return mText;
		}

		#endregion

		#region SolmetorCell Members

		protected override void Read(IspReader br)
		{
			mMaxPoints = br.ReadInt16();
			mNumPoints = br.ReadInt16();
			mMinValue = br.ReadSingle();
			mMaxValue = br.ReadSingle();
			br.ReadInt32();	// flags, reserved
			// A point count of zero gives an empty array rather than null.
			mData = new double[mNumPoints];
			for (int i = 0; i < mNumPoints; i++)
			{
				mData[i] = br.ReadSingle();
			}
			// The record always reserves MaxPoints four-byte slots. For MaxPoints 10 and NumPoints
			// 4, four samples are read and the remaining 6 × 4 = 24 bytes are skipped, so the
			// label is read from the right offset.
			if (mMaxPoints - mNumPoints > 0)
			{
				br.ReadBytes((mMaxPoints - mNumPoints) * 4);
			}
			mText = br.ReadLabel();
		}

		/// <summary>
		/// Gets the type of the cell's contents.
		/// </summary>
		/// <seealso cref="Cognex.InSight.Cell.SolmetorCellDataType"/>
		public override SolmetorCellDataType DataType
		{
			get { return SolmetorCellDataType.Chart; }
		}

		#endregion
	}
}
