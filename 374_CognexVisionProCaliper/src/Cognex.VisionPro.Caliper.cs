/*
 * Wraps native COM objects for circle-finder run parameters, a circle-finder tool and a find-line
 * result as managed classes that share one pattern. Each class holds a raw COM interface pointer
 * that GetComPointer creates lazily through the static factory on first use, and that it refuses
 * to hand out after disposal. Serialization, cloning, record creation and GetImpl all reach the
 * pointer through that getter, so it exists before any of them touch it. Serialization passes the
 * pointer, SerializationInfo and StreamingContext to Module1 helpers. CogFindCircle also keeps
 * Changed-event subscribers and a lazily built StateFlagsCollection that all its instances share.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Caliper
{
    #region CogFindCircle
    
    [Serializable()]
    [CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogFindCircle\"]/CONTENT' />")]
    [CogDocSummary("Class which contains the run parameters of a circle finder.")]
    public partial class CogFindCircle: CogObjectBase, IDaltaVanInternal , IDisposable , ISerializable , ICloneable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// Shared by every instance; GetComPointer asks it for a new native object whenever
        /// ComPointer is still null.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        
        /// <summary>
        /// Excluded from field-based serialization; native state travels instead through
        /// GetObjectData and the private serialization constructor.
        /// </summary>
        [NonSerialized, CogDocNone]
        protected unsafe ICogFindCircle_Disp * ComPointer;
        
        /// <summary>
        /// Once true, GetComPointer throws ObjectDisposedException rather than creating a fresh
        /// native object for a dead wrapper.
        /// </summary>
        [CogDocNone]
        protected bool __disposed;
        
        /// <exclude/>
        [CogDocNone]
        protected static ICogComanagedCreator Creator;

        /// <summary>
        /// Holds the combined delegate behind the Changed event; the synchronized add and remove
        /// accessors replace it with a new combined delegate each time.
        /// </summary>
        private CogChangedEventHandler eventMulticaster;
        
/// <summary>
/// Checks disposal before the null test, so a disposed instance throws instead of silently getting
/// a new native object from the factory.
/// </summary>
[CogDocNone]
        internal virtual unsafe ICogFindCircle_Disp * GetComPointer()
        {
            if (__disposed)
                throw new ObjectDisposedException("CogFindCircle");
            if (ComPointer == null)
                attachCom((ICogFindCircle_Disp *)__factory.CreateInstance());
            return ComPointer;
        }

        /// <summary>
        /// ComPointer is null here, so GetComPointer first creates a fresh native object, and only
        /// then does Module1.lc receive it with the serialized data. GC.KeepAlive keeps the wrapper
        /// reachable until that call on the raw pointer returns.
        /// </summary>
        private unsafe CogFindCircle(SerializationInfo info, StreamingContext context)
        {
            Module1.lc((IUnknown *)GetComPointer(), info, context);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Does no work; the native object is created on the first GetComPointer call.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogFindCircle()
        {
        }

        /// <summary>
        /// Uses the given native pointer through SetImpl instead of waiting for the factory to
        /// create one lazily.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogFindCircle(System.IntPtr impl)
        {
            SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Goes through GetComPointer, so a missing native object is created first and a
            // disposed instance throws.
            IntPtr ret_value__ = new IntPtr((void *)GetComPointer());
            return ret_value__;
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void _Dispose()
        {
            _DisposeProlog();
        }

        /// <summary>
        /// Forwards the explicit interface member to the virtual method so derived classes can
        /// extend serialization.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.lb((IUnknown *)GetComPointer(), info, context);
            
            // When the context carries the Persistence bit, the object is treated as saved and
            // HasChanged is cleared. The mask tests only that bit, so Persistence combined with
            // other states still matches, while a context without it leaves HasChanged untouched.
            if ((context.State & (StreamingContextStates.Persistence)) != 0)
            {
                ((ICogHasChanged)(this)).HasChanged = false;
            }

            // Keeps the wrapper alive until the native call using its raw pointer has finished.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Forwards to the virtual Clone so overrides in derived classes are honoured through
        /// ICloneable.
        /// </summary>
        object ICloneable.Clone() { return Clone(); }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new Cognex.VisionPro.Caliper.CogFindCircle(this);
        }
        
        /// <summary>
        /// Synchronized on the type, so concurrent first callers cannot build two collections.
        /// Every instance reuses the single cached one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        static private StateFlagsCollection _getStateFlags()
        {
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(Cognex.VisionPro.Caliper.CogFindCircle));
            }
            return _stateFlags;
        }
        
        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get { return _getStateFlags(); }
        }
        
        /// <summary>
        /// MethodImplOptions.Synchronized locks each accessor on the instance, so concurrent
        /// subscribe and unsubscribe calls cannot lose each other's delegate.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { eventMulticaster = (CogChangedEventHandler)(Delegate.Combine(eventMulticaster, value)); }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { eventMulticaster = (CogChangedEventHandler)(Delegate.Remove(eventMulticaster, value)); }
        }
        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_Changed(object sender, CogChangedEventArgs e)
        {
            // Copying the field into a local first means a concurrent remove between the null
            // check and the call cannot make the invocation hit null.
            CogChangedEventHandler multicaster = eventMulticaster;
            if (multicaster != null) multicaster(sender, e);
        }
        /// <summary>
        /// Both branches end in _DisposeProlog, since _Dispose only calls it; the flag only chooses
        /// the path taken.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
                _Dispose();
            else
            {
                _DisposeProlog();
            }
        }
        /// <summary>
        /// Suppresses finalization after the disposing path has run, so the object is not finalized
        /// a second time.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flags are distinct powers of two so one Changed event can report several at once;
        /// for example, 1 | 8 = 9 means NumCalipers and CaliperRunParams may both have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumCalipers may have changed.")]
        public const long SfNumCalipers = 1;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperSearchLength may have changed.")]
        public const long SfCaliperSearchLength = 2;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperProjectionLength may have changed.")]
        public const long SfCaliperProjectionLength = 4;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperRunParams may have changed.")]
        public const long SfCaliperRunParams = 8;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedCircularArc may have changed.")]
        public const long SfExpectedCircularArc = 16;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumToIgnore may have changed.")]
        public const long SfNumToIgnore = 32;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DecrementNumToIgnore may have changed.")]
        public const long SfDecrementNumToIgnore = 64;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperSearchDirection may have changed.")]
        public const long SfCaliperSearchDirection = 128;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusConstraint may have changed.")]
        public const long SfRadiusConstraint = 256;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusConstraintEnabled may have changed.")]
        public const long SfRadiusConstraintEnabled = 512;
        /// <summary>
        /// Lazily filled by _getStateFlags and shared by every CogFindCircle.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// Equals the lowest flag this class defines, SfNumCalipers.
        /// </summary>
        private const long Sf0 = 1;
        private static long forceInit;

        /// <summary>
        /// Wraps an existing native pointer in a new managed instance and returns a GCHandle to it
        /// as an IntPtr. The instance stays reachable until that handle is freed.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (IntPtr)GCHandle.Alloc(new CogFindCircle(impl));
            }
        }
    }
    #endregion

    #region CogFindCircleTool
    
    [Serializable()]
    [CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogFindCircleTool\"]/CONTENT' />")]
    [CogDocSummary("Tool which finds a circle in a provided image by fitting the highest scoring edge points found by a suite of calipers.  This tool encompasses all of the interfaces required to run a circle finder inspection.")]
    [CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
    [CogDefaultToolOutputTerminalAttribute(0, "Results.GetCircle()", "Results.GetCircle()")]
    [CogDefaultToolOutputTerminalAttribute(1, "Results.GetCircularArc()", "Results.GetCircularArc()")]
    [CogDefaultToolOutputTerminalAttribute(2, "Results.GetCircle().CenterX", "Results.GetCircle().CenterX")]
    [CogDefaultToolOutputTerminalAttribute(3, "Results.GetCircle().CenterY", "Results.GetCircle().CenterY")]
    [CogDefaultToolOutputTerminalAttribute(4, "Results.GetCircle().Radius", "Results.GetCircle().Radius")]
    [Editor("Cognex.VisionPro.Caliper.CogFindCircleEditV2, Cognex.VisionPro.Caliper.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public partial class CogFindCircleTool: CogToolBase, IDaltaVanInternal , IDisposable
    {
        /// <summary>
        /// Shared by all tool instances and used by GetComPointer to create the native tool on
        /// demand.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        
        /// <summary>
        /// Excluded from field serialization; the tool's native state is written by GetObjectData
        /// instead.
        /// </summary>
        [NonSerialized, CogDocNone]
        protected unsafe ICogFindCircleTool_Disp * ComPointer;
        
        /// <summary>
        /// Once set, GetComPointer throws instead of recreating the native tool.
        /// </summary>
        [CogDocNone]
        protected bool __disposed;
        
        /// <exclude/>
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        
/// <summary>
/// Same lazy-create pattern as the other wrappers: disposal check first, then factory creation if
/// the pointer is still null.
/// </summary>
[CogDocNone]
        internal virtual unsafe ICogFindCircleTool_Disp * GetComPointer()
        {
            if (__disposed)
                throw new ObjectDisposedException("CogFindCircleTool");
            if (ComPointer == null)
                attachCom((ICogFindCircleTool_Disp *)__factory.CreateInstance());
            return ComPointer;
        }

        /// <summary>
        /// Restores base tool state through base(info, context) before creating the native object.
        /// If GetComPointer or Module1.lc throws, succeeded stays false and the finally block
        /// disposes the base. Using a flag rather than a catch lets the original exception
        /// propagate unchanged.
        /// </summary>
        private unsafe CogFindCircleTool(SerializationInfo info, StreamingContext context):base(info, context)
        {
            bool succeeded = false;
            try {
                Module1.lc((IUnknown *)GetComPointer(), info, context);
                GC.KeepAlive(this);
                succeeded = true;
            }
            finally {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogFindCircleTool()
        {
        }

        /// <summary>
        /// If SetImpl throws, the finally block releases base resources so a half-built tool does
        /// not keep them.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogFindCircleTool(System.IntPtr impl)
        {
            bool succeeded = false;
            try {
                SetImpl(impl);
                succeeded = true;
            }
            finally {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Calls GetComPointer, so a missing native tool is created first and a disposed tool
            // throws.
            IntPtr ret_value__ = new IntPtr((void *)GetComPointer());
            return ret_value__;
        }

        /// <summary>
        /// Writes base state first and native state second, the same order in which the
        /// serialization constructor restores them.
        /// </summary>
        protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            Module1.lb((IUnknown *)GetComPointer(), info, context);
            GC.KeepAlive(this);
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            return new Cognex.VisionPro.Caliper.CogFindCircleTool(this);
        }
        
        /// <summary>
        /// The tool's own native pointer, not the record, is wrapped as the IntPtr and handed with
        /// newRecord to CogComanagedToolUtility. KeepAlive holds the tool until that call returns.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            IntPtr localnewRecord = new IntPtr((void *)GetComPointer());
            CogComanagedToolUtility.CreateCurrentRecord(localnewRecord,(newRecord));
            GC.KeepAlive(this);
            
        }
        
        /// <summary>
        /// Same pattern as the current record: the tool's native pointer and the new record go to
        /// CogComanagedToolUtility.CreateLastRunRecord.
        /// </summary>
        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            IntPtr localnewRecord = new IntPtr((void *)GetComPointer());
            CogComanagedToolUtility.CreateLastRunRecord(localnewRecord,(newRecord));
            GC.KeepAlive(this);
            
        }
        
[CogDocNone]
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            return (CogToolResultConstants) (-1);
        }
        
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void _Dispose()
        {
            _DisposeProlog();
        }

        /// <summary>
        /// Each branch runs its own cleanup and then calls the base Dispose in a finally block.
        /// Base resources are therefore released even if the native cleanup throws, and the
        /// disposing flag passes through unchanged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    _Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    _DisposeProlog();
                }
                finally // This dispose chains upwards, so we need to make sure that the base class resources are freed.
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// This tool's flags start at 32, the value of Sf0; for example, an event carrying 256 |
        /// 1024 = 1280 reports that InputImage and Results may both have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = 32;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = 64;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = 128;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const long SfInputImage = 256;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
        public const long SfRunParams = 512;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Results may have changed.")]
        public const long SfResults = 1024;private const long Sf0 = 32;
        private static long forceInit;

        /// <summary>
        /// Returns a GCHandle to a new tool wrapping the given native pointer. The tool stays alive
        /// until the receiver frees the handle.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (IntPtr)GCHandle.Alloc(new CogFindCircleTool(impl));
            }
        }
    }
    #endregion

    #region CogFindLineResult
    
    [Serializable()]
    [CogDocSummary("Class that contains result information specific to each data point found by the calipers.")]
    [CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogFindLineResult\"]/CONTENT' />")]
    public partial class CogFindLineResult: CogObjectBase, IDaltaVanInternal , IDisposable , ISerializable , ICloneable
    {
        /// <summary>
        /// Shared factory that GetComPointer uses to create the native result object on first
        /// access.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        
        /// <summary>
        /// Excluded from field serialization; native state goes through GetObjectData and the
        /// serialization constructor.
        /// </summary>
        [NonSerialized, CogDocNone]
        protected unsafe ICogFindLineResult_Disp * ComPointer;
        
        [CogDocNone]
        protected bool __disposed;
        
        /// <exclude/>
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        
/// <summary>
/// Disposal is checked before creation, so a disposed result throws instead of getting a fresh
/// native object.
/// </summary>
[CogDocNone]
        internal virtual unsafe ICogFindLineResult_Disp * GetComPointer()
        {
            if (__disposed)
                throw new ObjectDisposedException("CogFindLineResult");
            if (ComPointer == null)
                attachCom((ICogFindLineResult_Disp *)__factory.CreateInstance());
            return ComPointer;
        }

        /// <summary>
        /// There is no base serialization constructor to chain to and no try/finally cleanup. A
        /// fresh native object is created and then passed to Module1.lc with the data.
        /// </summary>
        private unsafe CogFindLineResult(SerializationInfo info, StreamingContext context)
        {
            Module1.lc((IUnknown *)GetComPointer(), info, context);
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogFindLineResult()
        {
        }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogFindLineResult(System.IntPtr impl)
        {
            // Adopts the given native pointer through SetImpl instead of relying on lazy factory
            // creation.
            SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ret_value__ = new IntPtr((void *)GetComPointer());
            return ret_value__;
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void _Dispose()
        {
            _DisposeProlog();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        /// <summary>
        /// Unlike CogFindCircle, this class does not implement ICogHasChanged, so there is no
        /// change flag to reset after persisting.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.lb((IUnknown *)GetComPointer(), info, context);
            GC.KeepAlive(this);
        }

        object ICloneable.Clone() { return Clone(); }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new Cognex.VisionPro.Caliper.CogFindLineResult(this);
        }
        /// <summary>
        /// Native event notifications are accepted and dropped, because this class exposes no
        /// Changed event to forward them to.
        /// </summary>
        [CogDocNone]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, System.IntPtr pvArgs)
        {
        }
        
        /// <summary>
        /// Both branches reach _DisposeProlog, directly or through _Dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
                _Dispose();
            else
            {
                _DisposeProlog();
            }
        }
        /// <summary>
        /// Runs the disposing path, then suppresses finalization so cleanup is not repeated.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Wraps an existing native result pointer in a new managed CogFindLineResult and returns a
        /// GCHandle to it as an IntPtr. The instance stays reachable until the handle is freed.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (IntPtr)GCHandle.Alloc(new CogFindLineResult(impl));
            }
        }
    }
    #endregion
}
#pragma warning restore
