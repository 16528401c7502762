using System;

namespace Cognex.InSight
{
	/// <summary>
	/// Marked Serializable, so renaming or reordering these fields can affect stored or transferred
	/// copies.
	/// </summary>
	[Serializable]
	internal struct SolmetorVSoCDetails
	{
		// Public fields are here because this is an internal struct, and
		// we prefer the simplicity of this versus the overhead of 
		// properties.
		public int Port;
		/// <summary>
		/// Stored as a raw int with no flags enum attached in this struct.
		/// </summary>
		public int Flags;
		public string Name;
	}
}
