/*
 * Errors from token resolution, each tied to the Token where it arose; Describe builds the default
 * message from the token's text and position, and UnresolvedTokenException marks input tokens that
 * no rule absorbed.
 */
using System;

namespace Cognex.Designer.Core.Expressions.Internal
{
	public class TokenResolverException : ExpressionException
	{
		private Token _token;

		internal TokenResolverException(Token token)
			: this(token, Describe(token), null)
		{
		}

		/// <summary>
		/// Takes over the inner exception's message.
		/// </summary>
		internal TokenResolverException(Token token, Exception innerException)
			: this(token, innerException.Message, innerException)
		{
		}

		internal TokenResolverException(Token token, string message)
			: base(message)
		{
			Token = token;
		}

		internal TokenResolverException(Token token, string message, Exception innerException)
			: base(message, innerException)
		{
			Token = token;
		}

		/// <summary>
		/// Names the token's text and where it stands in the expression.
		/// </summary>
		internal static string Describe(Token token)
		{
			// Without an input token there is no text or position, so only the semantic is named.
			var input = token.InputTkn;
			return input == null
				? string.Format("Unexpected '{0}'.", token.Semantic)
				: string.Format("Unexpected '{0}' at line {1}, column {2}.", input.Text, input.Line, input.Column);
		}

		public Token Token
		{
			get
			{
				return _token;
			}
			protected set
			{
				_token = value;
			}
		}
	}
	/// <summary>
	/// Thrown by TokenResolver.Resolve when an InputToken remains after all passes.
	/// </summary>
	public class UnresolvedTokenException : TokenResolverException
	{
		internal UnresolvedTokenException(Token token)
			: base(token, Describe(token))
		{
		}

		internal UnresolvedTokenException(Token token, string message)
			: base(token, message)
		{
		}
	}
}
