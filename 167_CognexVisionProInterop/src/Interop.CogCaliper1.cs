/*
 * Declares wrappers for a COM circle-finding tool: the finder, its parameter block and one result,
 * plus the flag enums that choose which records it builds. Each class has no fields, and every
 * member is an extern InternalCall stub that forwards to the COM object, which holds all state.
 * The finder's Execute takes an 8-bit grey image and returns a results object. A result can build
 * graphics and fill a record through three ConstructRecord methods that share the same Record,
 * RecordKey and Flags arguments. The finder and result carry the same object and persistence
 * members as other tool objects.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// Guid is the CLSID used to create the COM finder; FCanCreate marks it creatable, and
    /// ClassInterfaceType.None leaves member access to the listed interfaces only.
    /// </summary>
    [Guid("AC553800-0002-449D-9EBD-4096FF5B95DF")]
    [ComImport()]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity()]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogFindCircleClass : ICogFindCircle, CogFindCircle, ICogChangeEvent_Event, ICogFindCircleParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        /// <summary>
        /// The image goes across as a COM interface pointer and the results return the same way;
        /// the DispId also exposes Execute to late-bound callers.
        /// </summary>
        [DispId(16953351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogFindCircleResults Execute([In()] [MarshalAs(UnmanagedType.Interface)] CogImage8Grey Image);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// ProgIDOrClassID travels as a BSTR, and the created object returns as a raw IUnknown that
        /// the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag are the by-value and by-reference COM property puts; both carry a
        /// VARIANT and both must stay.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// An omitted Options argument becomes 0xFFFFFF cast to the enum, inserted at the call
        /// site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xFFFFFF);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        /// <summary>
        /// This GetClassID serves IPersistStream and the explicit one below serves IPersist, which
        /// IPersistStream derives from.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// A nonzero fClearDirty asks the object to clear its dirty state once the save completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        /// <summary>
        /// Suspension state lives in the COM object; get_EventDeliverySuspended reports it as an
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Bits 1, 2, 4 and 8 choose items for the current record; All is -1, which sets every bit and
    /// so includes each listed flag and any future one.
    /// </summary>
    public enum CogFindCircleCurrentRecordConstants {
        
        cogFindCircleCurrentRecordNone = 0,
        
        cogFindCircleCurrentRecordInputImage = 1,
        
        cogFindCircleCurrentRecordExpectedCircularArc = 2,
        
        cogFindCircleCurrentRecordCaliperRegions = 4,
        
        cogFindCircleCurrentRecordInteractiveCaliperSize = 8,
        
        cogFindCircleCurrentRecordAll = -1,
    }
    
    /// <summary>
    /// Values are distinct single bits, ORed to choose last-run record items; 4 and 8 are unused,
    /// and All is -1 with every bit set.
    /// </summary>
    public enum CogFindCircleLastRunRecordConstants {
        
        cogFindCircleLastRunRecordNone = 0,
        
        cogFindCircleLastRunRecordBestFitCircle = 1,
        
        cogFindCircleLastRunRecordBestFitCircularArc = 2,
        
        cogFindCircleLastRunRecordResultsUsedPoints = 16,
        
        cogFindCircleLastRunRecordResultsIgnoredPoints = 32,
        
        cogFindCircleLastRunRecordResultsCaliperEdges = 64,
        
        cogFindCircleLastRunRecordResultsCaliperRegions = 128,
        
        cogFindCircleLastRunRecordProjectionGraph = 256,
        
        cogFindCircleLastRunRecordFilteredProjectionGraph = 512,
        
        cogFindCircleLastRunRecordFoundEdges = 1024,
        
        cogFindCircleLastRunRecordAll = -1,
    }
    
    /// <summary>
    /// Bits 1, 4, 16 and 32 are used while 2 and 8 are not, so InputImageByReference and
    /// InputImageDeepCopy are separate bits that could both be set.
    /// </summary>
    public enum CogFindCircleLastRunRecordDiagConstants {
        
        cogFindCircleLastRunRecordDiagNone = 0,
        
        cogFindCircleLastRunRecordDiagInputImageByReference = 1,
        
        cogFindCircleLastRunRecordDiagInputImageDeepCopy = 4,
        
        cogFindCircleLastRunRecordDiagExpectedCircularArc = 16,
        
        cogFindCircleLastRunRecordDiagTransformedRegionPixels = 32,
        
        cogFindCircleLastRunRecordDiagAll = -1,
    }

    /// <summary>
    /// No FCanCreate flag is given, so the type library does not mark this class creatable; it
    /// exposes only the event-suspension members directly, with the parameter members reached
    /// through its interfaces.
    /// </summary>
    [Guid("18AC5995-6F62-40A4-9690-2F07F9B1871C")]
    [ComImport()]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [SuppressUnmanagedCodeSecurity()]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogFindCircleParamsClass : ICogFindCircleParams, CogFindCircleParams, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Has no ComSourceInterfaces, so unlike the finder and parameter classes it raises no change
    /// events; it adds record-building through ICogRecordConstructor.
    /// </summary>
    [Guid("0C3EAAF1-3298-4BC2-95E0-AD6AA3CA9EED")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity()]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogFindCircleResultClass : ICogFindCircleResult, CogFindCircleResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogRecordConstructor {
        /// <summary>
        /// GraphicOptions chooses which shapes go into the returned composite; the shape comes back
        /// as an interface pointer.
        /// </summary>
        [DispId(16953418)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCompositeShape CreateResultGraphics([In()] CogFindCircleResultGraphicConstants GraphicOptions);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The copy returns as the base ICogObject interface and must be cast to reach result
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xFFFFFF);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// The bool tells the COM object whether it was created during the load.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Load and Save use a COM IStream passed as an interface pointer; GetSizeMax reports an
        /// upper size bound as a 64-bit unsigned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        /// <summary>
        /// The three ConstructRecord methods share one signature: Record is the target, RecordKey
        /// is a BSTR key and Flags is a plain int, so any enum flags must be cast to int before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordContent([In()] [MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordAnnotation([In()] [MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordItems([In()] [MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        
        /// <summary>
        /// Returns only the ICogRecordConstructor interface of the copy, so other result members
        /// need a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogRecordConstructor Copy();
    }
}
