/*
 * Places a drop-list control on the sheet as a single column of cells starting at a drop location,
 * and removes it on undo. The constructor sizes the block from the optional value expression and
 * item list, and DropLocation fixes where the block goes. Redo writes a label, the list-box edit
 * expression, an optional value cell and one cell per item, runs the sheet, then sets the selected
 * index. Undo clears the same block. InSight and a valid DropLocation must be set before Do, Redo
 * or Undo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Internal
{
	public class UndoEnumPropertyAction : IUndoPropertyAction
	{
		public int Cost => UndoAction.BaseCost;
		/// <summary>
		/// The block always has the label and edit rows. A value expression adds one row and each
		/// item adds another, so a value expression with three items gives 2 + 1 + 3 = 6 rows.
		/// </summary>
		public UndoEnumPropertyAction(string name, string editEnumExpression, int currentIndex, string valueExpression, List<string> items)
		{
			_labelExpression = String.Format("'{0}", name);
			_editEnumExpression = editEnumExpression;
			_currentIndex = currentIndex;
			_valueExpression = valueExpression;
			_items = items;
			if (_valueExpression != null)
			{
				_modifiedCells.Rows += 1;
			}
			if (_items!=null)
			{
				_modifiedCells.Rows += _items.Count;
			}
		}

		public SolmetorInSight InSight { get; set; }

		public SolmetorCellLocation DropLocation
		{
			get { return _dropLocation; }
			set
			{
				// Invalid locations are ignored and the previous drop location is kept.
				// ValuesRange points at the edit cell one row down, or at the value cell two rows
				// down when a value expression exists.
				if (value.IsValid)
				{
					_dropLocation = value;
					SolmetorCellRange range = new SolmetorCellRange(_dropLocation.Row+1,_dropLocation.Column,1,1);
					if (_valueExpression!=null)
						++range.Row;
					_values = range;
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
			get { return Cognex.InSight.Properties.Resources.DropListBox; }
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
			SolmetorCellLocation getCurrentIndexLocation = DropLocation;
			++getCurrentIndexLocation.Row;
			SolmetorCellLocation valueLocation = getCurrentIndexLocation;
			++valueLocation.Row;

			InSight.CogSocket.Sheet.PutCellExpressionAsync(expressionLocation, _labelExpression);
			string editEnumExpression = _editEnumExpression;
			if (_valueExpression!=null)
			{
				// The value cell's formula is filled in with the edit cell's location, so it reads
				// from the list-box cell.
				InSight.CogSocket.Sheet.PutCellExpressionAsync(valueLocation, String.Format(_valueExpression, getCurrentIndexLocation));
				++valueLocation.Row;
			}
			if (_items != null)
			{
				// Item cells start right after the value cell, if there is one. With a drop at row
				// 5 and a value expression, items start at row 8, and that item range is put into
				// the edit expression.
				SolmetorCellRange itemRange = new SolmetorCellRange(valueLocation.Row,valueLocation.Column,_items.Count,1);
				foreach (string item in _items)
				{
					string expression = String.Format("'{0}", item);
					InSight.CogSocket.Sheet.PutCellExpressionAsync(valueLocation, expression);
					++valueLocation.Row;
				}
				editEnumExpression = String.Format(editEnumExpression, itemRange);
			}
			// The edit cell is written last, once its format string has been filled with the item
			// range.
			InSight.CogSocket.Sheet.PutCellExpressionAsync(getCurrentIndexLocation, editEnumExpression);

			InSight.CogSocket.Sheet.Run(true);

			// The index is set only after the sheet has run; a negative _currentIndex skips this
			// step.
			if (_currentIndex >= 0)
				InSight.SetListBoxIndex(getCurrentIndexLocation, _currentIndex);

			InSight.MakeNewResult(true, true);
		}

		public void Undo()
		{
			foreach (SolmetorCellRange range in ModifiedCells)
			{
				// ModifiedCells is relative to the drop location, so adding the drop row and
				// column gives the absolute block to clear.
				SolmetorCellRange fullRange = new SolmetorCellRange(DropLocation.Row + range.Row, DropLocation.Column + range.Column, range.Rows, range.Columns);
				InSight.CogSocket.Sheet.ClearCellsAsync(fullRange);
			}
			InSight.MakeNewResult(true, true);
		}

		private string		_labelExpression;
		private string		_editEnumExpression;
		private int			_currentIndex;
		private string		_valueExpression;
		private List<string>	_items;

		private readonly SolmetorCellRange _modifiedCells = new SolmetorCellRange(0,0,2,1);
		private SolmetorCellRange _values = SolmetorCellRange.Invalid;
		private SolmetorCellLocation _dropLocation = SolmetorCellLocation.Invalid;
	}
}
