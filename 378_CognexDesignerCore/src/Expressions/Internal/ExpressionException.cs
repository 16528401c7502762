/*
 * Abstract base for expression errors; TokenResolver.CreateNode lets exceptions of this type pass
 * through unwrapped.
 */
using System;

namespace Cognex.Designer.Core.Expressions.Internal
{
	public abstract class ExpressionException : Exception
	{
		public ExpressionException()
		{
		}

		public ExpressionException(string message)
			: base(message)
		{
		}

		public ExpressionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
