namespace Cognex.InSight.Sensor
{
	using System;
	using System.Runtime.InteropServices;

	using Cognex.InSight.Internal;

	/// <summary>
	/// Represents the local discrete I/O lines of a sensor.
	/// </summary>
	[Serializable]
	[Guid("E0835932-EC25-4f40-8877-1EAE2BA4404C")]
	public sealed class SolmetorLocalIOSettings : SolmetorDiscreteIOLines
	{
		/// <summary>
		/// Local line counts passed to the base class: 10 inputs and 16 outputs on the standard I/O
		/// module.
		/// </summary>
		internal const int MaxLocalInputs = 10;

		internal const int MaxLocalOutputs = 16;
		
		internal SolmetorLocalIOSettings() : base(MaxLocalInputs, MaxLocalOutputs, SolmetorIOModule.CIO_Standard)
		{
		}

		internal SolmetorLocalIOSettings(SolmetorLocalIOSettings original) : base(original)
		{
		}

		/// <summary>
		/// Creates a copy of the local I/O settings.
		/// </summary>
		/// <returns>A copy of the local I/O settings.</returns>
		public override object Clone()
		{
			// Goes through the copy constructor, so the clone does not share line settings with
			// the original as far as the base class copies them.
			return new SolmetorLocalIOSettings(this);
		}
	}
}
