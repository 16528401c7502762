using System;
using System.Collections;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A frame grabber's discrete input lines (ICogFrameGrabber.InputLines), as a managed collection: the engine
    /// wrapper (CogInputLines.cs) is kept out with the engine. The engine fills a frame grabber's lines; without it a
    /// frame grabber has none, so the collection is empty (Count zero, as the interface documents for no lines).
    /// </summary>
    public class CogInputLines : ICollection
    {
        private readonly ArrayList mLines = new ArrayList();

        public int Count { get { return mLines.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return mLines.SyncRoot; } }
        public void CopyTo(Array array, int index) { mLines.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return mLines.GetEnumerator(); }
    }

    /// <summary>
    /// A frame grabber's discrete output lines (ICogFrameGrabber.OutputLines), which no part held; managed, empty
    /// without the engine, like <see cref="CogInputLines"/>.
    /// </summary>
    public class CogOutputLines : ICollection
    {
        private readonly ArrayList mLines = new ArrayList();

        public int Count { get { return mLines.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return mLines.SyncRoot; } }
        public void CopyTo(Array array, int index) { mLines.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return mLines.GetEnumerator(); }
    }
}
