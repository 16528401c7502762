/*
 * Reports an evaluation failure tied to a Token, with a message from
 * TokenResolverException.Describe or one taken over from a wrapped exception.
 */
using System;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Core.Expressions.Internal
{
	public class ExpressionEvaluatorException : ExpressionException
	{
		private Token _token;

		internal ExpressionEvaluatorException(Token token)
			: base(TokenResolverException.Describe(token))
		{
			Token = token;
		}

		/// <summary>
		/// The message is copied from the inner exception, which stays reachable as InnerException.
		/// </summary>
		internal ExpressionEvaluatorException(Token token, Exception innerException)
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
