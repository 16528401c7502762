/*
 * Names two byte mask values, 0xff and 0, usable as TransparencyMap keys.
 */
namespace Cognex.VisionPro.Interop
{
		public enum CogMaskPixelConstants
		{
				// Fields
				cogMaskPixelCare = 0xff,
				cogMaskPixelDontCare = 0
		}
}
