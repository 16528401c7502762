using System;

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// Sequential class for writing byte strings.
	/// </summary>
	public interface ITelvarenByteStringWriter
	{
		int Length { get; }
		void Write(byte[] buffer, int index, int count);
		/// <summary>
		/// Copies count bytes from unmanaged memory at buffer.
		/// </summary>
		void Write(nint buffer, int count);
	}
}
