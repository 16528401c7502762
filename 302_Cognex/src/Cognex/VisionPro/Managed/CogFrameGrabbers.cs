using System;
using System.Collections;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The installed frame grabbers, as a managed collection: the engine wrapper (CogFrameGrabbers.cs) is kept out
    /// with the engine. The engine finds the boards and cameras; without it none is installed, so the collection
    /// is empty, like <see cref="CogInputLines"/>.
    /// </summary>
    public class CogFrameGrabbers : ICollection, IDisposable
    {
        private readonly ArrayList mGrabbers = new ArrayList();

        /// <summary>Looks again for attached frame grabbers; later collections see what it found.</summary>
        public static void Refresh()
        {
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
