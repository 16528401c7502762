using System;

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// Sequential class for reading byte strings.
	/// </summary>
	public interface ITelvarenByteStringReader
	{
		int Length { get; }
		void Read(byte[] buffer, int index, int count);
		void Read(nint buffer, int count);
		/// <summary>
		/// Advances past count bytes without copying them.
		/// </summary>
		void Skip(int count);
	}
}
