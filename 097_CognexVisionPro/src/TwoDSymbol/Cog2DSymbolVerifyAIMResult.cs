/*
 * Wraps a native AIM verification result object, with the same lazy creation, disposal check,
 * serialization and cloning as the other wrappers in this namespace. Unlike Cog2DSymbolVerify it
 * has no changed flag or Changed event, and native events delivered through OnEvent are discarded.
 * Native code obtains managed wrappers for existing result objects through CreatorClass and the
 * IntPtr constructor.
 */
namespace Cognex.VisionPro.TwoDSymbol
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [CogDocRemarks("this class is deprecated."), Obsolete, CogDocSummary("Class containing a 2D Symbol Verify AIM result.")]
    [Serializable]
    public partial class Cog2DSymbolVerifyAIMResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
    {
        /// <summary>
        /// Null until the native object is created or attached; NonSerialized because the pointer
        /// is meaningful only in this process.
        /// </summary>
        [NonSerialized, CogDocNone]
        private unsafe global::ICog2DSymbolVerifyAIMResult_Disp* __com;
        /// <summary>
        /// Once this is set, _com throws ObjectDisposedException.
        /// </summary>
        [CogDocNone]
        private bool __disposed;
        /// <summary>
        /// Shared factory that _com falls back on when no native object is attached.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        [CogDocNone]
        private static ICogComanagedCreator Creator;

        /// <summary>
        /// Checks disposal first, then creates the native object on first use and returns __com.
        /// </summary>
        [CogDocNone]
        internal unsafe global::ICog2DSymbolVerifyAIMResult_Disp* _com()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException("Cog2DSymbolVerifyAIMResult");
            }
            
            if (__com == null)
            {
                attachCom ( (global::ICog2DSymbolVerifyAIMResult_Disp*)__factory.CreateInstance() );
            }
            return __com;
        }
        
        /// <summary>
        /// Lets _com create a native object, then passes it with info and context to Module1.qc;
        /// KeepAlive holds the wrapper until that call ends.
        /// </summary>
        unsafe private Cog2DSymbolVerifyAIMResult(SerializationInfo info, StreamingContext context)
        {
            Module1.qc((global::IUnknown*)this._com(), info, context);
            GC.KeepAlive(this);
        }
        
        [CogDocSummary("Constructs a new instance of this class.")]
        public Cog2DSymbolVerifyAIMResult()
        {
        }

        /// <summary>
        /// Wraps an existing native result through SetImpl instead of creating a new one.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public Cog2DSymbolVerifyAIMResult(IntPtr impl)
        {
            ((IDaltaVanInternal)this).SetImpl(impl);
        }

        /// <summary>
        /// Going through _com means this throws after disposal and creates the native object if
        /// none exists.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ip = new IntPtr((void*) this._com());
            return ip;
        }

        /// <summary>
        /// Suppresses finalization, then runs the disposing overload.
        /// </summary>
        void IDisposable.Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }
        
        /// <summary>
        /// Forwards to the protected virtual overload so subclasses can extend it.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        
        /// <summary>
        /// Only the native state is written, through Module1.qb; unlike Cog2DSymbolVerify, there is
        /// no changed flag to reset.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.qb((global::IUnknown*)this._com(), info, context);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Dispatches to the protected virtual Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Builds exactly this type from the current instance; subclasses override it to keep their
        /// own type.
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new Cog2DSymbolVerifyAIMResult(this);
        }
        
        /// <summary>
        /// Accepts native event notifications and drops them, since this wrapper raises no events
        /// of its own.
        /// </summary>
        [CogDocNone]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
        {
        }

        /// <summary>
        /// Each call wraps impl in a new managed object and returns a normal GCHandle that roots it
        /// until freed.
        /// </summary>
        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                GCHandle handle = GCHandle.Alloc(new Cog2DSymbolVerifyAIMResult(impl));
                return (IntPtr) handle;
            }
        }
    }
}
