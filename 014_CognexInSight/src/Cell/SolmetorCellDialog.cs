using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// A cell that opens a dialog.
	/// </summary>
	[Serializable] [Guid("42ED89DA-2DF7-4d1b-9D1C-10CB9E6E2DC1")]
	public sealed class SolmetorCellDialog : SolmetorCell
	{
		# region Private Data

		private string mText = "";
		/// <summary>
		/// The range stays at the Invalid location unless Read finds a valid range block.
		/// </summary>
		private SolmetorCellRange mDialogRange = new SolmetorCellRange(SolmetorCellLocation.Invalid);
		
		#endregion

		#region Constructors

		internal SolmetorCellDialog() { }

		internal SolmetorCellDialog(SolmetorCellDialog cell)
			: base(cell)
		{
			mText        = cell.mText;
			mDialogRange = cell.mDialogRange;
		}

		#endregion

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellDialog(this);
		}

		#endregion

		#region SolmetorCell Members

		/// <summary>
		/// Gets the cells contents rendered as text.
		/// </summary>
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

		/// <summary>
		/// Gets a <see cref="SolmetorCellRange"/> which defines the range of cells 
		/// applicable to the dialog.
		/// </summary>
		public SolmetorCellRange DialogRange
		{
			get { return mDialogRange; }
		}

		protected override void Read(IspReader br)
		{
			// The leading word is read but not kept.
			br.ReadInt32();
			mText = br.ReadLabel();
			// Padding is consumed so that the optional range block starts at the right offset.
			br.ReadPadding();

			// The range block is optional. It is read only when at least 12 bytes remain, and it
			// is applied only when its leading size word equals 12. Otherwise DialogRange keeps
			// its current value.
			int length = (int)(br.BaseStream.Length - br.BaseStream.Position);
			if (length >= 12)
			{
				int range = br.ReadInt32();
				if (range == 12)
				{
					int r = br.ReadInt16();
					int c = br.ReadInt16();
					int rs = br.ReadInt16();
					int cs = br.ReadInt16();

					mDialogRange = new SolmetorCellRange(r, c, rs, cs);
				}
			}
		}

        /// <summary>
		/// Indicates whether the cell is editable.
		/// </summary>
		/// <value>True for editable cells, false for non-editable cells.</value>
		public override bool IsEditCell
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the type of the cell's contents.
		/// </summary>
		/// <seealso cref="Cognex.InSight.Cell.SolmetorCellDataType"/>
		public override SolmetorCellDataType DataType
		{
			get { return SolmetorCellDataType.Action; }
		}

		#endregion
	}
}
