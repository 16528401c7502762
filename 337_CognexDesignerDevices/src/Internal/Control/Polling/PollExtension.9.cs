using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
	internal class PollExtension : TagExtension
	{
		public static readonly TagExtensionField UpdateRateField;

		public override bool AppliesTo(Cognex.Designer.Core.Tags.Internal.IMemoryTag tagState)
		{
			string typeName = null;
			string name = null;
			string address = null;

			// Tags whose path does not parse as a device address, or whose type is not registered,
			// never get the polling setting.
			if (DeviceAddressResolver.ParsePath(tagState.Path, ref typeName, ref name, out address))
			{
				if (Host.Register.Exists(typeName))
				{
					IApplicationComponent applicationComponent = Host.Register.GetComponent(typeName);

					if (applicationComponent is IAddressableObject)
					{
						// Addressable components that can also push updates are excluded, so
						// polling is offered only to devices that must be read on demand.
						return !(applicationComponent is ISubscribableObject);
					}

					return false;
				}

				return false;
			}

			return false;
		}

		static PollExtension()
		{
			// Rate is a whole number defaulting to 1000.
			UpdateRateField = new TagExtensionField
			{
				Name = "Device.Polling.UpdateRateField",
				Category = (CategoryInfo)"Device.Polling.Category",
				DataType = typeof(int),
				DefaultValue = 1000
			};
		}
	}
}
