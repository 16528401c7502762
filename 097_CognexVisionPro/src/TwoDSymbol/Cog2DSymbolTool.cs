/*
 * Wraps a native 2D symbol tool object in the managed tool base, so the tool can be created,
 * serialized, cloned, recorded and handed to native code as a raw pointer. Every member that needs
 * the native object goes through _com. _com refuses to work after disposal and builds the native
 * object on first use unless one is already attached. Serialization writes the base state first
 * and the native state second, and the deserializing constructor reads them back in that same
 * order. Each Sf field is a bit that marks, in Changed event arguments, which property may have
 * changed.
 */
namespace Cognex.VisionPro.TwoDSymbol
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage"), CogDefaultToolOutputTerminal(0, "Result.Decoded", "Result.Decoded"), CogDefaultToolOutputTerminal(1, "Result.Found", "Result.Found"), CogDefaultToolOutputTerminal(2, "Result.Score", "Result.Score"), Editor("Cognex.VisionPro.TwoDSymbol.Cog2DSymbolEditV2, Cognex.VisionPro.TwoDSymbol.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"), CogDocRemarks("this class is deprecated. Please use CogIDTool instead"), CogDocSummary("The 2D symbol tool that decodes either Data Matrix or QR Code symbols. The tool is initially untrained and must be trained before symbols can be decoded."), Obsolete("Please use CogIDTool instead.")]
    [Serializable]
    public partial class Cog2DSymbolTool : CogToolBase, IDaltaVanInternal, IDisposable
    {
        /// <summary>
        /// Raw pointer to the native object. It stays null until the factory creates it or SetImpl
        /// attaches one. It is NonSerialized because a process-local pointer cannot be stored; the
        /// native state travels through GetObjectData and the deserializing constructor instead.
        /// </summary>
        [NonSerialized, CogDocNone]
        private unsafe global::ICog2DSymbolTool_Disp* __com;
        /// <summary>
        /// Once this is true, _com throws, so every member that reaches the native object fails
        /// with ObjectDisposedException.
        /// </summary>
        [CogDocNone]
        private bool __disposed;
        /// <summary>
        /// Shared by all instances; _com calls it to produce a fresh native object when none is
        /// attached.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        [CogDocNone]
        private static ICogComanagedCreator Creator;
        private static long Sf0;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public static long SfLastRunRecordEnable;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public static long SfLastRunRecordDiagEnable;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public static long SfCurrentRecordEnable;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public static long SfInputImage;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchRegion may have changed.")]
        public static long SfSearchRegion;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Pattern may have changed.")]
        public static long SfPattern;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
        public static long SfRunParams;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Result may have changed.")]
        public static long SfResult;
        private static long forceInit;

        /// <summary>
        /// The disposal check comes before lazy creation, so a disposed wrapper never builds a new
        /// native object. On first use of a default-constructed instance, the factory result is
        /// passed to attachCom, and the method then returns whatever __com holds.
        /// </summary>
        [CogDocNone]
        internal unsafe global::ICog2DSymbolTool_Disp* _com()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException("Cog2DSymbolTool");
            }
            
            if (__com == null)
            {
                attachCom ( (global::ICog2DSymbolTool_Disp*)__factory.CreateInstance() );
            }
            return __com;
        }
        
        /// <summary>
        /// Deserialization path. The base constructor restores the tool base state first. Then _com
        /// creates a native object, which is passed to Module1.qc along with the same info and
        /// context, matching the order GetObjectData writes them.
        /// </summary>
        unsafe private Cog2DSymbolTool(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Module1.qc((global::IUnknown*)this._com(), info, context);
            // Keeps this wrapper reachable until the native call returns, so the collector cannot
            // reclaim it while the raw pointer taken from it is still in use.
            GC.KeepAlive(this);
        }
        
        [CogDocSummary("Constructs a new instance of this class.")]
        public Cog2DSymbolTool()
        {
        }

        /// <summary>
        /// Attaches an existing native object through SetImpl instead of creating one lazily;
        /// CreatorClass uses this path when native code asks for a managed wrapper.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public Cog2DSymbolTool(IntPtr impl)
        {
            ((IDaltaVanInternal)this).SetImpl(impl);
        }

        /// <summary>
        /// Because this goes through _com, asking a fresh wrapper for its pointer creates the
        /// native object, and asking a disposed one throws.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ip = new IntPtr((void*) this._com());
            return ip;
        }

        /// <summary>
        /// Writes the base state, then passes the native object with info and context to
        /// Module1.qb. This is the mirror of the deserializing constructor, so changing one order
        /// means changing the other.
        /// </summary>
        protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            Module1.qb((global::IUnknown*)this._com(), info, context);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Always constructs exactly a Cog2DSymbolTool from this instance, so a derived class that
        /// does not override Clone gets a copy of the base type.
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            return new Cog2DSymbolTool(this);
        }
        
        /// <summary>
        /// Passes the native pointer to CogComanagedToolUtility, which fills newRecord. KeepAlive
        /// covers the span in which only ip still refers to the native object.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            IntPtr ip = new IntPtr((void*) this._com());
            CogComanagedToolUtility.CreateCurrentRecord(ip, newRecord);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Same pattern as InternalCreateCurrentRecord, but it fills newRecord with the last-run
        /// record through the native pointer.
        /// </summary>
        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            IntPtr ip = new IntPtr((void*) this._com());
            CogComanagedToolUtility.CreateLastRunRecord(ip, newRecord);
            GC.KeepAlive(this);
        }
        
        [CogDocNone]
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            return (CogToolResultConstants)(-1);
        }

        /// <summary>
        /// Lets native code obtain a managed wrapper around an existing native tool object.
        /// </summary>
        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            /// <summary>
            /// Builds a wrapper around impl and returns a normal GCHandle to it. The handle roots
            /// the wrapper until whoever receives it frees the handle, so each call must be matched
            /// by a Free.
            /// </summary>
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                GCHandle handle = GCHandle.Alloc(new Cog2DSymbolTool(impl));
                return (IntPtr) handle;
            }
        }
    }
}
