using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Intellect.Internal
{
	#region Class: TelvarenIntellectSmartLinkCell
	/// <summary>
	/// SmartLink Cell.
	/// A SmartLink Cell contains a single piece of data from a SmartLink Table.
	/// </summary>
	/// <remarks>SmartLink Cells are the individual pieces of data that, when combined together, comprise a SmartLink Table.</remarks>
	internal class TelvarenIntellectSmartLinkCell
	{
		#region Fields/Props
		char _failChar;
		bool _placeHolderZero;
		string _expression;
		string _value = "";
		/// <summary>
		/// The Cell's Fail Character.
		/// </summary>
		/// <remarks>This determines which character will be used to represent a 'failing' value.</remarks>
		public char FailChar
		{
			get { return _failChar; }
			set { _failChar = value; }
		}
		/// <summary>
		/// Whether a 'placeholder' value will be used to represent failing values
		/// or whether no characters should be used.
		/// </summary>
		public bool PlaceHolderZero
		{
			get { return _placeHolderZero; }
			set { _placeHolderZero = value; }
		}
		/// <summary>
		/// The expression to evaluate and insert into the Cell.
		/// </summary>
		public string Expression
		{
			get { return _expression; }
			set { _expression = value; }
		}
		/// <summary>
		/// The value of the Cell.
		/// </summary>
		/// <remarks>The value of the Cell may be read or written in order to store measurements or other data for later recall.</remarks>
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion

		#region Methods
		public bool Equals(TelvarenIntellectSmartLinkCell cell)
		{
			if (cell == null)
				return false;

			if (_expression != cell._expression)
				return false;
			if (_failChar != cell._failChar)
				return false;
			if (_placeHolderZero != cell._placeHolderZero)
				return false;

			return true;
		}

		/// <summary>
		/// Converts a Cell to a printable string.
		/// </summary>
		/// <returns>The content of the Cell's Value as a string.</returns>
		public override string ToString()
		{
			return _value;
		}
		public override bool Equals(object obj)
		{
			TelvarenIntellectSmartLinkCell cell = obj as TelvarenIntellectSmartLinkCell;
			return Equals(cell);
		}
		public override int GetHashCode()
		{
			if (_expression == null)
				return 0;
			return _expression.GetHashCode();
		}
		#endregion

	}
	#endregion
}
