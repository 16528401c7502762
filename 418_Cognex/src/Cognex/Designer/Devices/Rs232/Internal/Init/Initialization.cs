/*
 * Registers a driver association tying the serial-port device type to its identifiers when this
 * module initializes, returning true whenever the registration call returns.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;

namespace Cognex.Designer.Devices.Rs232.Internal.Init
{
	public class Initialization : IInitialization
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RunPrequisites()
		{
			bool result;
			DriverAssociations.AddDriverAssociation("Cognex.Rs232", "SerialPort", "Serial Port", typeof(SerialDevice), true);
			result = true;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IInitialization.Initialize()
		{
			// The interface entry point delegates here, so both calls register the association and
			// return the same result.
			return this.RunPrequisites();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Initialization()
		{
		}
	}
}
