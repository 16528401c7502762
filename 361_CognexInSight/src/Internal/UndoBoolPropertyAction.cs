using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Drop a boolean control suitable for editing a boolean into the spreadsheet.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Creates or re-uses a boolean cell.
	/// </para>
	/// </remarks>
	public class UndoBoolPropertyAction : IUndoPropertyAction
	{
		public int Cost => UndoAction.BaseCost;
		#region Private Members

		/// <summary>
		/// The current boolean edit object label string.
		/// </summary>
		private string _labelExpression;

		/// <summary>
		/// The current boolean edit expression string.
		/// </summary>
		private string _editBoolExpression;

		/// <summary>
		/// The current boolean value.
		/// </summary>
		private bool? _currentValue;

		/// <summary>
		/// The range of cells that are modified by the drop.
		/// </summary>
		private SolmetorCellRange _modifiedCells = new SolmetorCellRange(0, 0, 1, 1);

		/// <summary>
		/// The range of cells where the boolean value should appear.
		/// </summary>
		private SolmetorCellRange _values = SolmetorCellRange.Invalid;

		/// <summary>
		/// The location in the spreadsheet where the selection should be dropped.
		/// </summary>
		private SolmetorCellLocation _dropLocation = SolmetorCellLocation.Invalid;

		#endregion

		#region Constructors

		/// <summary>
		/// Create an instance of the boolean drop action.
		/// </summary>
		/// <param name="name">The label text shown above the boolean edit control.</param>
		/// <param name="editBoolExpression">The expression of the boolean edit control.</param>
		/// <param name="currentValue">The current value of the boolean, used for the bool display type.</param>
		public UndoBoolPropertyAction(string name, string editBoolExpression, bool? currentValue)
		{
			_labelExpression = string.Format("'{0}", name);
			_editBoolExpression = editBoolExpression;
			_currentValue = currentValue;

			// With a current value, a label row sits above the edit cell, so the modified block is
			// two rows tall.
			if (_currentValue.HasValue)
				_modifiedCells.Rows++;
		}

		#endregion

		#region Public Interface

		/// <summary>
		/// The InSight whose spreadsheet the boolean editing control will be dropped into.
		/// </summary>
		public SolmetorInSight InSight { get; set; }

		/// <summary>
		/// The location in the spreadsheet where the drop should occur.
		/// </summary>
		public SolmetorCellLocation DropLocation
		{
			get
			{
				return _dropLocation;
			}
			set
			{
				if (value.IsValid)
				{
					_dropLocation = value;

					SolmetorCellRange values = new SolmetorCellRange(_dropLocation.Row, _dropLocation.Column, 1, 1);
					// The value cell moves down one row when a label occupies the drop row.
					if (_currentValue.HasValue)
						values.Row++;

					_values = values;
				}
			}
		}

		/// <summary>
		/// A number of rectangles indicating where in the spreadsheet the properties being dropped may occur.
		/// </summary>
		/// <remarks>
		/// <para>
		/// For a boolean, the ranges are returned for the label and edit spreadsheet commands for the boolean. There
		/// is just one range.
		/// </para>
		/// </remarks>
		public SolmetorCellRange[] ModifiedCells
		{
			get
			{
				return new SolmetorCellRange[] { _modifiedCells };
			}
		}

		/// <summary>
		/// The range of cells that the value will be in if the boolean edit control is dropped into the spreadsheet.
		/// </summary>
		public SolmetorCellRange ValuesRange
		{
			get
			{
				return _values;
			}
		}

		/// <summary>
		/// A string that describes the object being dropped into the spreadsheet.
		/// </summary>
		public string Text
		{
			get
			{
				return Cognex.InSight.Properties.Resources.DropBoolean;
			}
		}

		/// <summary>
		/// Saves off state of the control.
		/// </summary>
		public void SaveState()
		{
		}

		/// <summary>
		/// Perform the action in a insureable manner.
		/// </summary>
		public void Do()
		{
			Redo();
		}

		/// <summary>
		/// Perform the action for the first time and following insurance, after having done an Undo().
		/// </summary>
		public void Redo()
		{
			// The label goes at the drop cell. The edit cell is the drop cell when there is no
			// value, or the cell below it when there is one.
			SolmetorCellLocation labelLocation = DropLocation;
			SolmetorCellLocation editLocation = DropLocation;

			if (_currentValue.HasValue)
			{
				// Place the edit expressions into the cells.
				InSight.CogSocket.Sheet.PutCellExpressionAsync(labelLocation, _labelExpression);
				editLocation.Row++;
				InSight.CogSocket.Sheet.PutCellExpressionAsync(editLocation, _editBoolExpression);

				// The sheet must run first so that the check box exists before its value is set.
				InSight.CogSocket.Sheet.Run(true);
				InSight.SetCheckBox(editLocation, _currentValue.Value);
			}
			else
			{
				InSight.CogSocket.Sheet.PutCellExpressionAsync(editLocation, _editBoolExpression);
			}
			InSight.MakeNewResult(true, true);
		}

		/// <summary>
		/// Reverse the action performed by Do() or Redo()
		/// </summary>
		public void Undo()
		{
			SolmetorCellRange[] ranges = ModifiedCells;
			foreach (SolmetorCellRange r in ranges)
			{
				// ModifiedCells offsets are relative, so they are shifted by DropLocation to form
				// absolute cell ranges.
				SolmetorCellRange rng = new SolmetorCellRange(DropLocation.Row + r.Row, DropLocation.Column + r.Column,
					r.Rows, r.Columns);
				InSight.CogSocket.Sheet.ClearCellsAsync(rng);
			}

			InSight.MakeNewResult(true, true);
		}

		#endregion
	}
}
