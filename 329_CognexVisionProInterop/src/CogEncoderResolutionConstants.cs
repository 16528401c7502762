/*
 * Encoder resolution choices; the implicit values are 0, 1 and 2, not 1, 2 and 4.
 */
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	public enum CogEncoderResolutionConstants
	{
		cogEncoderResolution1x,
		cogEncoderResolution2x,
		cogEncoderResolution4x
	}
}
