/*
 * Builds a "Subscribe" tag extension with the same kind of integer UpdateRate field, default 1000.
 * It accepts a tag only when its parsed path names a registered component implementing
 * ISubscribableObject. The static constructor creates the field once, before instances add it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control
{
	internal partial class SubscribeExtension : TagExtension
	{
		internal static readonly TagExtensionField UpdateRateField;

		public SubscribeExtension() : base("Subscribe")
		{
			AddField(UpdateRateField);
		}

		public override bool AppliesTo(IMemoryTag tagState)
		{
			string target = null;
			string suffix = null;
			if (!DeviceAddressResolver.ParsePath(tagState.Path, ref target, ref suffix, out var _))
			{
				return false;
			}
			if (Host.Register.Exists(target))
			{
				// Unlike the Poll check, addressability is not tested here, so any subscribable
				// component qualifies.
				return Host.Register.GetComponent(target) is ISubscribableObject;
			}
			return false;
		}

		static SubscribeExtension()
		{
			TagExtensionField updateRateField = new TagExtensionField();
			updateRateField.Name = "UpdateRate";
			updateRateField.Category = (CategoryInfo)(string)"Other";
			updateRateField.DataType = typeof(int);
			updateRateField.DefaultValue = 1000;
			UpdateRateField = updateRateField;
		}
	}
}
