/*
 * Exports one shared instance as both tag source resolver and tag path validator, using an
 * injected register. Resolve hands the path to DeviceAddressResolver; Validate parses it into
 * device and item names, then accepts it only when the register holds a component by that name
 * that is an IDevice.
 */
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Devices.Properties;

namespace Cognex.Designer.Devices.Internal
{
	using Resources = Cognex.Designer.Devices.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[Export(typeof(ITagSourceResolver))]
	[Export(typeof(ITagPathValidator))]
	[Shared]
	internal class DeviceAddressResolverWrapper : ITagSourceResolver, ITagPathValidator
	{
		private readonly IRegister register;

		[ImportingConstructor]
		public DeviceAddressResolverWrapper(IRegister register)
		{
			this.register = register;
		}

		public int Priority
		{
			get { return 1; }
		}

		public IMemoryTagSource Resolve(string path)
		{
			return (IMemoryTagSource)DeviceAddressResolver.Resolve(path);
		}

		public bool Validate(string path, out string errorMessage)
		{
			string deviceName = string.Empty;
			string itemName = string.Empty;

			// A failed parse returns false with ParsePath's own error message.
			if (!DeviceAddressResolver.ParsePath(path, ref deviceName, ref itemName, out errorMessage))
				return false;

			if (register.Exists(deviceName))
			{
				if (register.GetComponent(deviceName) is IDevice)
					return true;

				errorMessage = string.Format(Resources._0IsNotADevice, deviceName);
				return false;
			}

			// Set first so every later false return carries this message.
			errorMessage = string.Format(Resources.DeviceCalled0DoesNotExist, deviceName);

			if (deviceName.StartsWith(DeviceAddressResolver.DevicesDomain))
				return false;

			// An unprefixed name whose prefixed form is registered gets a hint appended.
			if (register.Exists(DeviceAddressResolver.DevicesDomain + deviceName))
				errorMessage = errorMessage + string.Format(Resources.DidYouMeanDevices0, deviceName);

			return false;
		}
	}
}
