/*
 * Pairs a stored source-image description with task and block handles, rebuilding the description
 * on each read of SourceImage.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation
{
	internal class SourceImageModel
	{
		private readonly HandleProxy blockHandle;

		private readonly HandleProxy taskHandle;

		private MergeGraphicsSourceImage sourceImage;

		public MergeGraphicsSourceImage SourceImage
		{
			get
			{
				// Same task-prefix strip as the graphic model: the task name's length plus one for
				// the backslash.
				string text = ((Handle)blockHandle).Name.Remove(0, ((Handle)taskHandle).Name.Length + 1);
				// Path is rebuilt from the current block path and the pin key, so the stored Path
				// value is not used.
				return new MergeGraphicsSourceImage
				{
					BlockPath = text,
					Path = text + "\\" + sourceImage.PinKey,
					PinKey = sourceImage.PinKey
				};
			}
			set
			{
				sourceImage = value;
			}
		}

		public SourceImageModel(MergeGraphicsSourceImage sourceImage, string fullTaskName, IRegister register)
		{
			blockHandle = new HandleProxy(fullTaskName + "\\" + sourceImage.BlockPath, register);
			taskHandle = new HandleProxy(fullTaskName, register);
			SourceImage = sourceImage;
		}
	}
}
