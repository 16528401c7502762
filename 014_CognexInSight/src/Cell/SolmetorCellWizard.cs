using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
	/// <summary>Represents a wizard cell in a spreadsheet.</summary>
	/// <since>1.0</since>
	[Serializable]
    [Guid("CC674FE6-1AA3-40a1-B0C1-ADB3D5CBB52D")]
	public sealed class SolmetorCellWizard : SolmetorCell
	{
		/// <summary>
		/// Read-only after Read; no setters exist, so the value only changes through
		/// deserialization or copying.
		/// </summary>
		int mNumDialogs;
		string mText = "";

		internal SolmetorCellWizard() { }
		internal SolmetorCellWizard(SolmetorCellWizard cell) : base(cell) 
		{ 
			mNumDialogs = cell.mNumDialogs; 
			mText = cell.mText;
		}
		internal override object InternalClone() { return new SolmetorCellWizard(this); }

		/// <summary>
		/// Indicates the number of dialogs in the Cell.
		/// </summary>
		/// <since>1.0</since>
		public int NumDialogs 
		{
			get{return mNumDialogs;}
		}

		/// <summary>
		/// The text associated with the wizard cell.
		/// </summary>
		/// <since>1.0</since>
		public override string Text 
		{
			get{return mText;}
		}

		/// <since>1.0</since>
		public override string ToString() { return mText; }

		/// <since>1.0</since>
		protected override void Read(IspReader br)
		{
			// Field order must match the stream: dialog count, an ignored row count, then the
			// label text.
			mNumDialogs = br.ReadInt32();
			// Read and discarded so the stream stays aligned for the label that follows.
			br.ReadInt32();	// mNumRows
			mText = br.ReadLabel();
		}


		/// <since>1.7.2</since>
		public override bool IsEditCell
		{
			// Reports itself as an edit cell even though its values cannot be set here.
			get{return true;}
		}

		/// <since>1.0</since>
		public override SolmetorCellDataType DataType
		{
			get{return SolmetorCellDataType.Action;}
		}
	}
}
