/*
 * Provides a tag extension with an integer UpdateRate setup field, defaulting to 1000, for tags
 * whose path names a registered component that is addressable but not subscribable.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Devices.Internal.Control.Polling;
using Cognex.Diagnostics;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
	internal class PollExtension : TagExtension
	{
		internal static readonly TagExtensionField UpdateRateField = new TagExtensionField
		{
			Name = "UpdateRate",
			Category = TagCategories.Setup,
			DataType = typeof(int),
			DefaultValue = 1000
		};

		public override bool AppliesTo(IMemoryTag tagState)
		{
			string name = null;
			string subPath = null;
			// The tag path must split into a component name and sub-path; otherwise the extension
			// does not apply.
			if (!DeviceAddressResolver.ParsePath(tagState.Path, ref name, ref subPath, out var _))
			{
				return false;
			}
			if (!Host.Register.Exists(name))
			{
				return false;
			}
			IApplicationComponent applicationComponent = (IApplicationComponent)Host.Register.GetComponent(name);
			if (!(applicationComponent is IAddressableObject))
			{
				return false;
			}
			// An addressable component that also supports subscription is rejected here.
			return !(applicationComponent is ISubscribableObject);
		}
	}
}
