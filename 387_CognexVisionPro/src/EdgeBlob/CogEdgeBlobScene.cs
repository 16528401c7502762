/*
 * Wraps a native edge blob scene object behind a managed class that supports cloning,
 * serialization and disposal. Unlike the result wrappers, it holds the native object only as a
 * plain ICogObject pointer. EnsureCom is the single way in: it throws after disposal and otherwise
 * creates the native object from the shared static factory when none exists yet.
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

    [Serializable]
    public partial class CogEdgeBlobScene : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
    {
        /// <summary>
        /// Static, so all scene wrappers create their native objects from one factory.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// Excluded from serialization because a pointer cannot move between processes.
        /// </summary>
        [CogDocNone, NonSerialized]
        protected unsafe ICogObject* __com;
        [CogDocNone]
        protected bool __disposed;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;

        [CogDocNone]
        internal virtual unsafe ICogObject* EnsureCom()
        {
            if (this.__disposed)
            {
                throw new ObjectDisposedException("CogEdgeBlobScene");
            }
            if (this.__com == null)
            {
                this.attachCom((ICogObject*) __factory.CreateInstance());
            }
            return this.__com;
        }

        private unsafe CogEdgeBlobScene(SerializationInfo info, StreamingContext context)
        {
            // Creates a native object through EnsureCom before the stored state is passed in;
            // KeepAlive prevents collection of this wrapper during the native call.
            Module1.gi((IUnknown*) this.EnsureCom(), info, context);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// No native object is made until something calls EnsureCom.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogEdgeBlobScene()
        {
        }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogEdgeBlobScene(IntPtr impl)
        {
            this.SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Exposes the raw pointer, creating the native object on demand.
            return new IntPtr((void*) this.EnsureCom());
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            this.mx();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Same route as deserialization in reverse: ensure the native object, then hand it
            // over with the SerializationInfo.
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
            return new CogEdgeBlobScene(this);
        }

        [CogDocNone]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both paths reach mx, directly or via ReleaseResources, so cleanup is the same
            // whether or not disposal was explicit.
            if (A_0)
            {
                this.ReleaseResources();
            }
            else
            {
                this.mx();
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
                // The returned handle keeps the wrapper alive until it is freed with
                // GCHandle.FromIntPtr(...).Free().
                return (IntPtr) GCHandle.Alloc(new CogEdgeBlobScene(impl));
            }
        }
    }
}
