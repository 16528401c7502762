using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// Configurable I/O lines specific to the Expansion I/O Module.
	/// </summary>
	[Serializable,
    System.Runtime.InteropServices.Guid("1C74C8E4-7E75-483a-B4CD-43BF351A2B89")]
	public sealed class SolmetorExpansionIOSettings : SolmetorDiscreteIOLines
	{
		/// <summary>
		/// Passed to the base class, which allocates Max(12, 14) = 14 line objects. Lines 12 and 13
		/// can only ever be outputs.
		/// </summary>
		private const int MaxExpansionInputs = 12;
		private const int MaxExpansionOutputs = 14;

		internal SolmetorExpansionIOSettings(SolmetorIOModule ioModule)
			: base(MaxExpansionInputs, MaxExpansionOutputs, ioModule)
		{
		}

		internal SolmetorExpansionIOSettings(SolmetorExpansionIOSettings original)
			: base(original)
		{
		}

		#region ICloneable Members
		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		public override object Clone()
		{
			// Copies through the base copy constructor, which rebuilds every line object.
			return new SolmetorExpansionIOSettings(this);
		}
		#endregion
	}
}
