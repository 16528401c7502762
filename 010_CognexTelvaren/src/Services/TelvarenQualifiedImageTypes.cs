/*
 * Serializable result status bits; Any (0x0F) covers Pass through Unknown but not Error or
 * Information, and Captured equals Any.
 */
using System;

namespace Cognex.Telvaren.Services
{
	[Serializable]
	[Flags]
	public enum TelvarenQualifiedImageTypes
	{
		None = 0,
		Pass = 0x01,
		Fail = 0x02,
		Warning = 0x04,
		Unknown = 0x08,
	    Any = 0x0F,
		Error = 0x10,
		Information = 0x20,
		Passed = Pass,
		Rejected = Fail,
		Captured = Any
	}
}
