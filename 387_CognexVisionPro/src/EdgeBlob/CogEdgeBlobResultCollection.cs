/*
 * Wraps a native collection of edge blob results and exposes it to .NET code as a non-generic
 * ICollection. As in the other wrappers, EnsureCom guards against use after disposal and lazily
 * creates the native object from a static factory shared by all instances. CopyTo reads Count once
 * and fetches each element through the indexer, so the native collection is what supplies both the
 * size and the items. Serialization, cloning and disposal follow the same pattern as the single
 * result wrapper, with disposal ending in nb.
 */
namespace Cognex.VisionPro.EdgeBlob
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [Serializable, CogDocSummary("A collection of blob results.")]
    public partial class CogEdgeBlobResultCollection : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICollection
    {
        /// <summary>
        /// One factory for the whole class; each instance creates its native object from it on
        /// first use.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// Not serialized, since the pointer is only valid in the current process; GetObjectData
        /// carries the state.
        /// </summary>
        [CogDocNone, NonSerialized]
        protected unsafe ICogEdgeBlobResultCollection_Disp* __com;
        [CogDocNone]
        protected bool __disposed;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;

        [CogDocNone]
        internal virtual unsafe ICogEdgeBlobResultCollection_Disp* EnsureCom()
        {
            // A disposed collection throws here instead of getting a new native object.
            if (this.__disposed)
            {
                throw new ObjectDisposedException("CogEdgeBlobResultCollection");
            }
            if (this.__com == null)
            {
                this.attachCom((ICogEdgeBlobResultCollection_Disp*) __factory.CreateInstance());
            }
            return this.__com;
        }

        private unsafe CogEdgeBlobResultCollection(SerializationInfo info, StreamingContext context)
        {
            // A native object is created through EnsureCom before the saved state is handed over,
            // and KeepAlive holds this wrapper alive until the call returns.
            Module1.gi((IUnknown*) this.EnsureCom(), info, context);
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogEdgeBlobResultCollection()
        {
        }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogEdgeBlobResultCollection(IntPtr impl)
        {
            // Used by CreatorClass when native code needs a managed wrapper for an existing
            // pointer.
            this.SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Forces creation of the native object if it does not exist yet.
            return new IntPtr((void*) this.EnsureCom());
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            this.nb();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Goes through EnsureCom, so even an untouched collection has a native object to
            // serialize.
            Module1.gh((IUnknown*) this.EnsureCom(), info, context);
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogEdgeBlobResultCollection(this);
        }

        [CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        public virtual bool IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Always false, so callers sharing the collection across threads must lock on
                // SyncRoot themselves.
                return false;
            }
        }

        [CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
        public virtual object SyncRoot
        {
            get
            {
                // Returns the collection itself, so every caller that locks on SyncRoot locks on
                // the same object.
                return this;
            }
        }

        [CogDocSummary("Copies the contents of this collection to an array."), CogDocParam("index", "The index from which to start copying."), CogDocParam("array", "The array into which to copy.")]
        public virtual void CopyTo(Array array, int index)
        {
            if (array == null)
            {
                throw new ArgumentNullException();
            }
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            int i;
            // Count is read once; the copy then uses that figure for both the range check and the
            // loop.
            int count = this.Count;
            // Only one-dimensional arrays with room for every item are accepted; for example with
            // 3 items and index 2, an array of length 5 takes slots 2 to 4, while length 4 throws
            // ArgumentException. An empty collection copies nothing but still needs index no
            // greater than the length.
            if ((array.Rank <= 1) && ((count + index) <= array.GetLength(0)))
            {
                i = 0;
                if (0 < count)
                {
                    do
                    {
                        // Array.SetValue throws InvalidCastException if the array's element type
                        // cannot hold the returned item.
                        array.SetValue(this._getObjectItem(i), i + index);
                        i++;
                    }
                    while (i < count);
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }

        private object _getObjectItem(int index)
        {
            // Boxes the indexer's result as object so CopyTo can pass it to Array.SetValue.
            return this[index];
        }

        [CogDocNone]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // True when reached from the public Dispose; both branches finish in nb, the true one
            // by way of ReleaseResources.
            if (A_0)
            {
                this.ReleaseResources();
            }
            else
            {
                this.nb();
            }
        }

        public sealed override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The GCHandle roots the wrapper until the receiver frees it, so it is not
                // collected while native code holds the IntPtr.
                return (IntPtr) GCHandle.Alloc(new CogEdgeBlobResultCollection(impl));
            }
        }
    }
}
