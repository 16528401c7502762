/*
 * Lists the frame grabbers VisionPro reports by creating a CogFrameGrabbers collection and keeping
 * its ICogFrameGrabber items; OfType is lazy, so filtering happens only when the caller iterates.
 */
using System.Collections;
using System.Linq;
using System.Composition;
using System.Collections.Generic;

using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
	[Export(typeof(IFrameGrabberDetector))]
	public class VisionProFrameGrabberDetector : IFrameGrabberDetector
	{
		public IEnumerable<ICogFrameGrabber> IterateFrameGrabbers()
		{
			var cogFrameGrabbers = new CogFrameGrabbers();
			var frameGrabbers = cogFrameGrabbers.OfType<ICogFrameGrabber>();

			return frameGrabbers;
		}
	}
}
