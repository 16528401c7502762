/*
 * Wraps a COM scoring object, the negative-position variant, behind a managed class. `new` makes
 * the runtime create the COM object registered under this class's GUID. Each member is extern and
 * forwards to that one instance, which keeps the XY parameters, Tag, the change flag and the
 * event-suspension state. With PreserveSig nowhere set, failure HRESULTs surface as managed
 * exceptions. Persistence, cloning and event control all operate on that same COM instance.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport with this Guid binds `new` to the COM class of that CLSID. The short casts mean
    /// TypeLibTypeFlags.FCanCreate and ClassInterfaceType.None, so no class interface is built and
    /// callers use the listed interfaces. ComSourceInterfaces gives ICogChangeEvent as the event
    /// source that the runtime connects managed handlers to. SuppressUnmanagedCodeSecurity removes
    /// the unmanaged-code permission stack walk where the runtime would do one.
    /// </summary>
    [
    System.Runtime.InteropServices.ComImport, 
    System.Runtime.InteropServices.Guid("07380725-5474-4B5E-9BAA-12EAB82D6BA7"), 
    System.Runtime.InteropServices.TypeLibType(((short)(2))), 
    System.Runtime.InteropServices.ClassInterface(((short)(0))), 
    System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0" +
        ".0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), 
    SuppressUnmanagedCodeSecurity()
    ]
    public class CogCaliperScorerPositionNegClass : Cognex.VisionPro.Interop.ICogCaliperScorerOneSided, Cognex.VisionPro.Interop.CogCaliperScorerPositionNeg, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogCaliperScorer, Cognex.VisionPro.Interop.ICogObject, Cognex.VisionPro.Interop.ICogPersistArchive, Cognex.VisionPro.Interop.IPersistStream, Cognex.VisionPro.Interop.IPersist, Cognex.VisionPro.Interop.ICogChangeEventConfiguration 
    {
        /// <summary>
        /// The int edge count goes across by value and the COM boolean result is returned as a
        /// bool. The DispId is the identifier that late-bound IDispatch calls resolve to.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855066)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        /// <summary>
        /// The five doubles are passed by value in a single call and kept by the COM object.
        /// GetXYParameters returns them from there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855190)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetXYParameters([System.Runtime.InteropServices.InAttribute()] double X0, [System.Runtime.InteropServices.InAttribute()] double X1, [System.Runtime.InteropServices.InAttribute()] double XC, [System.Runtime.InteropServices.InAttribute()] double Y0, [System.Runtime.InteropServices.InAttribute()] double Y1);
        
        /// <summary>
        /// Returns the five stored values through out parameters. OptionalAttribute affects COM and
        /// late-bound callers, while C# still requires every out argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855191)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetXYParameters([System.Runtime.InteropServices.OptionalAttribute()] out double X0, [System.Runtime.InteropServices.OptionalAttribute()] out double X1, [System.Runtime.InteropServices.OptionalAttribute()] out double XC, [System.Runtime.InteropServices.OptionalAttribute()] out double Y0, [System.Runtime.InteropServices.OptionalAttribute()] out double Y1);
        
        /// <summary>
        /// Explicit implementation reached through an ICogCaliperScorer reference. The public
        /// Scores covers the remaining scorer interfaces, and both forward to the same COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool Cognex.VisionPro.Interop.ICogCaliperScorer.Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string and the native string is freed by the
        /// marshaller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Wraps the interface pointer of the copy created by the COM object as an ICogObject,
        /// giving it a new wrapper distinct from this one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The identifier string is passed as a BSTR. The new object is returned as an IUnknown
        /// typed object that callers cast to a concrete interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Marshalled as a VARIANT in both directions, so the stored value must be convertible to
        /// one.
        /// </summary>
        public virtual extern object Tag {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get ;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set ;
        }
        
        /// <summary>
        /// A separate method that takes the same VARIANT value as the Tag setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// If Options is left out, the compiler inserts the default constant at the call site. The
        /// archive interface pointer is handed to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options=(Cognex.VisionPro.Interop.CogPersistOptionConstants)0xFFFFFF);
        
        /// <summary>
        /// Load step on ICogPersistArchive that runs before an archive restore. PostLoad is the
        /// step that follows the restore.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// Tells the object, as a bool, whether it was created during the load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// Reads and writes pass directly to the COM object, so a value set here is what later
        /// reads and persistence members see.
        /// </summary>
        public virtual extern bool HasChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }
        
        /// <summary>
        /// Fills the out Guid with the CLSID the object reports for stream persistence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Returns nothing, so a clean or dirty answer is not available here. A failing HRESULT
        /// still arrives as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Reads state from the supplied COM IStream, overwriting the values the accessors expose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// A nonzero fClearDirty, as with a COM BOOL, asks the object to reset its dirty state once
        /// it has written the stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// Returns the maximum byte count Save may write, as a 64-bit unsigned structure, for
        /// sizing a stream first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Handles GetClassID calls made through an IPersist reference. The public GetClassID
        /// handles IPersistStream callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Pauses change-event delivery from the COM object until ResumeAndFireEvent is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Lifts the suspension set by SuspendEventDelivery and fires the change event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Getter only; the int value reports suspension state and is best tested against zero.
        /// </summary>
        public virtual extern int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
    }
}
