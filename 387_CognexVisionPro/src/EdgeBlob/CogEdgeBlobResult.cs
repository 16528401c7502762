/*
 * Wraps one native edge blob result object in a managed class that can be cloned, serialized and
 * disposed. Every use of the native object goes through EnsureCom, which rejects disposed
 * instances and creates the object from the shared static factory on first use. Serialization
 * passes that pointer and the SerializationInfo to Module1 calls in both directions, and
 * CreatorClass wraps pointers that arrive from native code.
 */
namespace Cognex.VisionPro.EdgeBlob
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [Serializable, CogDocSummary("Class for a single blob result.  Provides information for an individual feature found during blob analysis.  Features include both blobs and holes within blobs.")]
    public partial class CogEdgeBlobResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
    {
        /// <summary>
        /// Shared by every instance of this class; EnsureCom calls it to create the native object
        /// lazily.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// Marked NonSerialized because a raw pointer means nothing in another process; state
        /// travels through GetObjectData instead.
        /// </summary>
        [CogDocNone, NonSerialized]
        protected unsafe ICogEdgeBlobResult_Disp* __com;
        [CogDocNone]
        protected bool __disposed;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;

        [CogDocNone]
        internal virtual unsafe ICogEdgeBlobResult_Disp* EnsureCom()
        {
            // Checked before the null test, so a disposed wrapper throws rather than quietly
            // building a new native object.
            if (this.__disposed)
            {
                throw new ObjectDisposedException("CogEdgeBlobResult");
            }
            if (this.__com == null)
            {
                this.attachCom((ICogEdgeBlobResult_Disp*) __factory.CreateInstance());
            }
            return this.__com;
        }

        private unsafe CogEdgeBlobResult(SerializationInfo info, StreamingContext context)
        {
            // EnsureCom runs first so a fresh native object exists to receive the stored state,
            // and KeepAlive keeps this wrapper from being collected while its raw pointer is still
            // in use by the call.
            Module1.gi((IUnknown*) this.EnsureCom(), info, context);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Creates no native object here; the first EnsureCom call does.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogEdgeBlobResult()
        {
        }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogEdgeBlobResult(IntPtr impl)
        {
            // CreatorClass uses this constructor to wrap a pointer handed over by native code.
            this.SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Goes through EnsureCom, so asking for the pointer also creates the native object if
            // none exists yet.
            return new IntPtr((void*) this.EnsureCom());
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            this.mz();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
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
            return new CogEdgeBlobResult(this);
        }

        [CogDocNone]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // A_0 is true only when called from the public Dispose; both branches end in mz, the
            // true one through ReleaseResources.
            if (A_0)
            {
                this.ReleaseResources();
            }
            else
            {
                this.mz();
            }
        }

        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Stops the runtime from finalizing an object that was already cleaned up explicitly.
            GC.SuppressFinalize(this);
        }

        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The normal GCHandle keeps the new wrapper reachable until whoever receives the
                // IntPtr frees it with GCHandle.FromIntPtr(...).Free().
                return (IntPtr) GCHandle.Alloc(new CogEdgeBlobResult(impl));
            }
        }
    }
}
