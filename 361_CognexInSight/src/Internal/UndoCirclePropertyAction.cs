using Cognex.InSight.Remoting.Serialization;
using System;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Drop a circle which has an editing spline into the spreadsheet (create edit expressions and label expressions in the cells).
	/// </summary>
	/// <remarks>
	/// <para>
	/// Creates or re-uses a circle, along with the rows of the sheet for the center and radius values.
	/// Constructs the cell names and cell expressions.
	/// </para>
	/// <para>
	/// In each case, the cell locations are constructed and then the expressions are filled
	/// into the cells specified by the <see cref="ModifiedCells"/> property.
	/// </para>
	/// </remarks>
	public class UndoCirclePropertyAction : IUndoPropertyAction
	{
		public int Cost => UndoAction.BaseCost;
		#region Private members

		/// <summary>
		/// The range indicating the cells where the labels will appear for both editing.
		/// </summary>
		private SolmetorCellRange _labels;

		/// <summary>
		/// The range indicating the location for the getters (where getting of values occurs).
		/// </summary>
		private SolmetorCellRange _getters;

		/// <summary>
		/// The range indicating where not only the getters are, but also where the super cell for editing is placed.
		/// </summary>
		private SolmetorCellRange _editCircleAndGetters;

		/// <summary>
		/// The current circle edit object label string.
		/// </summary>
		private string[] _labelExpressions = new string[] { "'X", "'Y", "'Radius" };

		/// <summary>
		/// The getter expressions.
		/// </summary>
		private string[] _getterExpressions = new string[] { "GetX({0})", "GetY({0})", "GetRadius({0})" };

		/// <summary>
		/// The current edit expression string.
		/// </summary>
		private string _editCircleExpression;

		/// <summary>
		/// The range of cells where the float values for the circle should appear.
		/// </summary>
		private SolmetorCellRange _values = SolmetorCellRange.Invalid;

		/// <summary>
		/// The location in the spreadsheet where the selection should be dropped.
		/// </summary>
		private SolmetorCellLocation _dropLocation = SolmetorCellLocation.Invalid;

		/// <summary>
		/// The circle being dropped into the spreadsheet.
		/// </summary>
		private SolmetorCogCircle _circle;

		#endregion

		#region Constructors

		/// <summary>
		/// Create an instance of the circle drop action.
		/// </summary>
		/// <param name="editCircleExpression">The expression of the circle edit object.</param>
		/// <param name="circle">The circle object to be dropped.</param>
		public UndoCirclePropertyAction(string editCircleExpression, SolmetorCogCircle circle)
		{
			_editCircleExpression = editCircleExpression;

			_circle = circle;

			// Labels fill row 0 from column 1. The getters fill row 1 from column 1, and the edit
			// cell sits at row 1, column 0, next to them.
			_labels = new SolmetorCellRange(0, 1, 1, _labelExpressions.Length);
			_getters = new SolmetorCellRange(1, 1, 1, _getterExpressions.Length);
			_editCircleAndGetters = new SolmetorCellRange(1, 0, 1, _getterExpressions.Length + 1);
		}

		#endregion

		#region Public Interface

		/// <summary>
		/// The InSight whose spreadsheet the circle editing object will be dropped into.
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

					_values = new SolmetorCellRange(_dropLocation.Row + _getters.Row, _dropLocation.Column
						+ _getters.Column, _getters.Rows, _getters.Columns);
				}
			}
		}

		/// <summary>
		/// A number of rectangles indicating where in the spreadsheet the properties being dropped may occur.
		/// </summary>
		/// <remarks>
		/// <para>
		/// There are two rectangles defined by the circle editing object:
		///		1. One for the row of labels.
		///		2. One for both the row of getters and the super cell.
		/// </para>
		/// </remarks>
		public SolmetorCellRange[] ModifiedCells
		{
			get
			{
				return new SolmetorCellRange[] { _labels, _editCircleAndGetters };
			}
		}

		/// <summary>
		/// The range of cells that the value will be in if the circle edit control is dropped into the spreadsheet.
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
				return Cognex.InSight.Properties.Resources.DropCircle;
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
			// Place the circle edit expression into the super cell below the drop location.
			SolmetorCellLocation loc = DropLocation;
			// The edit cell is one row below the drop cell, in column 0, and each getter refers to
			// it by its cell name.
			loc.Row++;
			InSight.CogSocket.Sheet.PutCellExpressionAsync(loc, _editCircleExpression);

			// Place the label expressions into the cells.
			SolmetorCellLocation labelLocation = DropLocation;
			labelLocation.Column++;
			// Place the getter expressions into the cells.
			SolmetorCellLocation dimLocation = labelLocation;
			dimLocation.Row++;

			for (int i = 0; i < _getterExpressions.Length; i++)
			{
				InSight.CogSocket.Sheet.PutCellExpressionAsync(labelLocation, _labelExpressions[i]);
				InSight.CogSocket.Sheet.PutCellExpressionAsync(dimLocation, string.Format(_getterExpressions[i], loc.ToString()));

				labelLocation.Column++;
				dimLocation.Column++;
			}

			// The sheet runs before edit info is read, so that the edit object at loc exists.
			InSight.CogSocket.Sheet.Run(true);

			// Reference the edit object that was created.
			SolmetorCogEditInfo[] info = InSight.CogSocket.Sheet.GetEditInfoAsync(loc).Result;

			// If an edit object exists at that location, apply the circle's values to it.
			if (info != null && info.Length > 0)
			{
				SolmetorCogEditingObject obj = null;
				try
				{
					// If getting the editable object fails, obj stays null and the circle values
					// are not applied.
					obj = InSight.CogSocket.Sheet.EditEditableObjectAsync(info[0].Url).Result;
				}
				catch (Exception)
				{
					// do nothing
				}

				SolmetorCogEditingShape shapeObj = obj as SolmetorCogEditingShape;

				if (shapeObj != null)
					InSight.CogSocket.Sheet.ApplyEditableObjectAndRunSheet(shapeObj.Url, _circle);
			}
		}

		/// <summary>
		/// Reverse the action performed by Do() or Redo()
		/// </summary>
		public void Undo()
		{
			SolmetorCellRange[] ranges = ModifiedCells;
			foreach (SolmetorCellRange r in ranges)
			{
				SolmetorCellRange rng = new SolmetorCellRange(DropLocation.Row + r.Row, DropLocation.Column + r.Column,
					r.Rows, r.Columns);

				InSight.CogSocket.Sheet.ClearCellsAsync(rng);
			}

			InSight.MakeNewResult(true, true);
		}

		#endregion
	}
}
