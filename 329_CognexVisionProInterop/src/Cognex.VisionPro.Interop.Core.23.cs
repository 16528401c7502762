/*
 * Declares the managed view of two COM dual interfaces so .NET code can drive a native
 * data-analysis collection and its channels through runtime callable wrappers. ICogDataAnalysis
 * holds keyed, indexed ICogDataAnalysisChannel entries. AddNew creates a channel under a key,
 * FindKey, FindItem and the Key property map between keys, channel objects and positions, and
 * Execute returns a CogDataAnalysisResults. Each channel reports statistics over its buffered
 * samples and stores four limits with matching enable flags. Every method is InternalCall, so its
 * body lives in the COM object, and the runtime marshals arguments as the attributes describe.
 */
namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// The runtime uses this Guid in QueryInterface when a COM object is cast to this interface, so
    /// it must equal the native IID or the cast throws InvalidCastException. Because the interface
    /// is dual, member declaration order sets the vtable slots after the IUnknown and IDispatch
    /// entries, and reordering, inserting or removing members shifts every later call to the wrong
    /// native function.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("C3E2CEDD-05E2-47CA-B82A-CF86982C2897")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual|System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible|System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public interface ICogDataAnalysis : ICogDataAnalysisParams {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so the collection can be walked, and FRestricted hides
        /// the member from scripting and type browsers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Takes the channel object itself rather than a key, which makes it the object-to-position
        /// counterpart of FindKey.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16916488)]
        int FindItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogDataAnalysisChannel Item);
        /// <summary>
        /// This getter shares DispId 16916485 with set_Key below, making the pair one indexed Key
        /// property by position. SpecialName keeps both as accessor methods, and because they
        /// occupy separate vtable slots, each must stay where it is declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispId(16916485)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Key([System.Runtime.InteropServices.In()] int Index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16916486)]
        int FindKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);
        /// <summary>
        /// UnmanagedType.Struct sends the object as a VARIANT, so a boxed string or a boxed int can
        /// travel in this single argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16916481)]
        void Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object KeyOrIndex);
        /// <summary>
        /// Both positions are plain ints with no defaults, so every call must supply both of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16916482)]
        void Move([System.Runtime.InteropServices.In()] int FromIndex, [System.Runtime.InteropServices.In()] int ToIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16916483)]
        void Clear();
        /// <summary>
        /// The setter half of the Key property, with the new key passed as a BSTR in the parameter
        /// named pvarRet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispId(16916485)]
        void set_Key([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pvarRet);
        /// <summary>
        /// Optional together with DefaultParameterValue(-1) lets C# callers omit Index, and the
        /// compiler then passes -1. For example, AddNew("Width") sends Key "Width" and Index -1 and
        /// returns the new channel as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969772)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogDataAnalysisChannel AddNew([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index);
        /// <summary>
        /// With no MarshalAs, an array return from a COM interface method is marshaled as a
        /// SAFEARRAY and converted into a managed array of the enum, one element per entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969811)]
        CogDataAnalysisToolToleranceStatusConstants[] GetAggregateToleranceStatuses();
        /// <summary>
        /// Running statistics and buffered values have separate DispIds and separate reset calls,
        /// so clearing one does not imply clearing the other through this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969814)]
        void ResetRunningStatistics();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969815)]
        void ResetBufferedValues();
        /// <summary>
        /// This is the only member here that yields a CogDataAnalysisResults, returned as an
        /// interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CogDataAnalysisResults Execute();
    }
    /// <summary>
    /// This interface has its own IID and no managed base interface. Its dual vtable is therefore
    /// IUnknown, then IDispatch, then the members in the order declared below.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual|System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible|System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("5B7C8F17-5739-41DB-81EF-6B510A4F8D3A")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public interface ICogDataAnalysisChannel {
        /// <summary>
        /// Each buffered-statistics method takes the same optional pair, StartIndex defaulting to 0
        /// and EndIndex to -1. A C# call with no arguments sends (0, -1), and GetBufferedMean(5)
        /// sends (5, -1).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969844)]
        int GetBufferedNumSamples([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(0)] int StartIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int EndIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969845)]
        double GetBufferedMean([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(0)] int StartIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int EndIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969846)]
        double GetBufferedStandardDeviation([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(0)] int StartIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int EndIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969847)]
        double GetBufferedMinValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(0)] int StartIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int EndIndex);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969848)]
        double GetBufferedMaxValue([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(0)] int StartIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int EndIndex);
        /// <summary>
        /// The callee allocates both out arrays and returns them as SAFEARRAYs, so the caller
        /// supplies no storage. BufferedValues and ValueIsInvalid arrive as two separate arrays,
        /// and InvalidDataValue is the only input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969849)]
        void GetBufferedValues([System.Runtime.InteropServices.In()] double InvalidDataValue, out double[] BufferedValues, out bool[] ValueIsInvalid);
        /// <summary>
        /// All four parameters are doubles in the order warn low, warn high, reject low, reject
        /// high. Positional arguments in the wrong order still compile and set the wrong limits, so
        /// named arguments are worth using here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969850)]
        void SetLimits([System.Runtime.InteropServices.In()] double WarnLowLimit, [System.Runtime.InteropServices.In()] double WarnHighLimit, [System.Runtime.InteropServices.In()] double RejectLowLimit, [System.Runtime.InteropServices.In()] double RejectHighLimit);
        /// <summary>
        /// Returns the limits through four out parameters in the same order as SetLimits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969851)]
        void GetLimits([System.Runtime.InteropServices.Optional()] out double WarnLowLimit, [System.Runtime.InteropServices.Optional()] out double WarnHighLimit, [System.Runtime.InteropServices.Optional()] out double RejectLowLimit, [System.Runtime.InteropServices.Optional()] out double RejectHighLimit);
        /// <summary>
        /// The flags follow the same order as SetLimits, and a bool in a COM interface method is
        /// marshaled as VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969852)]
        void SetLimitEnables([System.Runtime.InteropServices.In()] bool WarnLowLimitEnabled, [System.Runtime.InteropServices.In()] bool WarnHighLimitEnabled, [System.Runtime.InteropServices.In()] bool RejectLowLimitEnabled, [System.Runtime.InteropServices.In()] bool RejectHighLimitEnabled);
        /// <summary>
        /// Reads back the four enable flags in the same order that SetLimitEnables uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16969853)]
        void GetLimitEnables([System.Runtime.InteropServices.Optional()] out bool WarnLowLimitEnabled, [System.Runtime.InteropServices.Optional()] out bool WarnHighLimitEnabled, [System.Runtime.InteropServices.Optional()] out bool RejectLowLimitEnabled, [System.Runtime.InteropServices.Optional()] out bool RejectHighLimitEnabled);
    }
}
