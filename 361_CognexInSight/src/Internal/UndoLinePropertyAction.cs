/*
 * Places a line edit control on the sheet, with labelled getter cells for the coordinates of its
 * two end points, and sets the line to a stored shape. Redo writes the edit expression one row
 * below the drop location and a row of labels to the upper right of it. Beside the edit cell it
 * writes getter formulas that read from that cell. It then runs the sheet, opens the first
 * editable object of the edit cell and applies the stored line to it. Undo clears the label row
 * and the row holding the edit cell and getters. InSight and a valid DropLocation must be set
 * first.
 */
using System;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Internal
{
	public class UndoLinePropertyAction : IUndoPropertyAction
	{
		public int Cost => UndoAction.BaseCost;
		/// <summary>
		/// Label and getter arrays run in parallel: entry i of each goes in the same column, i + 1
		/// columns to the right of the drop location.
		/// </summary>
		private string[] _labelExpressions = { "'X0", "'Y0", "'X1", "'Y1" };
		private string[] _getterExpressions = { "GetX({0},0)", "GetY({0},0)", "GetX({0},1)", "GetY({0},1)" };

		public UndoLinePropertyAction(string editLineExpression, SolmetorCogLine line)
		{
			_editLineExpression = editLineExpression;
			_circle = line;
			// The ranges are relative to the drop location. With four getters, the labels span row
			// 0, columns 1 to 4, and the edit cell plus getters span row 1, columns 0 to 4.
			_labels = new SolmetorCellRange(0, 1, 1, _labelExpressions.Length);
			_getters = new SolmetorCellRange(1, 1, 1, _getterExpressions.Length);
			_editLineAndGetters = new SolmetorCellRange(1, 0, 1, _getterExpressions.Length +1);
		}

		public SolmetorInSight InSight { get; set; }

		public SolmetorCellLocation DropLocation
		{
			get { return _dropLocation; }
			set
			{
				if (value.IsValid)
				{
					_dropLocation = value;
					// ValuesRange is the getter row in absolute cells; a drop at row 3, column 0
					// gives row 4, columns 1 to 4.
					_values = new SolmetorCellRange(_dropLocation.Row + _getters.Row, _dropLocation.Column + _getters.Column, _getters.Rows, _getters.Columns);
				}
			}
		}

		public SolmetorCellRange[] ModifiedCells
		{
			get
			{ return new[] { _labels, _editLineAndGetters }; }
		}

		public SolmetorCellRange ValuesRange
		{
			get { return _values; }
		}

		public string Text
		{
			get { return Cognex.InSight.Properties.Resources.DropLine; }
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
			++expressionLocation.Row;
			InSight.CogSocket.Sheet.PutCellExpressionAsync(expressionLocation, _editLineExpression);

			SolmetorCellLocation labelLocation = DropLocation;
			++labelLocation.Column;
			SolmetorCellLocation getterLocation = labelLocation;
			++getterLocation.Row;

			for (int i = 0; i < _getterExpressions.Length; ++i)
			{
				InSight.CogSocket.Sheet.PutCellExpressionAsync(labelLocation, _labelExpressions[i]);
				// Each getter is formatted with the edit cell's location, so it reads that cell's
				// line.
				InSight.CogSocket.Sheet.PutCellExpressionAsync(getterLocation, String.Format(_getterExpressions[i], expressionLocation));
				++labelLocation.Column;
				++getterLocation.Column;
			}

			InSight.CogSocket.Sheet.Run(true);

			// This blocks on the asynchronous call; edit info is read only after the sheet has
			// run.
			SolmetorCogEditInfo[] infos = InSight.CogSocket.Sheet.GetEditInfoAsync(expressionLocation).Result;
			if (infos != null && infos.Length > 0)
			{
				SolmetorCogEditingObject cutObject = null;
				// A failure to open the editable object is swallowed. cutObject then stays null
				// and the stored line is not applied.
				try
				{
					cutObject = InSight.CogSocket.Sheet.EditEditableObjectAsync(infos[0].Url).Result;
				}
				catch (Exception)
				{
				}
				// Only an editing shape receives the stored line, which is applied at the object's
				// URL.
				SolmetorCogEditingShape lineObject = cutObject as SolmetorCogEditingShape;
				if (lineObject != null)
					InSight.CogSocket.Sheet.ApplyEditableObjectAndRunSheet(lineObject.Url, _circle);
			}
		}

		public void Undo()
		{
			foreach (SolmetorCellRange range in ModifiedCells)
			{
				SolmetorCellRange fullRange = new SolmetorCellRange(DropLocation.Row + range.Row, DropLocation.Column + range.Column, range.Rows, range.Columns);
				InSight.CogSocket.Sheet.ClearCellsAsync(fullRange);
			}
			InSight.MakeNewResult(true, true);
		}

		private SolmetorCellRange _labels;
		private SolmetorCellRange _getters;
		private SolmetorCellRange _editLineAndGetters;
		private string		_editLineExpression;
		private SolmetorCogLine	_circle;

		private SolmetorCellRange _values = SolmetorCellRange.Invalid;
		private SolmetorCellLocation _dropLocation = SolmetorCellLocation.Invalid;
	}
}
