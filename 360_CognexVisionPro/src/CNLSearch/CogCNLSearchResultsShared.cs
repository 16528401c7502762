/*
 * Provides a managed wrapper for a native object typed only as ICogObject, with no collection or
 * result members of its own here. The pointer is made on first use by _com() from the static
 * factory, every pointer access passes the disposed check there, and serialization hands the
 * native object to Module1 routines instead of writing the pointer field.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.InteropServices; 

namespace Cognex.VisionPro.CNLSearch 
{
    [Serializable]
    public partial class CogCNLSearchResultsShared : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable 
    {
        [CogDocNoneAttribute]
        unsafe IntPtr IDaltaVanInternal.GetImpl() { IntPtr p = new IntPtr((void*)_com()); return p; }
        [CogDocNoneAttribute]
        internal virtual unsafe ICogObject* _com() { if (__disposed) throw new ObjectDisposedException("CogCNLSearchResultsShared"); if (__com == null) attachCom((ICogObject*)(IntPtr)__factory.CreateInstance()); return __com; }
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]

        public CogCNLSearchResultsShared() { }
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]

        public CogCNLSearchResultsShared(System.IntPtr impl) {
            // SetImpl receives the given pointer; no factory call happens on this path.
            SetImpl(impl);
        }
        [NonSerialized]
        [CogDocNoneAttribute]
        protected unsafe ICogObject* __com;
        [CogDocNoneAttribute]
        protected bool __disposed;
        [CogDocNoneAttribute]
        protected static ICogComanagedCreator Creator;
        [CogDocNoneAttribute]
        protected static ccComFactory __factory;
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void Destroy() {
            oy();
        }
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            GetObjectData(info, context);
        }
        private unsafe CogCNLSearchResultsShared(SerializationInfo info, StreamingContext context) {
            // Because __com is null on a freshly deserialized instance, _com() creates a native
            // object first, and Module1.id then receives it along with info and context.
            Module1.id((IUnknown*)_com(), info, context);
            // Keeps this wrapper alive until the native call above is done with its pointer.
            GC.KeepAlive(this);
        }
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
            Module1.ic((IUnknown*)_com(), info, context);
            GC.KeepAlive(this);
        }
        object ICloneable.Clone() {
            return Clone();
        }
        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override
        /// this method; other clients who wish to clone this instance should call ICloneable.Clone.
        /// See also CogSerializer.DeepCopyObject
        /// </summary>

        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {
            // Passes this instance to a constructor of the same class to build the copy.
            return new CogCNLSearchResultsShared(this);
        }
        [CogDocNoneAttribute]
        void IDaltaVanInternal.OnEvent(IntPtr pviid,int  dispID,int  numArgs,IntPtr pvArgs) {
        }
        [CogDocNoneAttribute]
        protected class CreatorClass : ICogComanagedCreator
        {
            /// <summary>
            /// Hands back a GCHandle as IntPtr; the new wrapper stays alive until that handle is
            /// freed.
            /// </summary>
            public virtual IntPtr CreateInstance(IntPtr impl) { return (IntPtr)GCHandle.Alloc(new CogCNLSearchResultsShared(impl)); }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // Either way oy runs, directly or by way of Destroy.
            if (disposing) Destroy();
            else oy();
        }
        sealed public override void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    };
}
