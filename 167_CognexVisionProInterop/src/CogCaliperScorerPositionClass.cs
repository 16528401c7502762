/*
 * Wraps a COM scoring object so managed code can call it like an ordinary class. Constructing it
 * makes the runtime create the COM object registered under the class GUID. Every member is extern,
 * so the runtime forwards each call to that one COM instance, which holds all state: the XY
 * parameters, Tag, the change flag and event suspension. No member sets PreserveSig, so a failure
 * HRESULT from the object reaches the caller as an exception, not as a return code. Load, save and
 * clone calls, and the event controls, all act on that same instance.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport plus Guid make `new` create the COM class with this CLSID. The short casts select
    /// TypeLibTypeFlags.FCanCreate and ClassInterfaceType.None, so the runtime builds no class
    /// interface and callers reach the object through the listed interfaces. ComSourceInterfaces
    /// names ICogChangeEvent as the outgoing interface the runtime uses to hook managed handlers to
    /// change events. SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk
    /// on runtimes that perform one.
    /// </summary>
    [
    System.Runtime.InteropServices.ComImport, 
    System.Runtime.InteropServices.Guid("DF164687-D877-4393-A102-A9306ED6B4A7"), 
    System.Runtime.InteropServices.TypeLibType(((short)(2))), 
    System.Runtime.InteropServices.ClassInterface(((short)(0))), 
    System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0" +
        ".0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), 
    SuppressUnmanagedCodeSecurity()
    ]
    public class CogCaliperScorerPositionClass : Cognex.VisionPro.Interop.ICogCaliperScorerOneSided, Cognex.VisionPro.Interop.CogCaliperScorerPosition, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogCaliperScorer, Cognex.VisionPro.Interop.ICogObject, Cognex.VisionPro.Interop.ICogPersistArchive, Cognex.VisionPro.Interop.IPersistStream, Cognex.VisionPro.Interop.IPersist, Cognex.VisionPro.Interop.ICogChangeEventConfiguration {
        
        /// <summary>
        /// NumEdges crosses as a plain int and the COM boolean result comes back as a bool. The
        /// DispId fixes the dispatch identifier that late-bound IDispatch callers use for this
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855066)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        /// <summary>
        /// All five doubles pass by value in one call and are stored in the COM object, not in this
        /// class. GetXYParameters reads them back from there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855190)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetXYParameters([System.Runtime.InteropServices.InAttribute()] double X0, [System.Runtime.InteropServices.InAttribute()] double X1, [System.Runtime.InteropServices.InAttribute()] double XC, [System.Runtime.InteropServices.InAttribute()] double Y0, [System.Runtime.InteropServices.InAttribute()] double Y1);
        
        /// <summary>
        /// Reads the five values back through out parameters. OptionalAttribute marks them optional
        /// for COM and late-bound callers, but C# callers must still supply every out argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855191)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetXYParameters([System.Runtime.InteropServices.OptionalAttribute()] out double X0, [System.Runtime.InteropServices.OptionalAttribute()] out double X1, [System.Runtime.InteropServices.OptionalAttribute()] out double XC, [System.Runtime.InteropServices.OptionalAttribute()] out double Y0, [System.Runtime.InteropServices.OptionalAttribute()] out double Y1);
        
        /// <summary>
        /// Explicit implementation that serves calls made through an ICogCaliperScorer reference.
        /// The public Scores above serves the other scorer interfaces. Both forward to the COM
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool Cognex.VisionPro.Interop.ICogCaliperScorer.Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        /// <summary>
        /// The marshaller turns the returned BSTR into a managed string and frees the native copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The returned COM interface pointer is wrapped as an ICogObject, giving the caller a
        /// separate wrapper for the copy made by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The ProgID or CLSID string goes across as a BSTR. The result comes back as a raw
        /// IUnknown typed object, so callers cast it to the interface they need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Struct marshalling carries the value as a VARIANT, so any value that converts to a
        /// VARIANT can be stored and read back.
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
        /// Takes the same VARIANT-marshalled value as the Tag setter but is exposed as a separate
        /// method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// When Options is omitted, the compiler supplies the default constant at the call site.
        /// The archive interface is passed in and used by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options=(Cognex.VisionPro.Interop.CogPersistOptionConstants)0xFFFFFF);
        
        /// <summary>
        /// Part of the load sequence on ICogPersistArchive, called before restoring from an
        /// archive. PostLoad below is the matching step after the restore.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// CreatedDuringLoad passes across as a bool, so the object can tell whether it was created
        /// by the load itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// Both accessors go straight to the COM object, so setting the value here changes what
        /// later reads and the persistence members see.
        /// </summary>
        public virtual extern bool HasChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }
        
        /// <summary>
        /// Writes the CLSID the object reports for stream persistence into the out Guid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// The void return means the caller gets no dirty or clean result here. Only a failure
        /// HRESULT becomes visible, as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Restores state from a COM IStream passed in as an interface pointer, replacing the
        /// values that the accessors above return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// fClearDirty follows the COM BOOL convention: a nonzero value asks the object to clear
        /// its dirty state after it writes the stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// Reports, as a 64-bit unsigned structure, the upper bound of bytes Save would write, so
        /// the caller can size a stream ahead of time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit form that answers calls made through an IPersist reference. The public
        /// GetClassID serves IPersistStream callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Holds back change-event delivery on the COM object. ResumeAndFireEvent is the call that
        /// ends the hold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Ends a suspension begun by SuspendEventDelivery and raises the change event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Read-only; the suspension state comes back as an int rather than a bool, so test it
        /// against zero.
        /// </summary>
        public virtual extern int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
    }
}
