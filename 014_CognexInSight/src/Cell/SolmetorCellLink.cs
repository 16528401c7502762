using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Provides information about an output cell containing a link.
	/// </summary>
	[Serializable, GuidAttribute("345A7524-FADE-4b94-A700-51D08A7237C1")]
	public sealed class SolmetorCellLink : SolmetorCell
	{
		private int mValue;
		private int mAccess;
		private string mText = "";
		private string mHostName = "";
		private string mDialogLabel = "";
		private string mCursorPosition = "";

		internal SolmetorCellLink()
		{
		}

		internal SolmetorCellLink(SolmetorCellLink cell) : base(cell)
		{
			mValue = cell.mValue;
			mAccess = cell.mAccess;
			mText = cell.mText;
			mHostName = cell.mHostName;
			mDialogLabel = cell.mDialogLabel;
			mCursorPosition = cell.mCursorPosition;
		}

		internal override object InternalClone()
		{
			return new SolmetorCellLink(this);
		}

		/// <summary>
		/// Determines if this cell is a cell to which to write data.
		/// </summary>
		public override bool IsEditCell
		{
			get { return true; }
		}

        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.Action; }
        }

		/// <summary>
		/// Returns the string representation of the link in this cell.
		/// </summary>
		public override string Text
		{
			get { return mText; }
		}

		/// <summary>
		/// Returns the host name or IP address of the link in this cell.
		/// </summary>
		public string HostName
		{
			get { return mHostName; }
		}

		/// <summary>
		/// Gets the name of the tab to select on the remote system for this link.
		/// </summary>
		public string DialogLabel
		{
			get { return mDialogLabel; }
		}

        /// <summary>
        /// Returns the name of the cell to select on the remote system for this link.
        /// </summary>
        public string CursorPosition
        {
            get { return mCursorPosition; }
        }

		/// <summary>
		/// Returns the string representation of the link in this cell.
		/// </summary>
		public override string ToString()
		{
			return mText;
		}

        protected override void Read(IspReader br)
        {
			// Field order must match the stream: value, access, one ignored Int32, then four
			// labels.
			mValue = br.ReadInt32();
			mAccess = br.ReadInt32();
			br.ReadInt32();
			mText = br.ReadLabel();
			mHostName = br.ReadLabel();
			mDialogLabel = br.ReadLabel();
			mCursorPosition = br.ReadLabel();
        }
    }
}
