/*
 * Places a labelled integer edit control on the sheet: a label cell at the drop location and the
 * edit expression one row below it. The stored value is then written into the control. Redo writes
 * both cells, runs the sheet and only then sets the integer, so the control cell exists when it is
 * written. Undo clears the two-row block. InSight and a valid DropLocation must be set first.
 */
using System;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Internal
{
	public class UndoIntPropertyAction : IUndoPropertyAction
	{
		public int Cost => UndoAction.BaseCost;
		public UndoIntPropertyAction(string name, string editIntExpression, int currentValue)
		{
			// The name is prefixed with an apostrophe and written as the label cell's expression.
			_labelExpression = String.Format("'{0}",name);
			_editIntExpression = editIntExpression;
			_currentValue = currentValue;
		}

		public SolmetorInSight InSight { get; set; }

		public SolmetorCellLocation DropLocation
		{
			get { return _dropLocation; }
			set
			{
				// Invalid locations are ignored. ValuesRange covers the single edit cell one row
				// below the label.
				if (value.IsValid)
				{
					_dropLocation = value;
					_values = new SolmetorCellRange(_dropLocation.Row + 1, _dropLocation.Column,1,1);
				}
			}
		}

		public SolmetorCellRange[] ModifiedCells
		{
			get { return new[] { _modifiedCells }; }
		}

		public SolmetorCellRange ValuesRange
		{
			get { return _values; }
		}

		public string Text
		{
			get { return Cognex.InSight.Properties.Resources.DropInteger; }
		}

		public void SaveState()
		{ // nothing to save
		}

		public void Do()
		{
			Redo();
		}

		public void Redo()
		{
			SolmetorCellLocation expressionLocation = DropLocation;
			SolmetorCellLocation valueLocation = DropLocation;
			++valueLocation.Row;

			InSight.CogSocket.Sheet.PutCellExpressionAsync(expressionLocation, _labelExpression);
			InSight.CogSocket.Sheet.PutCellExpressionAsync(valueLocation, _editIntExpression);

			InSight.CogSocket.Sheet.Run(true);

			// Set after Run, once the edit cell holds its control.
			InSight.SetInteger(valueLocation, _currentValue);

			InSight.MakeNewResult(true, true);
		}

		public void Undo()
		{
			foreach (SolmetorCellRange range in ModifiedCells)
			{
				// Offsets the relative block (row 0, column 0, 2 rows, 1 column) by the drop
				// location, so a drop at row 2, column 3 clears rows 2 and 3 of column 3.
				SolmetorCellRange fullRange = new SolmetorCellRange(DropLocation.Row + range.Row, DropLocation.Column + range.Column, range.Rows, range.Columns);
				InSight.CogSocket.Sheet.ClearCellsAsync(fullRange);
			}
			InSight.MakeNewResult(true, true);
		}

		private string		_labelExpression;
		private string		_editIntExpression;
		private int			_currentValue;

		private readonly SolmetorCellRange _modifiedCells = new SolmetorCellRange(0,0,2,1);
		private SolmetorCellRange _values = SolmetorCellRange.Invalid;
		private SolmetorCellLocation _dropLocation = SolmetorCellLocation.Invalid;
	}
}
