/*
 * Reports a tokenizer failure together with the position in the text where it was found.
 */
namespace Cognex.Designer.Core.Expressions.Internal
{
	public class StringTokenizerException : ExpressionException
	{
		private int _position;

		public StringTokenizerException(string message, int textPosition)
			: base(message)
		{
			TextPosition = textPosition;
		}

		public int TextPosition
		{
			get
			{
				return _position;
			}
			private set
			{
				_position = value;
			}
		}
	}
}
