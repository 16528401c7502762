using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// Configurable I/O lines specific to the Universal I/O Module.
	/// </summary>
	[Serializable,
    System.Runtime.InteropServices.Guid("24443BD7-74EB-4478-98C8-6271A92776B9")]
	public sealed class SolmetorUniversalIOSettings : SolmetorDiscreteIOLines
	{
		/// <summary>
		/// Passed to the base class, which allocates Max(10, 12) = 12 line objects. Lines 10 and 11
		/// can only ever be outputs.
		/// </summary>
		private const int MaxUniversalInputs = 10;
		private const int MaxUniversalOutputs = 12;

		internal SolmetorUniversalIOSettings()
			: base(MaxUniversalInputs, MaxUniversalOutputs, SolmetorIOModule.CIO_1400)
		{
		}

		internal SolmetorUniversalIOSettings(SolmetorUniversalIOSettings original)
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
			return new SolmetorUniversalIOSettings(this);
		}
		#endregion
	}
}
