/*
 * Wraps a native IAQG dot verification result object. Every native access passes through _com,
 * which rejects disposed wrappers and creates the native object on first use. Serialization and
 * cloning follow the same pattern as the AIM result wrapper. Native events arriving through
 * OnEvent are ignored, because the class keeps no changed state and exposes no Changed event.
 * CreatorClass and the IntPtr constructor let native code hand an existing result object to
 * managed code.
 */
namespace Cognex.VisionPro.TwoDSymbol
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [CogDocSummary("Class containing a 2D Symbol Verify IAQGDot result."), CogDocRemarks("this class is deprecated."), Obsolete]
    [Serializable]
    public partial class Cog2DSymbolVerifyIAQGDotResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
    {
        /// <summary>
        /// Raw native pointer, left out of serialization; the native state is written through
        /// GetObjectData instead.
        /// </summary>
        [NonSerialized, CogDocNone]
        private unsafe global::ICog2DSymbolVerifyIAQGDotResult_Disp* __com;
        /// <summary>
        /// Makes _com throw once the wrapper has been disposed.
        /// </summary>
        [CogDocNone]
        private bool __disposed;
        /// <summary>
        /// Common to all instances; used by _com only when no native object is attached.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        [CogDocNone]
        private static ICogComanagedCreator Creator;

        /// <summary>
        /// After the disposal check, a missing native object is created through the factory and
        /// attached before __com is returned.
        /// </summary>
        [CogDocNone]
        internal unsafe global::ICog2DSymbolVerifyIAQGDotResult_Disp* _com()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException("Cog2DSymbolVerifyIAQGDotResult");
            }
            
            if (__com == null)
            {
                attachCom ( (global::ICog2DSymbolVerifyIAQGDotResult_Disp*)__factory.CreateInstance() );
            }
            return __com;
        }
        
        /// <summary>
        /// Deserialization creates a native object via _com and passes it, with info and context,
        /// to Module1.qc.
        /// </summary>
        unsafe private Cog2DSymbolVerifyIAQGDotResult(SerializationInfo info, StreamingContext context)
        {
            Module1.qc((global::IUnknown*)this._com(), info, context);
            // Prevents collection of this wrapper until the native call finishes with the pointer
            // taken from it.
            GC.KeepAlive(this);
        }
        
        [CogDocSummary("Constructs a new instance of this class.")]
        public Cog2DSymbolVerifyIAQGDotResult()
        {
        }

        /// <summary>
        /// Takes over an existing native object via SetImpl rather than creating one lazily.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public Cog2DSymbolVerifyIAQGDotResult(IntPtr impl)
        {
            ((IDaltaVanInternal)this).SetImpl(impl);
        }

        /// <summary>
        /// Throws if disposed; otherwise returns the native pointer, creating the object first when
        /// needed.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ip = new IntPtr((void*) this._com());
            return ip;
        }

        /// <summary>
        /// Finalization is suppressed before the disposing overload runs.
        /// </summary>
        void IDisposable.Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }
        
        /// <summary>
        /// Explicit entry point that defers to the overridable overload.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        
        /// <summary>
        /// Writes the native state through Module1.qb; there is no changed flag here to clear.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.qb((global::IUnknown*)this._com(), info, context);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends ICloneable callers to the overridable Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Produces a Cog2DSymbolVerifyIAQGDotResult from this instance; derived types override it
        /// to copy as themselves.
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new Cog2DSymbolVerifyIAQGDotResult(this);
        }
        
        /// <summary>
        /// Incoming native events are received and dropped.
        /// </summary>
        [CogDocNone]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
        {
        }

        /// <summary>
        /// Returns a GCHandle to a fresh wrapper around impl; the wrapper stays rooted until the
        /// handle is freed.
        /// </summary>
        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                GCHandle handle = GCHandle.Alloc(new Cog2DSymbolVerifyIAQGDotResult(impl));
                return (IntPtr) handle;
            }
        }
    }
}
