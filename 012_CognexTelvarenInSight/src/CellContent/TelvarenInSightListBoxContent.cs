namespace Cognex.Telvaren.InSight.CellContent
{
	using System;

	using Cognex.Telvaren;
	using Cognex.Telvaren.Data;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Telvaren.Exceptions;

	using Cognex.InSight.Cell;

	/// <summary>
	/// TelvarenInSight Cell Content for working with SolmetorCellListBox type cells. List boxes
	/// act very much like buttons in TelvarenInSight.
	/// </summary>
	internal class TelvarenInSightListBoxContent : TelvarenInSightButtonContent, ITelvarenEditableOptionList
	{
		string[] _options;

		/// <summary>
		/// Create a new Cell Content class for In-Sight List Boxes.
		/// </summary>
		/// <param name="cell">The cell this content supports.</param>
		internal TelvarenInSightListBoxContent( TelvarenInSightCell cell )
			: base( cell )
		{
		}

        /// <summary>
        /// Compute the new value for this cell.
        /// </summary>
        /// <returns>The new value of this cell.</returns>
		protected override object ComputeValue()
		{
			// The cached option list is dropped on every recompute, so the next read of Options
			// fetches the list again from the current cell.
			this._options = null;
			SolmetorCellListBox listBox = (SolmetorCellListBox) this.SolmetorCellProperty.Value;
			return listBox.Value;
		}

		/// <summary>
		/// Gets whether this content type is defined to be read-only.
		/// </summary>
		protected override bool CellTypeIsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the type of cell content for this class. See CellContentType.
		/// </summary>
		public override Type PropertyType
		{
			get { return typeof( System.Int32 ); }
		}

        /// <summary>
        /// Internal set function.
        /// </summary>
        /// <param name="value">The new value.</param>
		protected override void InternalSetValue( object value )
		{
			SolmetorCellListBox listBox = (SolmetorCellListBox) this.SolmetorCellProperty.Value;
			// The value is sent as a selection index. Convert.ToInt32 throws on a value that
			// cannot be converted.
			this.InSight.SetListBoxIndex( listBox.Location, Convert.ToInt32( value ) );
		}

		/// <summary>
		/// Gets the selected string option out of the list.
		/// </summary>
		public string SelectedOption
		{
			get
			{
				// Any failure, such as an index outside the list or an empty list, yields null
				// instead of throwing.
				try
				{
					return this.Options[ this.Value ];
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets the options available in this list.
		/// </summary>
		public string[] Options
		{
			get
			{
				if ( this._options == null )
				{
					// The list is built lazily, one GetSelection call per entry, and is reused
					// until ComputeValue clears it.
					SolmetorCellListBox listBox = ( (ITelvarenDynamicValue) this.SolmetorCellProperty ).GetValue() as SolmetorCellListBox;
					int options = listBox.NumSelections;
					int index = 0;

					this._options = new string[options];
					for ( ; index < options; index++ )
					{
						this._options[index] = listBox.GetSelection( index );
					}
				}
				return this._options;
			}
		}

		/// <summary>
		/// Gets or sets the value of this list box.
		/// </summary>
		public int Value
		{
			// The stored value is the selected index and not the option text.
			get { return Convert.ToInt32( base.GetValue() ); }
			set { base.SetValue( value ); }
		}
	}
}
