/*
 * Decides which memory tags get the polling extension and defines its one field, an integer update
 * interval that defaults to 1000. A tag qualifies only when its path parses to a device, that
 * device is registered with the host, and the device's component is addressable but not
 * subscribable.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
	internal partial class PollExtension : TagExtension
	{
		public override bool AppliesTo(IMemoryTag tagState)
		{
			string device = null;
			string node = null;
			string value;
			// The device and node names start null and are filled by the parser; the value output
			// is not used after parsing.
			if (!DeviceAddressResolver.ParsePath(tagState.Path, ref device, ref node, out value))
			{
				return false;
			}
			if (!Host.Register.Exists(device))
			{
				return false;
			}
			IApplicationComponent component = Host.Register.GetComponent(device);
			// Being addressable is not enough: a component that is also subscribable is rejected,
			// so this extension never applies to it.
			return component is IAddressableObject && !(component is ISubscribableObject);
		}

		/// <summary>
		/// The field is built once, here, and the default is a boxed int to match the declared data
		/// type.
		/// </summary>
		static PollExtension()
		{
			TagExtensionField tagExtensionField = new TagExtensionField();
			tagExtensionField.Name = Strings.UpdateEveryPropertyName;
			tagExtensionField.Category = Strings.PollExtensionFieldCategory;
			tagExtensionField.DataType = typeof(int);
			tagExtensionField.DefaultValue = 1000;
			PollExtension.UpdateRateField = tagExtensionField;
		}
	}
}
