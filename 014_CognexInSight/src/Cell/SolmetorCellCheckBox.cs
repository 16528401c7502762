using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// A cell containing a single Boolean value.
	/// </summary>
	[Serializable] [Guid("92C81AAB-7ECE-45f4-9D44-A05624F38371")]
	public sealed class SolmetorCellCheckBox : SolmetorCell
	{
		# region Private Data

		private bool mChecked;
		private string mText = "";

		#endregion

		#region Constructors

		internal SolmetorCellCheckBox() { }

		internal SolmetorCellCheckBox(SolmetorCellCheckBox cell)
			: base(cell)
		{
			mChecked = cell.mChecked;
			mText    = cell.mText;
		}

		#endregion

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellCheckBox(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// If true, the cell's value is expressed as Strings.True, otherwise False.
		/// </summary>
		/// <seealso cref="Cognex.InSight.Internal.Resources.Strings.True"/>
		/// <seealso cref="Cognex.InSight.Internal.Resources.Strings.False"/>
		public bool Checked
		{
			get { return mChecked; }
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
			// Joins the label, ": " and the localized true or false word, so a label "Enable"
			// gives "Enable: " followed by that word.
			string val = mChecked ? Strings.True() : Strings.False();
			return mText + Strings.NL(": ") + val;
		}

		#endregion

		#region IspSerializer Members

		protected override void Read(IspReader br)
		{
			// Any nonzero 32-bit word counts as checked.
			mChecked = br.ReadInt32() != 0 ? true : false;
			// The flags word is not kept, but it must be read so the label starts at the right
			// offset.
			br.ReadInt32();	// Flags, since we don't use it. 
			mText    = br.ReadLabel();
		}

		#endregion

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
			// Reported as Integer, not as a separate Boolean type.
			get { return SolmetorCellDataType.Integer; }
		}
	}
}
