/*
 * Exception type with no message of its own; the protected constructor rebuilds it during
 * deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace b
{
	[Serializable]
	internal class OpenMPWithMultipleAppdomainsException : Exception
	{
		protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}
	}
}
