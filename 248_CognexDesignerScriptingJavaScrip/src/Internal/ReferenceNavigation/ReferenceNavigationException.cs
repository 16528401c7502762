using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
	/// <summary>
	/// Used to describe error details reported when a JS component cannot be navigated.
	/// </summary>
	public class ReferenceNavigationException : Exception
	{
		public ReferenceNavigationException()
		{
		}

		/// <summary>
		/// The message is what gets reported when navigation fails, for example for an unknown or
		/// ambiguous tag.
		/// </summary>
		public ReferenceNavigationException(string message)
			: base(message)
		{
		}

		public ReferenceNavigationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Lets the exception be rebuilt from serialized data.
		/// </summary>
		protected ReferenceNavigationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
