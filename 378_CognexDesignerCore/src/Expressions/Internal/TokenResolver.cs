using System;

namespace Cognex.Designer.Core.Expressions.Internal
{
	public class TokenResolverException : ExpressionException
	{
		private Token _token;

		internal TokenResolverException(Token token, string message)
			: base(message)
		{
		}

		internal TokenResolverException(Token token, string message, Exception innerException)
			: base(message, innerException)
		{
			Token = token;
		}

		public Token Token
		{
			get
			{
				return _token;
			}
			// A protected setter lets derived types assign Token.
			protected set
			{
				_token = value;
			}
		}
	}
	/// <summary>
	/// Catching TokenResolverException also catches this subtype.
	/// </summary>
	public class UnresolvedTokenException : TokenResolverException
	{
		internal UnresolvedTokenException(Token token, string message)
			: base(token, message)
		{
		}
	}
}
