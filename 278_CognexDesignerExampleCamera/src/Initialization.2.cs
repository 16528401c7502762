/*
 * Registers SampleCamera as the driver for its category under Cameras when Initialize is called,
 * and always reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;

namespace Cognex.Designer.ExampleCamera
{
	class Initialization : IInitialization
	{
		#region Implementation of IInitialization
		public bool Initialize()
		{
			DriverAssociations.AddDriverAssociation(
				"Cameras",
				SampleCamera.Category,
				"SampleCamera",
				typeof(SampleCamera),
				null);

			return true;
		}
		#endregion
	}
}
