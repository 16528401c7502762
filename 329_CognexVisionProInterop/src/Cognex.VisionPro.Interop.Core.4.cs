/*
 * Declares managed wrappers for two COM classes, a coordinate-space tree and a data-analysis
 * channel, plus enums of identifiers and copy options used with them. Every method is an extern
 * InternalCall stub with no managed body, so the runtime's COM interop layer forwards each call to
 * the underlying COM object. Strings cross as BSTRs, bools as VARIANT_BOOL and arrays as
 * SAFEARRAYs. The tree class takes space names as strings and ICogTransform2D objects between
 * spaces, and it also persists through archive and IPersistStream methods. The channel class reads
 * statistics over an index range and sets or reads warn and reject limits with their enables.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    /// <summary>
    /// ComImport with this Guid makes `new CogCoordinateSpaceTreeClass()` ask COM to create the
    /// object with that class ID, so the GUID must match the registered class. ComSourceInterfaces
    /// connects the ICogCoordinateSpaceTreeEvents_Event members to the COM connection point, so
    /// subscribing with += registers a sink. SuppressUnmanagedCodeSecurity skips the code-access
    /// security stack walk on each unmanaged call.
    /// </summary>
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("6B0BFE54-2816-11D3-AFB0-00A0249F86A0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType((TypeLibTypeFlags.FCanCreate))]
    [ComSourceInterfaces(typeof(ICogCoordinateSpaceTreeEvents))]
    public class CogCoordinateSpaceTreeClass : ICogCoordinateSpaceTree, CogCoordinateSpaceTree, ICogCoordinateSpaceTreeEvents_Event, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist {
        /// <summary>
        /// DispId values are the dispatch identifiers that late-bound IDispatch calls use, so they
        /// must keep the type library's numbers. The marshaler converts both strings to BSTRs for
        /// the call, converts the returned BSTR back to a string and frees it.
        /// </summary>
        [DispId(16838754)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ResolvePartialName([In()] [MarshalAs(UnmanagedType.BStr)] string StartingSpaceName, [In()] [MarshalAs(UnmanagedType.BStr)] string NameToResolve);

        /// <summary>
        /// C# copies the PathnameFormat default into each caller when that caller is compiled, so
        /// editing the default here changes only callers rebuilt afterward.
        /// </summary>
        [DispId(16838758)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LookUpName([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName, [In()] CogSpaceTreePathnameConstants PathnameFormat = CogSpaceTreePathnameConstants.cogSpaceTreePathnameFull);

        [DispId(16838755)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ParentName([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName, [In()] CogSpaceTreePathnameConstants PathnameFormat = CogSpaceTreePathnameConstants.cogSpaceTreePathnameFull);

        /// <summary>
        /// The collection comes back as a COM interface pointer, wrapped in a runtime-callable
        /// wrapper rather than turned into a managed list.
        /// </summary>
        [DispId(16838759)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection ChildNames([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName, [In()] CogSpaceTreePathnameConstants PathnameFormat = CogSpaceTreePathnameConstants.cogSpaceTreePathnameFull);

        [DispId(16838760)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection AllChildNames([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName, [In()] CogSpaceTreePathnameConstants PathnameFormat = CogSpaceTreePathnameConstants.cogSpaceTreePathnameFull, [In()] bool ChildrenOnly = true);

        [DispId(16838761)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection FindNames([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName);

        /// <summary>
        /// Optional on an out parameter only helps COM and late-bound callers, so C# callers must
        /// still supply FoundName. A required out parameter after it forbids `= value` syntax on
        /// PathnameFormat, so the attributes declare that default. A C# caller can still skip
        /// PathnameFormat by naming the out argument, as in `VerifyName(name, FoundName: out var
        /// found)`.
        /// </summary>
        [DispId(16838674)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool VerifyName([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName, [In()][Optional()][DefaultParameterValue(CogSpaceTreePathnameConstants.cogSpaceTreePathnameFull)] CogSpaceTreePathnameConstants PathnameFormat, [Optional()] [MarshalAs(UnmanagedType.BStr)] out string FoundName);

        /// <summary>
        /// The same rule as VerifyName applies: the trailing out parameter forces attribute-based
        /// defaults for PathnameFormat and ChildrenOnly. To omit both, a caller must pass
        /// FoundChildName by name.
        /// </summary>
        [DispId(16838762)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool VerifyChild([In()] [MarshalAs(UnmanagedType.BStr)] string ParentSpaceName, [In()] [MarshalAs(UnmanagedType.BStr)] string ChildSpaceName, [In()][Optional()][DefaultParameterValue(CogSpaceTreePathnameConstants.cogSpaceTreePathnameFull)] CogSpaceTreePathnameConstants PathnameFormat, [In()][Optional()][DefaultParameterValue(true)] bool ChildrenOnly, [Optional()] [MarshalAs(UnmanagedType.BStr)] out string FoundChildName);

        /// <summary>
        /// ParentFromNew crosses as an interface pointer. CopyTransform and DuplicateHandling are
        /// plain values whose effect is decided on the COM side. Their defaults are compiled into
        /// callers like the other defaults here.
        /// </summary>
        [DispId(16838743)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSpace([In()] [MarshalAs(UnmanagedType.BStr)] string ParentSpaceName, [In()] [MarshalAs(UnmanagedType.BStr)] string NewSpaceName, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ParentFromNew, [In()] bool CopyTransform = true, [In()] CogAddSpaceConstants DuplicateHandling = CogAddSpaceConstants.cogAddSpaceDuplicateIsError);

        /// <summary>
        /// TreeToAdd is typed as the CogCoordinateSpaceTree interface, so a
        /// CogCoordinateSpaceTreeClass instance, or a tree returned by CopySubtree, can be passed
        /// directly.
        /// </summary>
        [DispId(16838763)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTree([In()] [MarshalAs(UnmanagedType.BStr)] string ParentSpaceName, [In()] [MarshalAs(UnmanagedType.Interface)] CogCoordinateSpaceTree TreeToAdd, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ParentFromTreeRoot, [In()] bool CopyTransform = true, [In()] CogAddSpaceConstants DuplicateHandling = CogAddSpaceConstants.cogAddSpaceDuplicateIsError);

        /// <summary>
        /// The destination name comes first and the source name second. Both parameters are
        /// strings, so swapping them still compiles.
        /// </summary>
        [DispId(16838744)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetTransform([In()] [MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In()] [MarshalAs(UnmanagedType.BStr)] string FromSpaceName);

        [DispId(16838756)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeName([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName, [In()] [MarshalAs(UnmanagedType.BStr)] string NewSpaceName);

        [DispId(16838757)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeTransform([In()] [MarshalAs(UnmanagedType.BStr)] string ChildSpaceName, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D NewParentFromChild, [In()] bool CopyTransform = true);

        [DispId(16838764)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteSubtree([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName);

        /// <summary>
        /// The result has the same interface type that AddTree accepts as TreeToAdd.
        /// </summary>
        [DispId(16838765)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCoordinateSpaceTree CopySubtree([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName);

        [DispId(16838766)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MoveSubtree([In()] [MarshalAs(UnmanagedType.BStr)] string SpaceName, [In()] [MarshalAs(UnmanagedType.BStr)] string NewParentSpaceName, [In()] CogAddSpaceConstants DuplicateHandling = CogAddSpaceConstants.cogAddSpaceDuplicateIsError);

        /// <summary>
        /// None of the four CreatorID values has a default, so every caller must pass all four.
        /// They cross as unsigned 32-bit integers unchanged.
        /// </summary>
        [DispId(16838656)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSpaceEx([In()] [MarshalAs(UnmanagedType.BStr)] string ParentSpaceName, [In()] [MarshalAs(UnmanagedType.BStr)] string NewSpaceName, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ParentFromNew, [In()] uint CreatorID1, [In()] uint CreatorID2, [In()] uint CreatorID3, [In()] uint CreatorID4);

        /// <summary>
        /// This class and CogDataAnalysisChannelClass declare this same parameterless pair. Both
        /// classes list ICogChangeEventConfiguration among their interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// The result is marshaled as a bare IUnknown, so the caller gets a COM object wrapper
        /// typed as object and must cast it to an interface to use it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// SpecialName marks this as an accessor-style method rather than an ordinary one.
        /// UnmanagedType.Struct sends pVal as a VARIANT chosen by its runtime type; for example, a
        /// boxed int becomes VT_I4 and a string becomes VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);

        /// <summary>
        /// This public GetClassID serves IPersistStream. The explicit IPersist.GetClassID at the
        /// end of the class gives IPersist its own binding for the identical signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is an int because IPersistStream::Save takes a 4-byte Win32 BOOL, not a
        /// VARIANT_BOOL. Pass 0 for false and any nonzero value for true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);

        /// <summary>
        /// _ULARGE_INTEGER carries the size as an unsigned 64-bit value split across a struct,
        /// filled by the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }

    /// <summary>
    /// Unlike the tree class, this wrapper carries no FCanCreate type-library flag. Its event
    /// source is ICogChangeEvent, exposed to managed code through ICogChangeEvent_Event.
    /// </summary>
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("F444B186-DC8D-43FE-9E77-10C52AD6FD9D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICogChangeEvent))]
    public class CogDataAnalysisChannelClass : ICogDataAnalysisChannel, CogDataAnalysisChannel, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        /// <summary>
        /// All five GetBuffered* methods share this StartIndex/EndIndex pair. Omitting both sends
        /// the literal integers 0 and -1, and the COM object decides what that range covers.
        /// </summary>
        [DispId(16969844)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetBufferedNumSamples([In()][Optional()][DefaultParameterValue(0)] int StartIndex, [In()][Optional()][DefaultParameterValue(-1)] int EndIndex);

        [DispId(16969845)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetBufferedMean([In()][Optional()][DefaultParameterValue(0)] int StartIndex, [In()][Optional()][DefaultParameterValue(-1)] int EndIndex);

        [DispId(16969846)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetBufferedStandardDeviation([In()][Optional()][DefaultParameterValue(0)] int StartIndex, [In()][Optional()][DefaultParameterValue(-1)] int EndIndex);

        [DispId(16969847)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetBufferedMinValue([In()][Optional()][DefaultParameterValue(0)] int StartIndex, [In()][Optional()][DefaultParameterValue(-1)] int EndIndex);

        [DispId(16969848)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetBufferedMaxValue([In()][Optional()][DefaultParameterValue(0)] int StartIndex, [In()][Optional()][DefaultParameterValue(-1)] int EndIndex);

        /// <summary>
        /// Both arrays are output SAFEARRAYs allocated by the callee, so callers pass unassigned
        /// variables. ValueIsInvalid elements convert from VT_BOOL. InvalidDataValue is passed in
        /// as a plain double.
        /// </summary>
        [DispId(16969849)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBufferedValues([In()] double InvalidDataValue, out double[] BufferedValues, out bool[] ValueIsInvalid);

        /// <summary>
        /// All four limits are doubles taken by position, in the order warn low, warn high, reject
        /// low, reject high. A swapped argument still compiles, so named arguments guard against
        /// mixing them up.
        /// </summary>
        [DispId(16969850)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLimits([In()] double WarnLowLimit, [In()] double WarnHighLimit, [In()] double RejectLowLimit, [In()] double RejectHighLimit);

        /// <summary>
        /// Results come back in the same order that SetLimits takes them. As with VerifyName,
        /// Optional on these out parameters does not let C# callers omit them.
        /// </summary>
        [DispId(16969851)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits([Optional()] out double WarnLowLimit, [Optional()] out double WarnHighLimit, [Optional()] out double RejectLowLimit, [Optional()] out double RejectHighLimit);

        /// <summary>
        /// The enable flags follow the same low/high, warn/reject order as SetLimits, and each one
        /// crosses as a VARIANT_BOOL.
        /// </summary>
        [DispId(16969852)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLimitEnables([In()] bool WarnLowLimitEnabled, [In()] bool WarnHighLimitEnabled, [In()] bool RejectLowLimitEnabled, [In()] bool RejectHighLimitEnabled);

        [DispId(16969853)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLimitEnables([Optional()] out bool WarnLowLimitEnabled, [Optional()] out bool WarnHighLimitEnabled, [Optional()] out bool RejectLowLimitEnabled, [Optional()] out bool RejectHighLimitEnabled);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
    
    /// <summary>
    /// FHidden hides this enum from type-library browsers. The members are 1 through 6 plus a
    /// separate Change value. These integers are what cross the interop boundary, so renumbering a
    /// member changes which identifier managed code sends or compares.
    /// </summary>
    [TypeLibType((TypeLibTypeFlags.FHidden))]
    public enum CogCoordinateSpaceTreeEventIDs {
        cogCoordinateSpaceTreeEvents_Change = 7456,

        cogCoordinateSpaceTreeEvents_SpaceAdded = 1,

        cogCoordinateSpaceTreeEvents_TreeAdded = 2,

        cogCoordinateSpaceTreeEvents_NameChanged = 3,

        cogCoordinateSpaceTreeEvents_TransformChanged = 4,

        cogCoordinateSpaceTreeEvents_SubtreeDeleted = 5,

        cogCoordinateSpaceTreeEvents_SubtreeMoved = 6,
    }
    
    /// <summary>
    /// The values 1, 2 and 4 each occupy their own bit, so they can be combined with |; for
    /// example, cogCopyShapeBasicGraphics | cogCopyShapeChildren gives 5. cogCopyShapeAll is -1,
    /// which in two's complement has every bit set and so includes every flag.
    /// cogCopyShapeGeometryOnly is 0, with no bits set.
    /// </summary>
    public enum CogCopyShapeConstants {
        cogCopyShapeGeometryOnly = 0,

        cogCopyShapeBasicGraphics = 1,

        cogCopyShapeDOFs = 2,

        cogCopyShapeChildren = 4,

        cogCopyShapeAll = -1,
    }
    
    /// <summary>
    /// Apart from Name and CurrentValue, the members run consecutively from 16969980 to 16969994.
    /// Each one is compared as a raw integer across the COM boundary, so none can be renumbered or
    /// reordered by value.
    /// </summary>
    public enum CogDataAnalysisChannelStateIDs {
        cogDataAnalysisChannel_Name = 16970014,

        cogDataAnalysisChannel_CurrentValue = 16969817,

        cogDataAnalysisChannel_CurrentValueIsInvalid = 16969819,

        cogDataAnalysisChannel_RunningNumSamples = 16969980,

        cogDataAnalysisChannel_RunningMean = 16969981,

        cogDataAnalysisChannel_RunningStandardDeviation = 16969982,

        cogDataAnalysisChannel_RunningMinValue = 16969983,

        cogDataAnalysisChannel_RunningMaxValue = 16969984,

        cogDataAnalysisChannel_Description = 16969985,

        cogDataAnalysisChannel_NominalValue = 16969986,

        cogDataAnalysisChannel_WarnLowLimitEnabled = 16969987,

        cogDataAnalysisChannel_WarnHighLimitEnabled = 16969988,

        cogDataAnalysisChannel_RejectLowLimitEnabled = 16969989,

        cogDataAnalysisChannel_RejectHighLimitEnabled = 16969990,

        cogDataAnalysisChannel_WarnLowLimit = 16969991,

        cogDataAnalysisChannel_WarnHighLimit = 16969992,

        cogDataAnalysisChannel_RejectLowLimit = 16969993,

        cogDataAnalysisChannel_RejectHighLimit = 16969994,
    }
}
