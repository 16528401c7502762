/*
 * Three transparency levels, 0, 50 and 100, that set_TransparencyMap assigns per byte key.
 */
namespace Cognex.VisionPro.Interop
{
		public enum CogMaskGraphicTransparencyConstants
		{
				// Fields
				cogMaskGraphicTransparencyFull = 100,
				cogMaskGraphicTransparencyHalf = 50,
				cogMaskGraphicTransparencyNone = 0
		}
}
