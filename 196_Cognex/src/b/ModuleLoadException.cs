/*
 * Represents the failure of a C++ module to load. Nested is a fixed message prefix for the case
 * where a second exception follows the primary one. The constructors cover deserialization, a
 * message alone, and a message with a cause.
 */
using System;
using System.Runtime.Serialization;

namespace b
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ModuleLoadException(string message) : base(message)
		{
		}
	}
}
