/*
 * Exposes a COM scoring object, the normalized-position variant, through a managed class. Creating
 * an instance makes the runtime create the COM object registered under the class GUID. Every
 * member is extern, so calls land on that single COM instance, which stores the XY parameters,
 * Tag, the change flag and the event-suspension state. No member uses PreserveSig, so failure
 * HRESULTs become managed exceptions. Stream and archive persistence, cloning and change-event
 * control all work against that same instance.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport and Guid tie `new` to the COM class with this CLSID. The short casts stand for
    /// TypeLibTypeFlags.FCanCreate and ClassInterfaceType.None, so callers go through the listed
    /// interfaces rather than a generated class interface. ComSourceInterfaces names
    /// ICogChangeEvent, the outgoing interface through which the runtime delivers change events to
    /// managed handlers. SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack
    /// walk where the runtime performs one.
    /// </summary>
    [
    System.Runtime.InteropServices.ComImport, 
    System.Runtime.InteropServices.Guid("2D6E1E98-6286-4924-A4C6-E9686A8EFB02"), 
    System.Runtime.InteropServices.TypeLibType(((short)(2))), 
    System.Runtime.InteropServices.ClassInterface(((short)(0))), 
    System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0" +
        ".0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), 
    SuppressUnmanagedCodeSecurity()
    ]
    public class CogCaliperScorerPositionNormClass : Cognex.VisionPro.Interop.ICogCaliperScorerOneSided, Cognex.VisionPro.Interop.CogCaliperScorerPositionNorm, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogCaliperScorer, Cognex.VisionPro.Interop.ICogObject, Cognex.VisionPro.Interop.ICogPersistArchive, Cognex.VisionPro.Interop.IPersistStream, Cognex.VisionPro.Interop.IPersist, Cognex.VisionPro.Interop.ICogChangeEventConfiguration {
        
        /// <summary>
        /// Passes the edge count as an int and returns the COM boolean as a bool. The DispId is
        /// what late-bound IDispatch callers resolve this member to.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855066)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        /// <summary>
        /// Sends all five doubles by value in one call. The COM object stores them, and
        /// GetXYParameters reads them back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855190)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetXYParameters([System.Runtime.InteropServices.InAttribute()] double X0, [System.Runtime.InteropServices.InAttribute()] double X1, [System.Runtime.InteropServices.InAttribute()] double XC, [System.Runtime.InteropServices.InAttribute()] double Y0, [System.Runtime.InteropServices.InAttribute()] double Y1);
        
        /// <summary>
        /// The five values come back through out parameters. OptionalAttribute is honoured by COM
        /// and late-bound callers, but C# callers must pass every out argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855191)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetXYParameters([System.Runtime.InteropServices.OptionalAttribute()] out double X0, [System.Runtime.InteropServices.OptionalAttribute()] out double X1, [System.Runtime.InteropServices.OptionalAttribute()] out double XC, [System.Runtime.InteropServices.OptionalAttribute()] out double Y0, [System.Runtime.InteropServices.OptionalAttribute()] out double Y1);
        
        /// <summary>
        /// Explicit implementation for callers holding an ICogCaliperScorer reference. The public
        /// Scores handles the other scorer interfaces, and both reach the same COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool Cognex.VisionPro.Interop.ICogCaliperScorer.Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        /// <summary>
        /// The BSTR result becomes a managed string and its native memory is released by the
        /// marshaller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The copy made by the COM object is returned as an interface pointer and wrapped as an
        /// ICogObject with its own wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// Sends the ProgID or CLSID text as a BSTR and returns the created object as IUnknown, so
        /// the caller casts it before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Both accessors marshal the value as a VARIANT, so only VARIANT-convertible values
        /// round-trip.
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
        /// Accepts the same VARIANT-marshalled value as the Tag setter through a distinct method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Omitting Options makes the compiler place the default constant at the call site. The
        /// archive interface pointer is passed to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options=(Cognex.VisionPro.Interop.CogPersistOptionConstants)0xFFFFFF);
        
        /// <summary>
        /// ICogPersistArchive load step invoked before an archive restore. PostLoad is its
        /// counterpart after the restore.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// Passes a bool saying whether the object itself was created by the load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// Both directions go straight to the COM object, so setting the value here affects what
        /// later reads and the persistence members observe.
        /// </summary>
        public virtual extern bool HasChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set ;
        }
        
        /// <summary>
        /// Writes the CLSID the object reports for stream persistence into the out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// With a void return, no dirty or clean result reaches the caller. Only a failing HRESULT
        /// shows up, as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Replaces the object's state with data read from the given COM IStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// fClearDirty uses COM BOOL semantics: nonzero requests that the dirty state be cleared
        /// after the stream is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// Gives the upper bound of bytes Save would write, in a 64-bit unsigned structure, so a
        /// stream can be sized beforehand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit version used when the object is called through IPersist. The public GetClassID
        /// serves IPersistStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Stops change events from being delivered until ResumeAndFireEvent is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Ends the hold started by SuspendEventDelivery and raises the change event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Read-only; suspension is reported as an int, so compare it with zero rather than a
        /// specific value.
        /// </summary>
        public virtual extern int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get ;
        }
    }
}
