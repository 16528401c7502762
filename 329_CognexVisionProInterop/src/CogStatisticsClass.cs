/*
 * Exposes a VisionPro statistics COM object to .NET as a runtime-callable wrapper. Every member is
 * an extern InternalCall stub, so the runtime forwards each call to the COM object created from
 * the class Guid, and no statistics are computed in managed code. Samples go in through AddValue
 * or AddEmptyValue. Warn and reject limits and their enable flags are set and read back through
 * matched Set/Get pairs, and buffered results are queried over an index range. The same object is
 * also reachable through ICogDataAnalysisChannel, the persistence interfaces and change-event
 * configuration. The enums below give numeric IDs for its state values, error results and hidden
 * message codes.
 */
namespace Cognex.VisionPro.Interop
{

    using System;
    using SRuntimeInterop = System.Runtime.InteropServices;
    using SSecurityInterop = System.Security;
    using SRuntimeCualifierInterop = System.Runtime.CompilerServices;


    /// <summary>
    /// ComImport makes `new CogStatisticsClass()` create the COM object registered under this Guid.
    /// ClassInterfaceType.None means no extra class interface is generated, so callers reach the
    /// object only through the interfaces listed. ComSourceInterfaces names the outgoing event
    /// interface, with the list ending in a double null, which lets the runtime connect
    /// ICogChangeEvent_Event handlers to the object's connection point.
    /// SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on each call.
    /// </summary>
    [SRuntimeInterop.ComImport(), SRuntimeInterop.TypeLibType(SRuntimeInterop.TypeLibTypeFlags.FCanCreate), SSecurityInterop.SuppressUnmanagedCodeSecurity(), SRuntimeInterop.Guid("F5730765-C615-402C-B3F1-B198A453112B"), SRuntimeInterop.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), SRuntimeInterop.ClassInterface(SRuntimeInterop.ClassInterfaceType.None)]
    public class CogStatisticsClass : ICogStatistics, CogStatistics, ICogChangeEvent_Event, ICogDataAnalysisChannel, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {

        /// <summary>
        /// The DispId is the dispatch ID that late-bound callers use, while early-bound calls go
        /// through the interface. When omitted, StartIndex defaults to 0 and EndIndex to -1. How
        /// the COM server reads -1 is up to the server, because nothing here checks the range.
        /// </summary>
        [SRuntimeInterop.DispId(16969844)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern int GetBufferedNumSamples(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        /// <summary>
        /// Takes the same index pair as GetBufferedNumSamples. A failing HRESULT from the server
        /// comes back as an exception from this call rather than as a return value, so a caller
        /// needing an empty-range result must catch it.
        /// </summary>
        [SRuntimeInterop.DispId(16969845)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern double GetBufferedMean(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        [SRuntimeInterop.DispId(16969846)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern double GetBufferedStandardDeviation(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        [SRuntimeInterop.DispId(16969847)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern double GetBufferedMinValue(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        [SRuntimeInterop.DispId(16969848)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern double GetBufferedMaxValue(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        /// <summary>
        /// Both arrays are out parameters that interop marshals back from COM, so the caller gets
        /// newly allocated managed arrays on each call. InvalidDataValue is passed in alongside
        /// them, and ValueIsInvalid is a separate bool array that travels with BufferedValues.
        /// </summary>
        [SRuntimeInterop.DispId(16969849)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void GetBufferedValues(
                [SRuntimeInterop.In()] double InvalidDataValue, 
                 out double[] BufferedValues, 
                 out bool[] ValueIsInvalid);
        
        /// <summary>
        /// All four limits are passed in one call, in the same order GetLimits returns them.
        /// Nothing in this wrapper checks that each low limit is below its high limit.
        /// </summary>
        [SRuntimeInterop.DispId(16969850)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void SetLimits(
                [SRuntimeInterop.In()] double WarnLowLimit, 
                [SRuntimeInterop.In()] double WarnHighLimit, 
                [SRuntimeInterop.In()] double RejectLowLimit, 
                [SRuntimeInterop.In()] double RejectHighLimit);
        
        /// <summary>
        /// Optional only marks these parameters as optional in the type-library sense. C# callers
        /// must still supply all four out arguments.
        /// </summary>
        [SRuntimeInterop.DispId(16969851)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void GetLimits(
                 [SRuntimeInterop.Optional()] out double WarnLowLimit, 
                 [SRuntimeInterop.Optional()] out double WarnHighLimit, 
                 [SRuntimeInterop.Optional()] out double RejectLowLimit, 
                 [SRuntimeInterop.Optional()] out double RejectHighLimit);
        
        /// <summary>
        /// The four enable flags follow the same warn-low, warn-high, reject-low, reject-high order
        /// as SetLimits.
        /// </summary>
        [SRuntimeInterop.DispId(16969852)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void SetLimitEnables(
                [SRuntimeInterop.In()] bool WarnLowLimitEnabled, 
                [SRuntimeInterop.In()] bool WarnHighLimitEnabled, 
                [SRuntimeInterop.In()] bool RejectLowLimitEnabled, 
                [SRuntimeInterop.In()] bool RejectHighLimitEnabled);
        
        [SRuntimeInterop.DispId(16969853)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void GetLimitEnables(
                 [SRuntimeInterop.Optional()] out bool WarnLowLimitEnabled, 
                 [SRuntimeInterop.Optional()] out bool WarnHighLimitEnabled, 
                 [SRuntimeInterop.Optional()] out bool RejectLowLimitEnabled, 
                 [SRuntimeInterop.Optional()] out bool RejectHighLimitEnabled);
        
        /// <summary>
        /// Returns the tolerance status the COM object assigns to NewValue. This makes the result
        /// available per sample without a separate query.
        /// </summary>
        [SRuntimeInterop.DispId(16969898)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern CogDataAnalysisToleranceStatusConstants AddValue([SRuntimeInterop.In()] double NewValue);
        
        /// <summary>
        /// Unlike AddValue, this takes no value and returns no status.
        /// </summary>
        [SRuntimeInterop.DispId(16969899)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void AddEmptyValue();
        
        [SRuntimeInterop.DispId(16969900)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void ResetRunningStatistics();
        
        [SRuntimeInterop.DispId(16969901)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void ResetBufferedValues();
        
        /// <summary>
        /// Explicit ICogDataAnalysisChannel implementations start here. A call made through an
        /// ICogDataAnalysisChannel reference binds to these rather than to the public virtual
        /// members above, and the runtime forwards it through that interface of the same COM
        /// object.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern int ICogDataAnalysisChannel.GetBufferedNumSamples(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern double ICogDataAnalysisChannel.GetBufferedMean(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern double ICogDataAnalysisChannel.GetBufferedStandardDeviation(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern double ICogDataAnalysisChannel.GetBufferedMinValue(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern double ICogDataAnalysisChannel.GetBufferedMaxValue(
                [SRuntimeInterop.In()] int StartIndex = 0, 
                [SRuntimeInterop.In()] int EndIndex = -1);
        
        /// <summary>
        /// Same out-array marshalling as the public GetBufferedValues: the caller receives fresh
        /// managed arrays.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisChannel.GetBufferedValues(
                [SRuntimeInterop.In()] double InvalidDataValue, 
                 out double[] BufferedValues, 
                 out bool[] ValueIsInvalid);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisChannel.SetLimits(
                [SRuntimeInterop.In()] double WarnLowLimit, 
                [SRuntimeInterop.In()] double WarnHighLimit, 
                [SRuntimeInterop.In()] double RejectLowLimit, 
                [SRuntimeInterop.In()] double RejectHighLimit);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisChannel.GetLimits(
                 [SRuntimeInterop.Optional()] out double WarnLowLimit, 
                 [SRuntimeInterop.Optional()] out double WarnHighLimit, 
                 [SRuntimeInterop.Optional()] out double RejectLowLimit, 
                 [SRuntimeInterop.Optional()] out double RejectHighLimit);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisChannel.SetLimitEnables(
                [SRuntimeInterop.In()] bool WarnLowLimitEnabled, 
                [SRuntimeInterop.In()] bool WarnHighLimitEnabled, 
                [SRuntimeInterop.In()] bool RejectLowLimitEnabled, 
                [SRuntimeInterop.In()] bool RejectHighLimitEnabled);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisChannel.GetLimitEnables(
                 [SRuntimeInterop.Optional()] out bool WarnLowLimitEnabled, 
                 [SRuntimeInterop.Optional()] out bool WarnHighLimitEnabled, 
                 [SRuntimeInterop.Optional()] out bool RejectLowLimitEnabled, 
                 [SRuntimeInterop.Optional()] out bool RejectHighLimitEnabled);
        
        /// <summary>
        /// The BSTR returned by COM is marshalled into a managed string.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The clone comes back typed as ICogObject, so callers cast it to the concrete interface
        /// they need.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// ProgIDOrClassID is passed as a BSTR, and the created object comes back as a raw IUnknown
        /// wrapped in object.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName and the let_ prefix mark this as the put accessor of a Tag property.
        /// UnmanagedType.Struct marshals the object as a VARIANT, so any value a VARIANT can hold
        /// may be passed. This class declares no matching getter.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [SRuntimeCualifierInterop.SpecialName()]
        public virtual extern void let_Tag([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// If Options is omitted it defaults to cogPersistOptionAll.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Persist(
                [SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)] CogArchive Archive, 
                [SRuntimeInterop.In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([SRuntimeInterop.In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// GetClassID, IsDirty, Load, Save and GetSizeMax match the standard COM IPersistStream
        /// members, so a stream written by Save is meant to be read back by Load.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Load([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is a Win32 BOOL carried as an int: nonzero asks the object to clear its
        /// dirty state after saving, and 0 leaves it unchanged.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Save(
                [SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)] IStream pstm, 
                [SRuntimeInterop.In()] int fClearDirty);
        
        /// <summary>
        /// _ULARGE_INTEGER holds an unsigned 64-bit byte count, the size IPersistStream reports as
        /// an upper bound for what Save writes.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// A call through an IPersist reference lands here instead of on the public GetClassID.
        /// Both return the class ID through an out Guid.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Suspending and resuming are separate calls with no pairing enforced here. A caller that
        /// suspends should call ResumeAndFireEvent on every path, including inside a finally block.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// These state identifiers share the numeric neighbourhood of the method DispIds above, for
    /// example 16969862 beside 16969844–16969853. None of the values repeats a DispId shown in this
    /// class.
    /// </summary>
    public enum CogStatisticsStateIDs
    {
        cogStatistics_BufferLength = 16969862,
        cogStatistics_NumBufferedValues = 16969863,
        cogStatistics_RunningNumSamples = 16969980,
        cogStatistics_RunningMean = 16969981,
        cogStatistics_RunningStandardDeviation = 16969982,
        cogStatistics_RunningMinValue = 16969983,
        cogStatistics_RunningMaxValue = 16969984,
        cogStatistics_Description = 16969985,
        cogStatistics_NominalValue = 16969986,
        cogStatistics_WarnLowLimitEnabled = 16969987,
        cogStatistics_WarnHighLimitEnabled = 16969988,
        cogStatistics_RejectLowLimitEnabled = 16969989,
        cogStatistics_RejectHighLimitEnabled = 16969990,
        cogStatistics_WarnLowLimit = 16969991,
        cogStatistics_WarnHighLimit = 16969992,
        cogStatistics_RejectLowLimit = 16969993,
        cogStatistics_RejectHighLimit = 16969994,
    }

    /// <summary>
    /// The values are negative Int32s, which is how COM failure HRESULTs look when read as signed
    /// integers, so an exception's HResult can be compared to them directly. Codes for one area are
    /// consecutive: the two CogFit codes differ by 1.
    /// </summary>
    public enum CogStdErrConstants
    {
        e_CogFit_InsufficientPoints = -2147204352,
        e_CogFit_AmbiguousData = -2147204351,
        e_CogDataAnalysis_NoSamples = -2147203840,
        e_CogDataAnalysis_AllInvalidValues = -2147203839,
        e_CogMaximizer_Cancelled = -2147203584,
        e_CogShapeExtract_NoProximityShape = -2147203328,
        e_CogShapeExtract_NoOpenShapes = -2147203327,
    }

    /// <summary>
    /// FHidden keeps these message IDs out of type-library browsers, while they remain usable from
    /// code.
    /// </summary>
    [SRuntimeInterop.TypeLibType(SRuntimeInterop.TypeLibTypeFlags.FHidden)]
    public enum CogStdMsgConstants
    {
        ids_CogArchive_PropertyNotFound_1 = -2147220480,
        ids_CogArchive_InvalidDefaultType_1 = -2147220479,
        ids_CogFit_InsufficientPoints_2 = -2147220217,
        ids_CogMaximizer_Tolerance = -2147219968,
        ids_CogMaximizer_RangeExceeded = -2147219967,
        ids_CogShapeExtract_InvalidProximityShape = -2147219712,
        ids_CogCADFile_BadGroupName = -2147219456,
        ids_CogCADFile_BadLayerName = -2147219455,
        ids_CogImageConvert_InvalidBayerImageBounds = -2147219200,
    }
}
