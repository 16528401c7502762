using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// A cell containing a button.
	/// </summary>
	[Serializable] [Guid("F2C645A2-F7EF-4f0f-BFAB-0DF2D4D5E206")]
	public sealed class SolmetorCellButton : SolmetorCell
	{
		# region Private Data

		private int mState;
		private string mText = "";

		#endregion

		#region Constructors

		internal SolmetorCellButton() { }

		internal SolmetorCellButton(SolmetorCellButton cell)
			: base(cell)
		{
			mState = cell.mState;
			mText  = cell.mText;
		}

		#endregion

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellButton(this);
		}

		#endregion

		#region SolmetorCell Members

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
		/// The stream order is fixed: state, then a flags word, then the label. The flags word is
		/// unused but must still be read so the label starts at the right offset.
		/// </summary>
		protected override void Read(IspReader br)
		{
			mState = br.ReadInt32();
			br.ReadInt32();				// ButtonFlags
			mText  = br.ReadLabel();
		}

		#endregion
	}
}
