/*
 * Declares managed views of COM interfaces for a data-analysis tool, its channel collection and
 * its results collection, so .NET code can call the native objects directly. Every member is an
 * InternalCall stub that the runtime forwards to the COM object, so the file has no bodies and no
 * shared state. A tool exposes its output through Results, and the channel collection's Execute
 * returns the same CogDataAnalysisResults type. No InterfaceType is given, so each interface
 * defaults to dual, and member order sets each vtable slot: reordering, adding or removing a
 * member sends calls to the wrong native method.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// A read-only view of a results collection, with aggregate status first and then collection
    /// access. SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on each
    /// call.
    /// </summary>
    [ComImport, Guid("47906AAD-21DA-4456-A506-F97EA0C997A6"), TypeLibType((short) 0x1010), System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogDataAnalysisResults_Disp : ICogDataAnalysisResults
    {
        /// <summary>
        /// Each aggregate getter and counter is a separate call across the COM boundary, so code
        /// that reads several of them pays for one round trip per property.
        /// </summary>
        [DispId(16969818)]
        CogDataAnalysisToolToleranceStatusConstants AggregateToleranceStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(16969825)]
        bool AggregatePass { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(16969826)]
        bool AggregateWarn { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(16969827)]
        bool AggregateReject { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(16969943)]
        int NumPassValues { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(16969820)]
        int NumWarnValues { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(16969821)]
        int NumRejectValues { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(16969822)]
        int NumInvalidValues { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The custom marshaler wraps the COM enumerator as an IEnumerator, which lets foreach walk
        /// the collection. FRestricted hides the member from type-library browsers and scripting
        /// clients.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        #region
        /// <summary>
        /// Count uses the same DispId as Count in the channel collection below, so late-bound
        /// callers see the same collection shape on both.
        /// </summary>
        [DispId(16916487)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// DispId 0 makes this the default member for late-bound clients. The argument is marshaled
        /// as a VARIANT, so any boxed value can be passed, and the item comes back as an interface
        /// pointer.
        /// </summary>
        [DispId(0)]
        CogDataAnalysisResult this[[In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogDataAnalysisResult Item);

        /// <summary>
        /// SpecialName marks this as the getter of an indexed Key property. C# cannot declare such
        /// a property, so callers invoke it as a method with the position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Key([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindKey([In, MarshalAs(UnmanagedType.BStr)] string Key);

        /// <summary>
        /// These common object members (computer name, Clone, CreateObject, Tag, HasChanged) appear
        /// again in each interface below. Each must keep its position, because the call is routed
        /// by slot order and not by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// The result is marshaled as IUnknown and returned as object, so callers cast it to the
        /// interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// A second way to assign Tag, exposed as a plain method. Like the property setter, it
        /// passes the value as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [DispId(16822289)] bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        #endregion


    }

    /// <summary>
    /// A minimal tool interface with only Run and Terminate, each pinned to a DispId.
    /// </summary>
    [ComImport, Guid("E61C883C-4B0C-4785-B80A-FC47ECE81DFE"), TypeLibType((short) 0x10c0), System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogDataAnalysisTool
    {
        [DispId(0x0101d00a), MethodImpl(MethodImplOptions.InternalCall)]
        void Run();
        [DispId(0x0101d00b), MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
    }

    /// <summary>
    /// The full tool interface. .NET does not carry a base COM interface's slots into a derived
    /// one, so Run and Terminate are declared again here at their own positions to keep the layout.
    /// </summary>
    [ComImport, Guid("445D29D9-D8FA-4DC2-8BB7-A27BA62E34DD"), TypeLibType((short) 0x1010), System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogDataAnalysisTool_Disp : ICogDataAnalysisTool
    {
        [DispId(0x0101d000)]
        CogRunStatus RunStatus { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run();
        [DispId(0x0101d002)]
        string ToolName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
        /// <summary>
        /// RunParams and Results cross the boundary as interface pointers. Assigning RunParams
        /// passes a parameter object's interface to the native tool.
        /// </summary>
        [DispId(0x0102f003)]
        ICogDataAnalysisParams RunParams { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x0102f004)]
        CogDataAnalysisResults Results { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        #region
        /// <summary>
        /// These three record-enable settings are enum values, which cross the boundary as their
        /// underlying integers.
        /// </summary>
        [DispId(0x0101d00c)]
        CogToolLastRunRecordConstants LastRunRecordEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x0101d00d)]
        CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x0101d00e)]
        CogToolCurrentRecordConstants CurrentRecordEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x0101d012)]
        CogStringCollection ExposedInputProperties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x0101d013)]
        CogStringCollection ExposedOutputProperties { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Each call returns a record object built by the native tool as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRecord CreateCurrentRecord();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRecord CreateLastRunRecord();
        [DispId(0x0101d016)]
        string ControlProgID { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// These two calls control event delivery, and EventDeliverySuspended reports on it. That
        /// property is declared as an int rather than a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        [DispId(0x01003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [DispId(0x0100b011)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        #endregion
    }

    /// <summary>
    /// The channel collection interface holds buffering and rejection settings, full read-write
    /// collection access, and calls that reset state or run the analysis. Its attributes are
    /// written with fully qualified names but mean the same as those on the interfaces above.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("5C722F14-3B58-4777-B72D-CCC0A080FE9A"), System.Runtime.InteropServices.TypeLibType(((short)(0x1010))), System.Security.SuppressUnmanagedCodeSecurity()]
    public interface ICogDataAnalysis_Disp : ICogDataAnalysis
    {
        /// <summary>
        /// ChannelBufferLength can be read and written, while NumBufferedValues below can only be
        /// read.
        /// </summary>
        [DispId(0x0102f02f)]
        int ChannelBufferLength { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: System.Runtime.InteropServices.In()]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x0102f030)]
        int NumBufferedValues { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x0102f031)]
        bool RejectOnInvalidData { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: System.Runtime.InteropServices.In()]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x0102f005)]
        bool IndividualResultsEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: System.Runtime.InteropServices.In()]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
        IEnumerator GetEnumerator();

        [DispId(16916487)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Unlike the results indexer, this one also has a setter, which passes a channel interface
        /// pointer for the VARIANT key or index.
        /// </summary>
        [DispId(0)]
        ICogDataAnalysisChannel this[[In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindItem([In, MarshalAs(UnmanagedType.Interface)] ICogDataAnalysisChannel Item);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Key([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindKey([In, MarshalAs(UnmanagedType.BStr)] string Key);

        /// <summary>
        /// Remove takes the same VARIANT argument as the indexer, so it accepts whatever boxed
        /// value the indexer does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Move([In] int FromIndex, [In] int ToIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// This is the setter half of the indexed Key property. Despite its name, the parameter
        /// pvarRet carries the new key string in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_Key([In] int Index, [In, MarshalAs(UnmanagedType.BStr)] string pvarRet);

        /// <summary>
        /// Index is optional, and callers that omit it pass -1. The native object decides where
        /// such an item goes, and the new channel's interface is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogDataAnalysisChannel AddNew([In, MarshalAs(UnmanagedType.BStr)] string Key, [In, Optional, DefaultParameterValue(-1)] int Index);

        /// <summary>
        /// With no MarshalAs, the returned array crosses as a SAFEARRAY and arrives as a managed
        /// array of the enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogDataAnalysisToolToleranceStatusConstants[] GetAggregateToleranceStatuses();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetRunningStatistics();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetBufferedValues();

        /// <summary>
        /// Execute returns its results as a CogDataAnalysisResults interface pointer, the same type
        /// the tool's Results property returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogDataAnalysisResults Execute();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// HasChanged shares its DispId with HasChanged on the tool interface above.
        /// </summary>
        [DispId(0x0100b011)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// This is declared as an int, like the tool's property with the same DispId.
        /// </summary>
        [DispId(0x01003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

}
