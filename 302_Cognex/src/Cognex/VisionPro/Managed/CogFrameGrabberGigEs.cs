using System.Collections;

namespace Cognex.VisionPro.FGGigE
{
    /// <summary>
    /// The GigE Vision cameras among the installed frame grabbers (the ones that give a GigE feature access), as a
    /// collection; the GigE sample programs (parts 386, 447) acquire from each. The engine finds the cameras; here
    /// <see cref="CogFrameGrabbers"/> lists those of the GigE camera stand-in (stubs/GigECameras).
    /// </summary>
    public class CogFrameGrabberGigEs : IEnumerable
    {
        private readonly ArrayList mGrabbers = new ArrayList();

        public CogFrameGrabberGigEs()
        {
            foreach (ICogFrameGrabber grabber in new CogFrameGrabbers())
            {
                if (grabber.OwnedGigEAccess != null)
                    mGrabbers.Add(grabber);
            }
        }

        public int Count { get { return mGrabbers.Count; } }
        public IEnumerator GetEnumerator() { return mGrabbers.GetEnumerator(); }
    }
}
