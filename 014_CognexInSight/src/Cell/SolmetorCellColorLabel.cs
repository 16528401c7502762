using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// A cell containing a colored label.
	/// </summary>
	[Serializable] [Guid("CE5BA849-67DA-4127-81AB-25D49C5A70ED")]
	public sealed class SolmetorCellColorLabel : SolmetorCell
	{
		# region Private Data
		private int mForeColor;
		private int mBackColor;
		private string mText = "";
		#endregion

		#region Constructors
		internal SolmetorCellColorLabel() { }

		internal SolmetorCellColorLabel(SolmetorCellColorLabel cell)
			: base(cell)
		{
			mForeColor = cell.mForeColor;
			mBackColor = cell.mBackColor;
			mText      = cell.mText;
		}
		#endregion

		#region ICloneable Members
		internal override object InternalClone()
		{
			return new SolmetorCellColorLabel(this);
		}
		#endregion

		#region SolmetorCell Members
		/// <summary>
		/// The ForeColor of the label.
		/// </summary>
		[ComVisible(false)]
		public System.Drawing.Color ForeColor
		{
			// The stored 16-bit InSight color code is converted to a Color on every read.
			get { return SolmetorColorHelper.InSightToARGB(mForeColor); }
		}

		/// <summary>
		/// The BackColor of the label.
		/// </summary>
		[ComVisible(false)]
		public System.Drawing.Color BackColor
		{
			get { return SolmetorColorHelper.InSightToARGB(mBackColor); }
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

		protected override void Read(IspReader br)
		{
			// Both colors are 16-bit values in the stream and are widened to int.
			mForeColor = br.ReadInt16();
			mBackColor = br.ReadInt16();
			// A 32-bit word between the colors and the label is skipped so the label read starts
			// at the right offset.
			br.ReadInt32();
			mText = br.ReadLabel();
		}

		/// <summary>
		/// Gets the type of the cell's contents.
		/// </summary>
		/// <seealso cref="Cognex.InSight.Cell.SolmetorCellDataType"/>
		public override SolmetorCellDataType DataType
		{
			get { return SolmetorCellDataType.String; }
		}
		#endregion
	}
}
