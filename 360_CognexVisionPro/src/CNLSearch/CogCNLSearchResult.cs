/*
 * Wraps one native search result in a managed class whose pointer is created on demand from the
 * static factory the first time _com() runs, so every member that touches the pointer goes through
 * that accessor and its disposed check. Binary serialization never writes the pointer field;
 * GetObjectData and the private deserialization constructor hand the native object and the
 * SerializationInfo to Module1 routines instead.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.InteropServices; 

namespace Cognex.VisionPro.CNLSearch 
{
    /// <summary>
    /// Class which holds a single CNLSearch result.  Each result corresponds
    /// to a found instance of the pattern.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("Class which holds a single CNLSearch result.  Each result corresponds to a found instance of the pattern.")]
    [CogDocRemarksAttribute("<include file='CognexCNLSearch.merged.xml' path='//interface[@name=\"ICogCNLSearchResult\"]/CONTENT' />")]
    public partial class CogCNLSearchResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable 
    {
        [CogDocNoneAttribute]
        unsafe IntPtr IDaltaVanInternal.GetImpl() { IntPtr p = new IntPtr((void*)_com()); return p; }
        [CogDocNoneAttribute]
        internal virtual unsafe ICogCNLSearchResult_Disp* _com() { if (__disposed) throw new ObjectDisposedException("CogCNLSearchResult"); if (__com == null) attachCom((ICogCNLSearchResult_Disp*)(IntPtr)__factory.CreateInstance()); return __com; }
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]

        public CogCNLSearchResult() { }
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]

        public CogCNLSearchResult(System.IntPtr impl) {
            SetImpl(impl);
        }
        /// <summary>
        /// Excluded from the serializer because a raw address has no meaning once deserialized; the
        /// native state travels through GetObjectData instead.
        /// </summary>
        [NonSerialized]
        [CogDocNoneAttribute]
        protected unsafe ICogCNLSearchResult_Disp* __com;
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
            ou();
        }
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            GetObjectData(info, context);
        }
        private unsafe CogCNLSearchResult(SerializationInfo info, StreamingContext context) {
            // On this path __com starts out null, so _com() creates a fresh native object before
            // Module1.id receives it with the stored data.
            Module1.id((IUnknown*)_com(), info, context);
            // Keeps the wrapper reachable until the native call returns, so it cannot be collected
            // while its raw pointer is in use.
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
            return new CogCNLSearchResult(this);
        }
        [CogDocNoneAttribute]
        void IDaltaVanInternal.OnEvent(IntPtr pviid,int  dispID,int  numArgs,IntPtr pvArgs) {
        }
        [CogDocNoneAttribute]
        protected class CreatorClass : ICogComanagedCreator
        {
            /// <summary>
            /// The returned GCHandle keeps the new wrapper alive until whoever receives the IntPtr
            /// frees the handle.
            /// </summary>
            public virtual IntPtr CreateInstance(IntPtr impl) { return (IntPtr)GCHandle.Alloc(new CogCNLSearchResult(impl)); }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // Both branches end in ou, the disposing path through Destroy and the finalizer path
            // directly.
            if (disposing) Destroy();
            else ou();
        }
        sealed public override void Dispose() {
            Dispose(true);
            // Stops a later finalizer pass from disposing again.
            GC.SuppressFinalize(this);
        }
    };
}
