/*
 * Decides which memory tags get a polling update-rate option and defines that option. AppliesTo
 * splits the tag path into device name and address, then accepts the tag only for a registered,
 * addressable, non-subscribable component. The static constructor builds the integer field,
 * default 1000, into UpdateRateField.
 */
namespace Cognex.Designer.Devices.Internal.Control.Polling
{
	using System.IO;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.Internal.Services;
	using Cognex.Designer.Core.Tags.Internal;
	using ST = global::Cognex.Designer.Core.Tags;

	internal class PollExtension : Cognex.Designer.Core.Tags.Internal.Extensions.TagExtension
	{
		public override bool AppliesTo(Cognex.Designer.Core.Tags.Internal.IMemoryTag tagState)
		{
			string deviceName = null, addr = null;
			string error;
			// A path that fails to parse rejects the tag, and the parse error text is discarded.
			if(!DeviceAddressResolver.ParsePath(tagState.Path, ref deviceName, ref addr, out error))
				return false;
			if(!Host.Register.Exists(deviceName))
				return false;
			var component= Host.Register.GetComponent( deviceName);
			if(!(component is IAddressableObject))
				return false;//其他情况全部禁用
			return !(component is ISubscribableObject);//有些驱动不是轮询得到，硬件主动推送，这样的不能支持这个选项设置
		}

		/// <summary>
		/// The runtime runs this once before the class is first used, so UpdateRateField is set
		/// before any instance exists.
		/// </summary>
		static PollExtension()
		{
			var extension = new Cognex.Designer.Core.Tags.Internal.Extensions.TagExtensionField();
			extension.DataType = typeof(int);
			extension.Category = "<category>";
			extension.Name = "<name>";
			extension.DefaultValue = (int)1000;
			UpdateRateField = extension;
		}
	}
}
