using System;

namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// An area that the mask creator renders into its mask image (CogMaskCreatorAreas holds them in order
	/// and copies them by Clone).
	/// </summary>
	public interface ICogMaskCreatorArea
	{
		object Clone();
	}
}
