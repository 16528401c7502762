/*
 * Declares an exception type that passes a message, and optionally a causing exception, to
 * Exception.
 */
using System;

namespace Cognex.Designer.Plugin
{
	public class PluginConfigException : Exception
	{
		public PluginConfigException(string message) : base(message) { }
		/// <summary>
		/// The causing exception becomes InnerException.
		/// </summary>
		public PluginConfigException(string message, Exception innerException) : base(message, innerException) { }
	}
}
