/*
 * Reports a validation failure at an expression node, which is stored as the Token because
 * ExpressionNode is assignable to Token.
 */
using System;
using Cognex.Designer.Core.Expressions.Internal.Nodes;

namespace Cognex.Designer.Core.Expressions.Internal
{
	public class ExpressionValidationException : ExpressionException
	{
		private Token _token;

		internal ExpressionValidationException(string message, ExpressionNode token)
			: base(message)
		{
			Token = token;
		}

		/// <summary>
		/// Reuses the inner exception's message.
		/// </summary>
		internal ExpressionValidationException(ExpressionNode token, Exception innerException)
			: base(innerException.Message, innerException)
		{
			Token = token;
		}

		public Token Token
		{
			get
			{
				return _token;
			}
			private set
			{
				_token = value;
			}
		}
	}
}
