using System;

using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Intellect.Internal
{
	#region Class: TelvarenIntellectSmartLinkTable
	/// <summary>
	/// SmartLink Table.
	/// </summary>
	internal class TelvarenIntellectSmartLinkTable
	{
		#region Fields
		ushort _tableId;
		ushort _userId;
		string _name;
		ushort _rows;
		ushort _columns;
		TelvarenIntellectSmartLinkCell[,] _cells;
		#endregion

		#region Props
		/// <summary>
		/// The Table's Internal ID.
		/// </summary>
		/// <remarks>
		/// <para>The table's ID must be unique.</para>
		/// <para>Tables with no user-creatable methods are already assigned an ID by the device.</para>
		/// </remarks>
		public ushort Id
		{
			get { return _tableId; }
		}
		/// <summary>
		/// The Table's User ID.
		/// </summary>
		/// <remarks>This value may be edited by the user or set programmitically.</remarks>
		public ushort UserId
		{
			get { return _userId; }
		}
		/// <summary>
		/// The Table's Name.
		/// </summary>
		/// <remarks>This value may be edited by the user or set programmatically.</remarks>
		public string Name
		{
			get { return _name; }
		}
		/// <summary>
		/// The Number of Rows in the Table.
		/// </summary>
		public ushort Rows
		{
			get { return _rows; }
		}
		/// <summary>
		/// The Number of Columns in the Table.
		/// </summary>
		public ushort Columns
		{
			get { return _columns; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Create a new SmartLink table with the specified parameters.
		/// </summary>
		/// <param name="tableId">Table internal ID.</param>
		/// <param name="userId">Table user ID.</param>
		/// <param name="name">Table user name.</param>
		/// <param name="rows">Number of rows in the table.</param>
		/// <param name="columns">Number of columns in the table.</param>
		public TelvarenIntellectSmartLinkTable(ushort tableId, ushort userId, string name, ushort rows, ushort columns)
		{
			_tableId = tableId;
			_userId = userId;
			_name = name;
			_rows = rows;
			_columns = columns;

			_cells = new TelvarenIntellectSmartLinkCell[rows, columns];
		}
		#endregion

		#region Methods
		/// <summary>
		/// Get a cell from the table.
		/// </summary>
		/// <param name="column">The column associated with the cell.</param>
		/// <param name="row">The row associated with the cell.</param>
		/// <returns>The cell.</returns>
		public TelvarenIntellectSmartLinkCell GetCell(ushort row, ushort column)
		{
			if (row >= _cells.GetLength(0))
				return null;
			if (column >= _cells.GetLength(1))
				return null;
			return _cells[row, column];
		}
		/// <summary>
		/// Set a cell within the table.
		/// </summary>
		/// <param name="row">The row associated with the cell.</param>
		/// <param name="column">The column associated with the cell.</param>
		/// <param name="cell">The new cell.</param>
		public void SetCell(ushort row, ushort column, TelvarenIntellectSmartLinkCell cell)
		{
			if (row >= _cells.GetLength(0))
				throw new ArgumentOutOfRangeException("row");
			if (column >= _cells.GetLength(1))
				throw new ArgumentOutOfRangeException("column");
			_cells[row, column] = cell; 
		}
		public bool Equals(TelvarenIntellectSmartLinkTable table)
		{
			if (table == null)
				return false;

			if (_tableId != table._tableId)
				return false;
			if (_name != table._name)
				return false;
			if (_rows != table._rows)
				return false;
			if (_columns != table._columns)
				return false;

			for (int i = 0; i < _columns; i++)
			{
				for (int j = 0; j < _rows; j++)
				{
					if (!object.Equals(_cells[j, i], table._cells[j, i]))
						return false;
				}
			}
			return true;
		}
		public override bool Equals(object obj)
		{
			TelvarenIntellectSmartLinkTable table = obj as TelvarenIntellectSmartLinkTable;
			return Equals(table);
		}
		public override int GetHashCode()
		{
			return _tableId;
		}
		#endregion
	}
	#endregion
}
