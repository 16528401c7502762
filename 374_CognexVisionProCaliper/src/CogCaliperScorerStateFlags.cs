namespace Cognex.VisionPro.Caliper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Diagnostics.CodeAnalysis;

    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Exceptions.Internal;
    using System.Runtime.ExceptionServices;

    /// <summary>
    /// Class that defines the state flags for the ICogCaliperScorer interface.  Each
    /// static field in this class defines a single bit flag.  These flags may appear
    /// in the EventArgs of a Changed event fired by any class implementing ICogCaliperScorer.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogDocSummary("Class that defines the state flags for the ICogCaliperScorer interface.  Each static field in this class defines a single bit flag.  These flags may appear in the EventArgs of a Changed event fired by any class implementing ICogCaliperScorer.")]
    public class CogCaliperScorerStateFlags
    {
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time
        /// the value returned by Enabled may have changed.
        /// </summary>
        /// <remarks>
        /// </remarks>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
        public const long SfEnabled = (long)0x0001L;
        private const long Sf0 = 0x0002L;
    }

    /// <summary>
    /// A single located edge.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCaliper.merged.xml' path='//interface[@name=&quot;ICogCaliperEdge&quot;]/CONTENT' />
    /// <seealso cref='Cognex.VisionPro.Caliper.CogCaliper' />
    /// </remarks>
    [CogDocSummary("A single located edge."), CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogCaliperEdge\"]/CONTENT' />")]
    [Serializable]
    public partial class CogCaliperEdge : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
    {
        #region Construction and destruction
        /// <summary>
        /// One factory is shared by every instance and creates the native object on first use.
        /// </summary>
        [CogDocNone()]
        protected static ccComFactory __factory;

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <remarks>
        /// </remarks>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCaliperEdge() { }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCaliperEdge(IntPtr impl)
        {
            // Wraps an existing native object instead of creating one lazily.
            SetImpl(impl);
        }

        /// <summary>
        /// The raw native pointer cannot be serialized. State is saved through ComSerialization
        /// instead.
        /// </summary>
        [NonSerialized, CogDocNone()]
        protected unsafe ICogCaliperEdge_Disp* ComPointer;

        [CogDocNone()]
        protected bool __disposed /* = false */;
        [CogDocNone()]
        internal virtual unsafe ICogCaliperEdge_Disp* EnsureCom()
        {
            // After Dispose, any access to the native object throws rather than recreating it.
            if (this.__disposed) throw new ObjectDisposedException("CogCaliperEdge");
            // The native object is created lazily, so a default-constructed instance allocates
            // nothing until first use.
            if (this.ComPointer == null) attachCom((ICogCaliperEdge_Disp*)__factory.CreateInstance());
            return ComPointer;
        }

        [CogDocNone()]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Forces creation, so the caller always receives a live native pointer.
            return new IntPtr(EnsureCom());
        }
        [CogDocNone()]
        protected static ICogComanagedCreator Creator;

        [CogDocNone()]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The GCHandle keeps the new wrapper alive for the native side. Whoever receives
                // this IntPtr must free the handle, or the wrapper is never collected.
                return (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogCaliperEdge(impl));
            }
        }

        #region Dispose()

        // Use this C# code to invoke this method explicitly on a referenced instance of the class;
        // 
        // Example:  instance.Dispose();
        //
        // Remarks:
        // Releases all resources used by this instance of CogCaliperEdge.  
        // Do not attempt to access a instance of CogCaliperEdge after it has been disposed.

        /// <summary>
        /// Releases the resources used by this instance of <see cref="T:Cognex.VisionPro.Caliper.CogCaliperEdge" />.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Some objects hold scarce resources and large amounts of memory (for example, images). Call Dispose to release these resources when you are finished using them.
        /// </para>
        /// </remarks>
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void Destroy()
        {
            this.ReleaseNative();

        }

        #endregion

        private unsafe CogCaliperEdge(
            SerializationInfo info,
            StreamingContext context)
        {
            // EnsureCom creates a fresh native object first, and Load then fills it from the
            // serialized stream.
            ComSerialization.Load((IUnknown*)this.EnsureCom(), info, context);
            // Keeps this object alive until the native call using its pointer has returned.
            GC.KeepAlive(this);
        }

        void ISerializable.GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        protected unsafe virtual void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            ComSerialization.Save((IUnknown*)this.EnsureCom(), info, context);
            // Prevents the finalizer from releasing the native object while Save is still using
            // it.
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that
        /// implement Clone should override this method;
        /// other clients who wish to clone this instance should call ICloneable.Clone.
        /// See also CogSerializer.DeepCopyObject
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogCaliperEdge(this);
        }

        #region IDaltaVanInternal Members

        /// <summary>
        /// Native events are ignored by this type.
        /// </summary>
        [CogDocNone()]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}

        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                // On explicit Dispose, release goes through Destroy.
                this.Destroy();
            }
            else
            {
                try
                {
                    // On the finalizer path, base.Finalize must run even if the native release
                    // throws.
                    this.ReleaseNative();
                }
                finally
                {
                    base.Finalize();
                }
            }
        }

        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Native state was already released, so finalization is suppressed to prevent a second
            // release.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    /// <summary>
    /// Collection of located edges.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCaliper.merged.xml' path='//interface[@name=&quot;ICogCaliperEdges&quot;]/CONTENT' />
    /// <seealso cref='Cognex.VisionPro.Caliper.CogCaliper' />
    /// </remarks>
    [CogDocSummary("Collection of located edges."), CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogCaliperEdges\"]/CONTENT' />")]
    [Serializable]
    public partial class CogCaliperEdges : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, System.Collections.ICollection
    {
        #region Construction and destruction
        /// <summary>
        /// One factory is shared by all collections and creates each native object on first use.
        /// </summary>
        [CogDocNone()]
        protected static ccComFactory __factory;

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <remarks>
        /// </remarks>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCaliperEdges() { }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCaliperEdges(IntPtr impl)
        {
            SetImpl(impl);
        }

        [NonSerialized, CogDocNone()]
        protected unsafe ICogCaliperEdges_Disp* ComPointer;

        [CogDocNone()]
        protected bool __disposed /* = false */;
        [CogDocNone()]
        internal virtual unsafe ICogCaliperEdges_Disp* EnsureCom()
        {
            // After Dispose, any access to the native object throws rather than recreating it.
            if (this.__disposed) throw new ObjectDisposedException("CogCaliperEdges");
            // The native collection is created lazily, so an empty default-constructed instance
            // allocates nothing until first use.
            if (this.ComPointer == null) attachCom((ICogCaliperEdges_Disp*)__factory.CreateInstance());
            return ComPointer;
        }

        [CogDocNone()]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            return new IntPtr(EnsureCom());
        }
        [CogDocNone()]
        protected static ICogComanagedCreator Creator;

        [CogDocNone()]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The GCHandle keeps the wrapper alive for the native side. The receiver must free
                // it.
                return (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogCaliperEdges(impl));
            }
        }

        #region Dispose()

        // Use this C# code to invoke this method explicitly on a referenced instance of the class;
        // 
        // Example:  instance.Dispose();
        //
        // Remarks:
        // Releases all resources used by this instance of CogCaliperEdges.  
        // Do not attempt to access a instance of CogCaliperEdges after it has been disposed.

        /// <summary>
        /// Releases the resources used by this instance of <see cref="T:Cognex.VisionPro.Caliper.CogCaliperEdges" />.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Some objects hold scarce resources and large amounts of memory (for example, images). Call Dispose to release these resources when you are finished using them.
        /// </para>
        /// </remarks>
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void Destroy()
        {
            this.ReleaseNative();

        }

        #endregion

        private unsafe CogCaliperEdges(
            SerializationInfo info,
            StreamingContext context)
        {
            // A fresh native collection is created first, then filled from the stream.
            ComSerialization.Load((IUnknown*)this.EnsureCom(), info, context);
            // Keeps this object alive until the native call using its pointer has returned.
            GC.KeepAlive(this);
        }

        void ISerializable.GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        protected unsafe virtual void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            ComSerialization.Save((IUnknown*)this.EnsureCom(), info, context);
            // Keeps this object alive until the native call using its pointer has returned.
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that
        /// implement Clone should override this method;
        /// other clients who wish to clone this instance should call ICloneable.Clone.
        /// See also CogSerializer.DeepCopyObject
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogCaliperEdges(this);
        }

        #region IDaltaVanInternal Members

        [CogDocNone()]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}

        #endregion

        #region ICollection implementation and methods

        /// <summary>Gets a value indicating whether access to this collection is synchronized (thread-safe).</summary>
        [CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        public virtual bool IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // There is no internal locking. Callers sharing the collection across threads must
                // lock SyncRoot themselves.
                return false;
            }
        }

        /// <summary>Gets an object that can be used to synchronize access to this collection.</summary>
        [CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
        public virtual object SyncRoot
        {
            get
            {
                // The collection itself is the lock object.
                return this;
            }
        }

        /// <summary>
        /// Copies the contents of this collection to an array.
        /// </summary>
        /// <param name="array">The array into which to copy.</param>
        /// <param name="index">The index from which to start copying.</param>
        [CogDocSummary("Copies the contents of this collection to an array.")]
        [CogDocParam("array", "The array into which to copy.")]
        [CogDocParam("index", "The index from which to start copying.")]
        public virtual void CopyTo(Array array, int index)
        {
            if (array == null)
                throw new ArgumentNullException();
            if (index < 0)
                throw new ArgumentOutOfRangeException();

            // Count is read once, so the bounds check and the copy loop use the same length.
            int count = Count;
            // Only one-dimensional arrays are accepted. For example, 3 items at index 2 need a
            // length of at least 5. An empty collection passes whenever index is within the
            // length.
            if (array.Rank > 1 || count + index > array.GetLength(0))
                throw new ArgumentException();
            // Items are written in order, so item i lands at array position i plus index.
            for (int i = 0; i < count; i++)
                array.SetValue(this._getObjectItem(i), i + index);
        }

        private object _getObjectItem(
            int index)
        {
            return this[index];
        }

        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                this.Destroy();
            }
            else
            {
                try
                {
                    // On the finalizer path, base.Finalize must run even if the native release
                    // throws.
                    this.ReleaseNative();
                }
                finally
                {
                    base.Finalize();
                }
            }
        }

        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Native state was already released, so finalization is suppressed to prevent a second
            // release.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

}
