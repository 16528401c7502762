namespace Cognex.VisionPro
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;
    using Cognex.VisionPro.Implementation.Internal;
#pragma warning disable 1591
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFrameGrabbers\"]/CONTENT' />")]
    [CogDocSummary("Class that identifies installed frame grabbers.")]
    public partial class CogFrameGrabbers : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.Collections.ICollection
    {
        [CogDocNone()]
        protected static ccComFactory __factory;
        [NonSerialized()]
        [CogDocNone()]
        protected unsafe ICogFrameGrabbers_Disp* __com;
        [CogDocNone()]
        protected bool __disposed;
        [CogDocNone()]
        protected static ICogComanagedCreator Creator;
        
        /// <summary>
        /// Creates the native object on first use. Every native call goes through here, so after
        /// disposal it always throws instead of attaching a new object.
        /// </summary>
        [CogDocNone()]
        internal virtual unsafe ICogFrameGrabbers_Disp* GetComPointer()
        {
            // This is tested before the null check so that a disposed wrapper never gets a fresh
            // native object.
            if ((__disposed))
            {
                throw new System.ObjectDisposedException("CogFrameGrabbers");
            }
            if ((__com == null))
            {
                this.attachCom(((ICogFrameGrabbers_Disp*)(__factory.CreateInstance())));
            }
            return __com;
        }
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogFrameGrabbers()
        {
        }
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogFrameGrabbers(System.IntPtr impl)
        {
            // Wraps an existing native object, so the lazy creation in GetComPointer is not needed
            // for it.
            this.SetImpl(impl);
        }
        [CogDocNone()]
        unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            return ((System.IntPtr)(this.GetComPointer()));
        }
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }
        [CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        public virtual bool IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        [CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
        public virtual object SyncRoot
        {
            get
            {
                // This returns the instance itself, so every caller that locks on SyncRoot shares
                // one lock per collection.
                return this;
            }
        }
        [CogDocSummary("Copies the contents of this collection to an array.")]
        [CogDocParam("array", "The array into which to copy.")]
        [CogDocParam("index", "The index from which to start copying.")]
        public virtual void CopyTo(System.Array array, int index)
        {
            if ((array == null))
            {
                throw new System.ArgumentNullException();
            }
            if ((index < 0))
            {
                throw new System.ArgumentOutOfRangeException();
            }
            int i;
            // Count is read once, so the range check and the copy loop use the same value.
            int count = this.Count;
            // Rank is never below 1, so this accepts only a one-dimensional array with room for
            // every item from index on. For example, 3 items at index 2 need a length of at least
            // 5. Otherwise nothing is written.
            if ((((array.Rank <= 1) 
                        && ((count + index) <= array.GetLength(0)))))
            {
                i = 0;
                // The do-while runs only behind this test, so an empty collection copies nothing.
                if ((i < count))
                {
                    do
                    {
                        // SetValue throws if the array's element type cannot hold an item. Items
                        // already copied stay in the array.
                        array.SetValue(this._getObjectItem(i), (i + index));
                        i = (i + 1);
                    }
                    while ((i < count));
                }
            }
            else
            {
                throw new System.ArgumentException();
            }
        }
        
        private object _getObjectItem(int index)
        {
            return this[index];
        }
        
        /// <summary>
        /// This collection raises no events, so native callbacks are ignored.
        /// </summary>
        [CogDocNone()]
        void Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(System.IntPtr pviid, int dispID, int numArgs, System.IntPtr pvArgs)
        {
        }
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths release the native object. The managed path only adds the DisposeManaged
            // step.
            if ((disposing == true))
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }
        
        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed because the native object has already been released here.
            System.GC.SuppressFinalize(this);
        }
        [CogDocNone()]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // The GCHandle keeps the new wrapper reachable until the holder of the returned
                // pointer frees the handle.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)(new CogFrameGrabbers(impl)));
            }
        }
    }
}
