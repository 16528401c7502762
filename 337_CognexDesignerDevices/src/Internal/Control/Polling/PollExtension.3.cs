/*
 * Builds a "Poll" tag extension with one integer UpdateRate field, default 1000. It accepts only
 * tags whose path names a registered component that is addressable but not subscribable. The
 * static constructor creates the shared field before any instance constructor adds it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
	internal partial class PollExtension : TagExtension
	{
		internal static readonly TagExtensionField UpdateRateField;

		public PollExtension() : base("Poll")
		{
			AddField(UpdateRateField);
		}

		public override bool AppliesTo(IMemoryTag tagState)
		{
			string target = null;
			string suffix = null;
			// A path that cannot be parsed into a target and suffix rejects the tag, and the third
			// output is discarded.
			if (!DeviceAddressResolver.ParsePath(tagState.Path, ref target, ref suffix, out var _))
			{
				return false;
			}
			if (!Host.Register.Exists(target))
			{
				return false;
			}
			if (!(Host.Register.GetComponent(target) is IAddressableObject iAddressableObject))
			{
				return false;
			}
			return !(iAddressableObject is ISubscribableObject);
		}

		static PollExtension()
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
