using System;
using System.Collections;
using Cognex.VisionPro.FGGigE.Implementation.Internal;
using GigECameras;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The installed frame grabbers, as a managed collection: the engine wrapper (CogFrameGrabbers.cs) is kept out
    /// with the engine. The engine finds the boards and cameras; here the GigE camera stand-in (stubs/GigECameras)
    /// finds the GigE cameras that its setting names, each listed as a <see cref="CogFrameGrabberGigE"/>; no other
    /// board or camera is installed. The cameras are found once, and again after <see cref="Refresh"/>.
    /// </summary>
    public class CogFrameGrabbers : ICollection, IDisposable
    {
        private static readonly object sLock = new object();
        private static ArrayList sInstalled;
        private readonly ArrayList mGrabbers;

        public CogFrameGrabbers()
        {
            lock (sLock)
            {
                if (sInstalled == null)
                {
                    sInstalled = new ArrayList();
                    foreach (GigECamera camera in GigECamera.Discover())
                        sInstalled.Add(new CogFrameGrabberGigE(camera, sInstalled.Count));
                }
                mGrabbers = new ArrayList(sInstalled);
            }
        }

        /// <summary>Looks again for attached frame grabbers; later collections see what it found.</summary>
        public static void Refresh()
        {
            lock (sLock) sInstalled = null;
        }

        public ICogFrameGrabber this[int index] { get { return (ICogFrameGrabber)mGrabbers[index]; } }
        public int Count { get { return mGrabbers.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
        public void CopyTo(Array array, int index) { mGrabbers.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return mGrabbers.GetEnumerator(); }
        public void Dispose() { mGrabbers.Clear(); }
    }
}
