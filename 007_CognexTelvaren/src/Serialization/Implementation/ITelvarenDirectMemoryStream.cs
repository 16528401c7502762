/*
 * Stream contract that moves data to or from unmanaged memory given by a pointer and a count.
 */
using System;

namespace Cognex.Telvaren.Serialization.Implementation
{
	public interface ITelvarenDirectMemoryStream
	{
		int Read(IntPtr buffer, int count);
		void Write(IntPtr buffer, int count);
	}
}
