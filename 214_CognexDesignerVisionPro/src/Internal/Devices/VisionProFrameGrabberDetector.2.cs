/*
 * Supplies frame grabbers from the VisionPro collection and decides which of them the hardware
 * scan should drop, judging only by substrings of each grabber's name.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    [Export(typeof(IFrameGrabberDetector))]
    public class VisionProFrameGrabberDetector : IFrameGrabberDetector
    {
        public IEnumerable<Cognex.VisionPro.ICogFrameGrabber> IterateFrameGrabbers()
        {
            // OfType casts each element of the collection and silently skips any element that is
            // not an ICogFrameGrabber.
            return new Cognex.VisionPro.CogFrameGrabbers().OfType<Cognex.VisionPro.ICogFrameGrabber>();
        }

        public bool ShouldExcludeFrameGrabber(Cognex.VisionPro.ICogFrameGrabber frameGrabber)
        {
            if (frameGrabber.Name.Contains("{0adf808e-0593-11d3-8c01-00a0c9d0e451}"))
                return true;
            // A name with this identifier is dropped only when it also contains one of the four
            // words below, while a name with the first identifier is dropped outright.
            if (frameGrabber.Name.Contains("{e436ebb5-524f-11ce-9f53-0020af0ba770}"))
            {
                if (frameGrabber.Name.Contains("Optimal"))
                    return true;
                if (frameGrabber.Name.Contains("Chunky"))
                    return true;
                if (frameGrabber.Name.Contains("RGB"))
                    return true;
                if (frameGrabber.Name.Contains("BGR"))
                    return true;
            }
            // All checks are case-sensitive. A name starting with CH is dropped only if it also
            // contains Pal or NTSC, so "CH Pal" goes and "Camera Pal" stays.
            if (!frameGrabber.Name.StartsWith("CH"))
                return false;
            if (frameGrabber.Name.Contains("Pal") || frameGrabber.Name.Contains("NTSC"))
                return true;
            return false;
        }
    }
}
