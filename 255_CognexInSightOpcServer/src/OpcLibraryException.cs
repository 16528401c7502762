/*
 * Declares a serializable application exception, carrying an optional message and inner exception,
 * whose constructors are all internal.
 */
using System;

namespace Cognex.InSight.Opc.Server
{
	[Serializable]
	public class OpcLibraryException : ApplicationException
	{
		internal OpcLibraryException () 
		{
		}

		internal OpcLibraryException (string message) : base (message)
		{
		}

		internal OpcLibraryException (string message, Exception inner) : base (message, inner)
		{
		}
	}
}
