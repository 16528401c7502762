/*
 * Declares managed views of caliper-related COM coclasses, along with the enumerations passed to
 * and from them, so .NET code can create and call the native objects through COM interop. Each
 * class marked ComImport with a Guid has no managed bodies: its extern virtual members are routed
 * by the runtime to the COM object created from that class ID, and arguments are converted as each
 * MarshalAs attribute directs. The scorer collection class stores ICogCaliperScorer items, an
 * interface that the size-norm and straddle scorer classes list directly. Failing HRESULTs from
 * the native side come back as managed exceptions, because no member uses PreserveSig. The enum
 * values are fixed numbers that go to native code unchanged, so renumbering or reordering them
 * changes what the native side receives.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    /// <summary>
    /// The single member's value is an opaque ID that must match the native type library exactly;
    /// it is not a small index and should not be renumbered.
    /// </summary>
    public enum CogCaliperScorerStateIDs
    {
        
        cogCaliperScorer_Enabled = 16855074,
    }
    
    /// <summary>
    /// With ComImport and this Guid, `new CogCaliperScorersClass()` creates the native object by
    /// class ID. ClassInterfaceType.None means no class interface is generated, so calls reach the
    /// COM object only through the listed interfaces. ComSourceInterfaces names the
    /// collection-events interface, which lets handlers attach through ICogCollectionEvents_Event.
    /// TypeLibType value 2 is the FCanCreate flag, and SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("860A3BBE-1D22-4766-BFF2-D969F29146DE")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogCollectionEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogCaliperScorersClass : ICogCaliperScorers, CogCaliperScorers, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM and TypeLibFunc value 1 is FRestricted. The custom marshaler
        /// wraps the native IEnumVARIANT in a managed IEnumerator, which lets foreach walk the
        /// collection through System.Collections.IEnumerable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The scorer is marshalled as a COM interface pointer. The int result comes straight from
        /// the native call, with no managed post-processing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16916488)]
        public virtual extern int FindItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogCaliperScorer Item);
        
        /// <summary>
        /// The index gets no managed range check. If it is out of range, any rejection comes from
        /// the COM object as a failing HRESULT and surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16916481)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Both indexes are passed through exactly as given; the collection's reordering is done
        /// entirely by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16916482)]
        public virtual extern void Move([System.Runtime.InteropServices.InAttribute()] int FromIndex, [System.Runtime.InteropServices.InAttribute()] int ToIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(16916483)]
        public virtual extern void Clear();
        
        /// <summary>
        /// When Index is omitted, the C# compiler writes -1 into the caller's call site, so
        /// changing this default needs callers to be recompiled. What -1 selects is decided
        /// natively.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16916484)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogCaliperScorer Item, [System.Runtime.InteropServices.InAttribute()] int Index = -1);
        
        /// <summary>
        /// The native BSTR result is converted to a managed string by the marshaler, which also
        /// frees the native copy.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The clone is returned as ICogObject. Casting it to another interface makes the runtime
        /// perform a QueryInterface, which throws InvalidCastException if the native object
        /// refuses.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The identifier goes to native code as a BSTR. The returned IUnknown arrives as a runtime
        /// callable wrapper typed only as object, so callers must cast it to a known interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// The Tag value travels as a VARIANT and is converted to the matching managed type, such
        /// as a boxed number or a string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag are the property-put and property-put-by-reference accessors of one
        /// VARIANT property; both marshal their argument the same way.
        /// </summary>
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// When Options is omitted, cogPersistOptionAll is compiled into the caller. The archive is
        /// passed as an interface pointer, and what gets written or read is decided natively.
        /// </summary>
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        /// <summary>
        /// PreLoad and PostLoad come from ICogPersistArchive and are forwarded without any managed
        /// logic; CreatedDuringLoad is marshalled as a bool.
        /// </summary>
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// The HasChanged get/set pair is exposed as two methods rather than a property, so callers
        /// invoke them directly.
        /// </summary>
        public virtual extern bool get_HasChanged();
        
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        /// <summary>
        /// GetClassID appears twice, here and as the explicit IPersist implementation below,
        /// because IPersistStream and IPersist each need their own slot.
        /// </summary>
        public virtual extern void GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Load and Save take a COM IStream, not a .NET Stream. Save's fClearDirty is an int passed
        /// through as given.
        /// </summary>
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// The size comes back in the _ULARGE_INTEGER struct that the out parameter fills.
        /// </summary>
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.OutAttribute()] out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Calls made through an IPersist reference land here, while calls through the class or
        /// IPersistStream use the public GetClassID.
        /// </summary>
        extern void IPersist.GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        /// <summary>
        /// The three event-delivery members come from ICogChangeEventConfiguration. The suspended
        /// state lives in the native object, not in this wrapper, so every wrapper around the same
        /// object sees it.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// The values start at 1, so default(CogCaliperSortModeConstants), which is 0, names no member;
    /// fields of this type should be set explicitly.
    /// </summary>
    public enum CogCaliperSortModeConstants
    {
        
        cogCaliperSortModeScore = 1,
        
        cogCaliperSortModePosition = 2,
        
        cogCaliperSortModeDistance = 3,
    }
    
    /// <summary>
    /// Like the other small enums here, these values start at 1, so a zero-initialized field holds
    /// no named constant.
    /// </summary>
    public enum CogCaliperSpaceConstants
    {
        
        cogCaliperSpaceProjection = 1,
        
        cogCaliperSpaceFilter = 2,
        
        cogCaliperSpaceResult = 3,
    }
    
    /// <summary>
    /// EdgeMode through MaxResults form one consecutive run, from 16855098 to 16855107, but
    /// SamplingMode is 16855068 and lies outside it. A range test over that run would therefore
    /// miss SamplingMode.
    /// </summary>
    public enum CogCaliperStateIDs
    {
        
        cogCaliper_EdgeMode = 16855098,
        
        cogCaliper_SingleEdgeScorers = 16855099,
        
        cogCaliper_TwoEdgeScorers = 16855100,
        
        cogCaliper_Edge0Position = 16855101,
        
        cogCaliper_Edge1Position = 16855102,
        
        cogCaliper_Edge0Polarity = 16855103,
        
        cogCaliper_Edge1Polarity = 16855104,
        
        cogCaliper_FilterHalfSizeInPixels = 16855105,
        
        cogCaliper_ContrastThreshold = 16855106,
        
        cogCaliper_MaxResults = 16855107,
        
        cogCaliper_SamplingMode = 16855068,
    }
    
    /// <summary>
    /// The values run from 1 to 4 with no zero member, so default(CogCaliperTimeConstants) is not a
    /// named constant.
    /// </summary>
    public enum CogCaliperTimeConstants
    {
        
        cogCaliperTimeProjection = 1,
        
        cogCaliperTimeFilter = 2,
        
        cogCaliperTimeScore = 3,
        
        cogCaliperTimeEdgeDetect = 4,
    }
    
    /// <summary>
    /// This class implements both ICogCaliperScorerOneSided and ICogCaliperScorer, so one native
    /// object can be stored in a scorer collection and can also take one-sided XY parameters. Its
    /// events come through ICogChangeEvent.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("F99D9CFB-0974-4D84-BB73-F15147C49614")]
    public class CogCaliperScorerSizeNormClass : ICogCaliperScorerOneSided, CogCaliperScorerSizeNorm, ICogChangeEvent_Event, ICogCaliperScorer, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// DispId 16855066 is shared by Scores on all three scorer classes, so late-bound callers
        /// reach it under one ID. NumEdges is passed as a plain int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855066)]
        public virtual extern bool Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        /// <summary>
        /// The five doubles are passed positionally in the order X0, X1, XC, Y0, Y1, which must
        /// stay the same as the native signature, because swapping two declarations here would
        /// silently swap the values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855190)]
        public virtual extern void SetXYParameters([System.Runtime.InteropServices.InAttribute()] double X0, [System.Runtime.InteropServices.InAttribute()] double X1, [System.Runtime.InteropServices.InAttribute()] double XC, [System.Runtime.InteropServices.InAttribute()] double Y0, [System.Runtime.InteropServices.InAttribute()] double Y1);
        
        /// <summary>
        /// The out parameters carry OptionalAttribute, so late-bound callers may leave them out,
        /// but C# callers must still supply all five out variables.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855191)]
        public virtual extern void GetXYParameters([System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double X0, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double X1, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double XC, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double Y0, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double Y1);
        
        /// <summary>
        /// Calls made through an ICogCaliperScorer reference use this explicit implementation
        /// rather than the public Scores; both forward to native code.
        /// </summary>
        extern bool ICogCaliperScorer.Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        public virtual extern bool get_HasChanged();
        
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        public virtual extern void GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.OutAttribute()] out _ULARGE_INTEGER pcbSize);
        
        extern void IPersist.GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// The straddle scorer implements ICogCaliperScorer directly and declares no XY-parameter
    /// methods, so Scores is its only scorer-specific member. The rest are the shared object,
    /// persistence and event members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("E0EEBBC2-0AFE-4765-BBEC-2B570192E39D")]
    public class CogCaliperScorerStraddleClass : ICogCaliperScorer, CogCaliperScorerStraddle, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// Shares DispId 16855066 with the other scorer classes; the int goes to native code
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855066)]
        public virtual extern bool Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// The default cogPersistOptionAll is compiled into callers that omit Options, just as on
        /// the other classes.
        /// </summary>
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        public virtual extern bool get_HasChanged();
        
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        public virtual extern void GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        /// <summary>
        /// The IStream is passed as an interface pointer, and the native object reads its saved
        /// state from the stream's current position.
        /// </summary>
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.OutAttribute()] out _ULARGE_INTEGER pcbSize);
        
        extern void IPersist.GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Unlike the other two scorer classes, this one has no TypeLibType attribute and lists only
    /// the two-sided scorer and change-event interfaces. Its declared members are therefore
    /// scoring, the ten-value XY parameters and event suspension.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("7FDF6AB5-1C48-4DC0-8150-7A84D1A84808")]
    public class CogCaliperScorerTwoSidedClass : ICogCaliperScorerTwoSided, CogCaliperScorerTwoSided, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// Uses the same DispId 16855066 as the other Scores methods, so late-bound dispatch treats
        /// all three alike.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855066)]
        public virtual extern bool Scores([System.Runtime.InteropServices.InAttribute()] int NumEdges);
        
        /// <summary>
        /// The first five doubles have the same names and order as the one-sided version, followed
        /// by five H-suffixed counterparts; all ten go positionally, so the order must match the
        /// native signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855193)]
        public virtual extern void SetXYParameters([System.Runtime.InteropServices.InAttribute()] double X0, [System.Runtime.InteropServices.InAttribute()] double X1, [System.Runtime.InteropServices.InAttribute()] double XC, [System.Runtime.InteropServices.InAttribute()] double Y0, [System.Runtime.InteropServices.InAttribute()] double Y1, [System.Runtime.InteropServices.InAttribute()] double X0H, [System.Runtime.InteropServices.InAttribute()] double X1H, [System.Runtime.InteropServices.InAttribute()] double XCH, [System.Runtime.InteropServices.InAttribute()] double Y0H, [System.Runtime.InteropServices.InAttribute()] double Y1H);
        
        /// <summary>
        /// Returns the same ten values through out parameters in the setter's order; C# callers
        /// must supply all ten variables even though each is marked optional.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16855194)]
        public virtual extern void GetXYParameters([System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double X0, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double X1, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double XC, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double Y0, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double Y1, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double X0H, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double X1H, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double XCH, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double Y0H, [System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.OptionalAttribute()] out double Y1H);
        
        /// <summary>
        /// These event-delivery members come from ICogChangeEventConfiguration, and their state is
        /// held by the native two-sided scorer.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
        
        public virtual extern int get_EventDeliverySuspended();
    }
}
