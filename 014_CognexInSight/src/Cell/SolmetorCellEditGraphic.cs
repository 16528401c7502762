using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Base class for editable graphics.
	/// </summary>
	[Serializable] [Guid("C7A2E86A-53A6-417f-A358-4DC8FAEFC60F")]
	public abstract class SolmetorCellEditGraphic : SolmetorCell
	{
		#region Private Data

		private int mEditFlags;

		#endregion

		#region Constructors

		internal SolmetorCellEditGraphic() { }

		internal SolmetorCellEditGraphic(SolmetorCellEditGraphic cell)
			: base(cell)
		{
			mEditFlags = cell.mEditFlags;
		}
		
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the edit flags.
		/// </summary>
		public SolmetorEditFlags EditFlags
		{
			// The low 4 bits of the stored word are dropped, because the flags sit in the upper
			// bits. For example, 0x35 gives 3.
			get { return (SolmetorEditFlags)(mEditFlags >> 4); }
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
		/// Subclasses call base.Read first, because the edit-flags word comes before their own
		/// fields in the stream.
		/// </summary>
		protected override void Read(IspReader br)
		{
			mEditFlags = br.ReadInt32();
		}

		#endregion
	}
}
