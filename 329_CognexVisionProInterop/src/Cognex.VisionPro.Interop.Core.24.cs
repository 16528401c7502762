/*
 * Declares interface views over native COM objects for data analysis: a channel with running and
 * buffered statistics and tolerance limits, a keyed collection of channels, one result with pass,
 * warn and reject flags, and a keyed collection of results. No member has a managed body. Each
 * accessor is marked InternalCall with Runtime code type, so the runtime's COM interop layer
 * forwards every call to the native object behind the wrapper. The collection interfaces expose a
 * standard enumerator, which is what lets foreach walk them. The _Disp interfaces each extend
 * another interface, add properties, and in places redeclare inherited members with new.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Hidden, dispatch-flagged view of a channel. SuppressUnmanagedCodeSecurity makes the runtime
    /// skip its unmanaged-code permission stack walk on each call into the native object.
    /// </summary>
    [ComImport, Guid("0BBB4E79-DC8D-43FE-9E77-10C52AD6FD9D"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface ICogDataAnalysisChannel_Disp : ICogDataAnalysisChannel
    {
        /// <summary>
        /// Only getters are declared for the running statistics, so through this view they can be
        /// read but not written.
        /// </summary>
        [DispId(0x102f0fc)]
        int RunningNumSamples { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f0fd)]
        double RunningMean { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f0fe)]
        double RunningStandardDeviation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f0ff)]
        double RunningMinValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f100)]
        double RunningMaxValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Description is converted between a managed string and a BSTR on every get and set.
        /// </summary>
        [DispId(0x102f101)]
        string Description { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// The nominal value and the limits below are plain doubles passed by value; each property
        /// access is a separate call into the native object.
        /// </summary>
        [DispId(0x102f102)]
        double NominalValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Each limit has its own enable flag here; SetLimitEnables and GetLimitEnables below move
        /// all four flags in one call.
        /// </summary>
        [DispId(0x102f103)]
        bool WarnLowLimitEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f104)]
        bool WarnHighLimitEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f105)]
        bool RejectLowLimitEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f106)]
        bool RejectHighLimitEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Setting limits one at a time makes four separate calls, where SetLimits below sends all
        /// four in one.
        /// </summary>
        [DispId(0x102f107)]
        double WarnLowLimit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f108)]
        double WarnHighLimit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f109)]
        double RejectLowLimit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f10a)]
        double RejectHighLimit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Name declares only a getter, unlike Description, so it cannot be assigned through this
        /// view.
        /// </summary>
        [DispId(0x102f11e)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// CurrentValue is writable here, while the result interface below exposes its own
        /// CurrentValue as read-only.
        /// </summary>
        [DispId(0x102f059)]
        double CurrentValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f05b)]
        bool CurrentValueIsInvalid { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Optional plus DefaultParameterValue let C# callers omit both indexes. For example,
        /// GetBufferedNumSamples() sends StartIndex 0 and EndIndex -1 to the native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBufferedNumSamples([Optional, DefaultParameterValue(0), In] int StartIndex, [Optional, DefaultParameterValue(-1), In] int EndIndex);
        /// <summary>
        /// The buffered mean, standard deviation, min and max take the same 0 and -1 defaults; the
        /// different attribute order does not change their meaning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetBufferedMean([Optional, DefaultParameterValue(0), In] int StartIndex, [Optional, In, DefaultParameterValue(-1)] int EndIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetBufferedStandardDeviation([Optional, DefaultParameterValue(0), In] int StartIndex, [Optional, DefaultParameterValue(-1), In] int EndIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetBufferedMinValue([Optional, DefaultParameterValue(0), In] int StartIndex, [Optional, DefaultParameterValue(-1), In] int EndIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double GetBufferedMaxValue([Optional, In, DefaultParameterValue(0)] int StartIndex, [Optional, DefaultParameterValue(-1), In] int EndIndex);
        /// <summary>
        /// InvalidDataValue is passed in by value. Both out arrays are built by the interop
        /// marshaler from the native arrays it receives back, so the caller supplies no buffers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetBufferedValues([In] double InvalidDataValue, out double[] BufferedValues, out bool[] ValueIsInvalid);
        /// <summary>
        /// The argument order is warn low, warn high, reject low, reject high. Because all four are
        /// doubles, passing them in the wrong order compiles and swaps limits silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLimits([In] double WarnLowLimit, [In] double WarnHighLimit, [In] double RejectLowLimit, [In] double RejectHighLimit);
        /// <summary>
        /// [Optional, Out] lets COM clients skip arguments, but C# still requires a variable for
        /// every out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLimits([Optional, Out] out double WarnLowLimit, [Optional, Out] out double WarnHighLimit, [Optional, Out] out double RejectLowLimit, [Optional, Out] out double RejectHighLimit);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLimitEnables([In] bool WarnLowLimitEnabled, [In] bool WarnHighLimitEnabled, [In] bool RejectLowLimitEnabled, [In] bool RejectHighLimitEnabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLimitEnables([Optional, Out] out bool WarnLowLimitEnabled, [Optional, Out] out bool WarnHighLimitEnabled, [Optional, Out] out bool RejectLowLimitEnabled, [Optional, Out] out bool RejectHighLimitEnabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResumeAndFireEvent();
        /// <summary>
        /// This flag is typed int rather than bool, so callers must test it numerically.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Dual, non-extensible collection of channels. Deriving from IEnumerable is what makes foreach
    /// available over it.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("A573378A-09CE-4FB7-9634-38345B46F1AA"), SuppressUnmanagedCodeSecurity]
    public interface ICogDataAnalysisParams : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum dispatch id. The custom marshaler wraps the native
        /// variant enumerator as a managed IEnumerator. The new modifier hides
        /// IEnumerable.GetEnumerator so these marshaling attributes apply, and FRestricted hides
        /// the method from scripting clients.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Passes a channel interface pointer and returns its position as an int.
        /// </summary>
        [DispId(0x1022008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindItem([MarshalAs(UnmanagedType.Interface), In] ICogDataAnalysisChannel Item);
        /// <summary>
        /// Key is a named property that takes an index, which C# cannot declare. Its accessors
        /// therefore appear as the SpecialName methods get_Key and set_Key, sharing DispId
        /// 0x1022005, and must be called as methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x1022005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        string get_Key([In] int Index);
        [DispId(0x1022006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindKey([In, MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// KeyOrIndex is marshaled as a VARIANT. A boxed int arrives as an integer variant and a
        /// string as a BSTR variant, so one method accepts either form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1022001)]
        void Remove([MarshalAs(UnmanagedType.Struct), In] object KeyOrIndex);
        [DispId(0x1022002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Move([In] int FromIndex, [In] int ToIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1022003)]
        void Clear();
        /// <summary>
        /// The write half of the Key pair. It shares get_Key's DispId, and its value parameter is
        /// named pvarRet.
        /// </summary>
        [DispId(0x1022005), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Key([In] int Index, [MarshalAs(UnmanagedType.BStr), In] string pvarRet);
        /// <summary>
        /// Index defaults to -1 when omitted. For example, AddNew("a") sends Key "a" and Index -1,
        /// and the new channel comes back as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x102f02c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogDataAnalysisChannel AddNew([MarshalAs(UnmanagedType.BStr), In] string Key, [Optional, In, DefaultParameterValue(-1)] int Index);
        /// <summary>
        /// The element enum type differs from the ToleranceStatus type on the result interface, so
        /// comparing the two needs an explicit conversion.
        /// </summary>
        [DispId(0x102f053), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CogDataAnalysisToolToleranceStatusConstants[] GetAggregateToleranceStatuses();
        /// <summary>
        /// Running statistics and buffered values have separate reset calls, matching the Running*
        /// and GetBuffered* members on the channel.
        /// </summary>
        [DispId(0x102f056), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetRunningStatistics();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102f057)]
        void ResetBufferedValues();
    }

    /// <summary>
    /// Hidden dispatch view of the channel collection. It adds configuration properties, Count and
    /// an indexer, and redeclares inherited members with new so that calls through a variable of
    /// this type bind to these declarations.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("A125DCF0-A197-4BB7-BADD-8FDC97C9ECF6")]
    public interface ICogDataAnalysisParams_Disp : ICogDataAnalysisParams
    {
        /// <summary>
        /// ChannelBufferLength is read-write, while NumBufferedValues below has only a getter.
        /// </summary>
        [DispId(0x102f02f)]
        int ChannelBufferLength { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f030)]
        int NumBufferedValues { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Both flags are plain bool properties with getters and setters; each read or write is its
        /// own call into the native object.
        /// </summary>
        [DispId(0x102f031)]
        bool RejectOnInvalidData { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x102f005)]
        bool IndividualResultsEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Unlike the base declaration, this GetEnumerator carries no DispId, though it uses the
        /// same enumerator marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(0x1022007)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// DispId 0 is the standard default-member id. The key or index crosses as a VARIANT, so
        /// both params["x"] and params[0] compile and marshal. The setter takes a channel interface
        /// pointer.
        /// </summary>
        [DispId(0)]
        ICogDataAnalysisChannel this[[MarshalAs(UnmanagedType.Struct), In] object KeyOrIndex] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// These redeclarations repeat the base signatures and defaults but carry no DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new int FindItem([In, MarshalAs(UnmanagedType.Interface)] ICogDataAnalysisChannel Item);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        new string get_Key([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new int FindKey([MarshalAs(UnmanagedType.BStr), In] string Key);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Remove([MarshalAs(UnmanagedType.Struct), In] object KeyOrIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Move([In] int FromIndex, [In] int ToIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Clear();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void set_Key([In] int Index, [MarshalAs(UnmanagedType.BStr), In] string pvarRet);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new ICogDataAnalysisChannel AddNew([MarshalAs(UnmanagedType.BStr), In] string Key, [In, Optional, DefaultParameterValue(-1)] int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new CogDataAnalysisToolToleranceStatusConstants[] GetAggregateToleranceStatuses();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void ResetRunningStatistics();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void ResetBufferedValues();
    }

    /// <summary>
    /// Hidden dispatch view of one result. It pairs read-only tolerance flags with general object
    /// members: cloning, object creation, a Tag value and a change flag.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, Guid("1DD7BF12-96FF-4AB7-9DC0-A5A725DE88FC"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface ICogDataAnalysisResult_Disp : ICogDataAnalysisResult
    {
        /// <summary>
        /// Each status property is fetched by its own call. Reading several in a row samples the
        /// object once per read rather than as one snapshot.
        /// </summary>
        [DispId(0x102f05f)]
        CogDataAnalysisToleranceStatusConstants ToleranceStatus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f060)]
        double CurrentValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f0ae)]
        bool CurrentValueIsInvalid { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Pass and the four warn and reject flags are separate read-only bools alongside the enum
        /// in ToleranceStatus.
        /// </summary>
        [DispId(0x102f0af)]
        bool Pass { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f0b0)]
        bool WarnLow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f0b1)]
        bool WarnHigh { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f0b2)]
        bool RejectLow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x102f0b3)]
        bool RejectHigh { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetLocalComputerName();
        /// <summary>
        /// Clone is typed as ICogObject, so reaching the result members on the copy needs a cast,
        /// which queries the native object for that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ICogObject Clone();
        /// <summary>
        /// Takes a ProgID or class ID string and returns the created object as a raw IUnknown typed
        /// object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag crosses as a VARIANT in both directions and has no DispId here.
        /// </summary>
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// C# has no let accessor, so this by-value assignment form of Tag appears as a separate
        /// SpecialName method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);
        [DispId(0x100b011)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }

    /// <summary>
    /// Collection of results that declares only enumeration and lookup members: nothing here adds,
    /// removes or reorders items.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("F8EB31DF-20F8-4CCB-89A0-B013DFB4B94F")]
    public interface ICogDataAnalysisResults : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The argument is typed as the CogDataAnalysisResult class but is marshaled as an
        /// interface pointer.
        /// </summary>
        [DispId(0x1022008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindItem([MarshalAs(UnmanagedType.Interface), In] CogDataAnalysisResult Item);
        /// <summary>
        /// Only get_Key is declared, with no set_Key, so result keys are read-only through this
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName, DispId(0x1022005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_Key([In] int Index);
        [DispId(0x1022006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindKey([In, MarshalAs(UnmanagedType.BStr)] string Key);
    }
}
