using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Drop an color control into the spreadsheet (create cell and label expressions in the cells).
	/// </summary>
	/// <remarks>
	/// <para>
	/// Creates or re-uses a RGB cells and color cell.
	/// Constructs the cell names and cell expressions.
	/// </para>
	/// <para>
	/// In each case, the cell locations are constructed and then the expressions are filled
	/// into the cells specified by the <see cref="ModifiedCells"/> property.
	/// </para>
	/// </remarks>
	public class UndoColorPropertyAction : IUndoPropertyAction
	{
		public int Cost => UndoAction.BaseCost;
		#region Private members

		/// <summary>
		/// The range indicating where the RGB label and edit control go.
		/// </summary>
		private SolmetorCellRange _rgb;

		/// <summary>
		/// The range indicating where the color edit control goes.
		/// </summary>
		private SolmetorCellRange _color;

		/// <summary>
		/// The label expressions for the red, green and blue cells.
		/// </summary>
		private string[] _labelExpressions = new string[] { "'Red", "'Green", "'Blue" };

		/// <summary>
		/// The current edit label expression string.
		/// </summary>
		private string _labelExpression;

		/// <summary>
		/// The range of cells where the int values for the color should appear.
		/// </summary>
		private SolmetorCellRange _values = SolmetorCellRange.Invalid;

		/// <summary>
		/// The location in the spreadsheet where the selection should be dropped.
		/// </summary>
		private SolmetorCellLocation _dropLocation = SolmetorCellLocation.Invalid;

		/// <summary>
		/// The current value set in this edit control.
		/// </summary>
		private int _currentValue;

		#endregion

		#region Constructors

		/// <summary>
		/// Create an instance of the color drop action.
		/// </summary>
		/// <param name="name">The label text of the color control.</param>
		/// <param name="currentValue">The current value of the color, used for the color display.</param>
		public UndoColorPropertyAction(string name, int currentValue)
		{
			_labelExpression = string.Format("'{0}", name);
			_currentValue = currentValue;
			// The first two rows by three columns hold the labels and the R, G and B edit cells.
			// The combined colour cell is at row 2, column 0.
			_rgb = new SolmetorCellRange(0, 0, 2, 3);
			_color = new SolmetorCellRange(2, 0, 1, 1);
		}

		#endregion

		#region Public Interface

		/// <summary>
		/// The InSight whose spreadsheet the color editing control will be dropped into.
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

					_values = new SolmetorCellRange(_dropLocation.Row + 2, _dropLocation.Column, 1, 1);
				}
			}
		}

		/// <summary>
		/// A number of rectangles indicating where in the spreadsheet the properties being dropped may occur.
		/// </summary>
		/// <remarks>
		/// <para>
		/// There are two rectangles defined for the color editing object.  One for the labels and RGB edit controls,
		/// and another for the actual color cell.
		/// </para>
		/// </remarks>
		public SolmetorCellRange[] ModifiedCells
		{
			get
			{
				return new SolmetorCellRange[] { _rgb, _color };
			}
		}

		/// <summary>
		/// The range of cells that the value will be in if the color edit control is dropped into the spreadsheet.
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
				return Cognex.InSight.Properties.Resources.DropColor;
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
			// Place the label expressions into the cells.
			SolmetorCellLocation loc = DropLocation;
			loc.Row++;
			SolmetorCellLocation rLocation = loc;
			rLocation.Column++;
			SolmetorCellLocation gLocation = rLocation;
			gLocation.Column++;
			// The colour cell sits directly below the red edit cell.
			SolmetorCellLocation cLocation = loc;
			cLocation.Row++;
			SolmetorCellLocation labelLocation = DropLocation;
			// Place the edit expressions into the cells.
			SolmetorCellLocation editLocation = loc;

			foreach (string getter in _labelExpressions)
			{
				InSight.CogSocket.Sheet.PutCellExpressionAsync(labelLocation, getter);
				InSight.CogSocket.Sheet.PutCellExpressionAsync(editLocation, "EditInt(0,255)");

				labelLocation.Column++;
				editLocation.Column++;
			}
			// Packs the three channels as R*65536 + G*256 + B. For example, R=1, G=2 and B=3 give
			// 66051.
			InSight.CogSocket.Sheet.PutCellExpressionAsync(cLocation, string.Format("({0}*65536)+({1}*256)+{2}",
				loc.ToString(), rLocation.ToString(), gLocation.ToString()));
			InSight.CogSocket.Sheet.Run(true);

			editLocation = loc;
			// The channels are taken from the high byte down: bits 16 to 23 give red, 8 to 15
			// green and 0 to 7 blue. For example, 0x102030 gives 16, 32 and 48.
			int shift = 16;
			foreach (string getter in _labelExpressions)
			{
				InSight.SetInteger(editLocation, (_currentValue >> shift) & 0xFF);
				editLocation.Column++;
				shift -= 8;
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
				SolmetorCellRange rng = new SolmetorCellRange(DropLocation.Row + r.Row, DropLocation.Column + r.Column,
					r.Rows, r.Columns);
				InSight.CogSocket.Sheet.ClearCellsAsync(rng);
			}

			InSight.MakeNewResult(true, true);
		}

		#endregion
	}
}
