/*
 * Lists frame grabber or camera states; with no explicit values, members number 0 to 3 in
 * declaration order.
 */
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	[CogDocSummary("Possible states of a frame grabber or camera.")]
	public enum CogFrameGrabberStatusConstants
	{
		/// <summary>
		/// As 0, InActive is also the default of an unset field.
		/// </summary>
		[CogDocSummary("Device was not present in last enumeration.")]
		InActive,

		[CogDocSummary("Device is present and functioning.")]
		Active,

		[CogDocSummary("Device is present, but has a configuration error.")]
		Misconfigured,

		[CogDocSummary("Device does not support querying status.")]
		NotSupported
	}
}
