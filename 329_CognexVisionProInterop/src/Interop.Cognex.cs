// spell-checker:disable
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro;
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// CogStatistics
    /// </summary>
    [ComImport,
    Guid("B6874D83-7F3A-42CC-8F25-9D75644359F3"),
    SuppressUnmanagedCodeSecurity,
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ICogStatistics {

        #region Automation Methods
        /// <summary>
        /// GetBufferedNumSamples
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        [DispId(16969844)]
        int GetBufferedNumSamples([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedMean
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        [DispId(16969845)]
        double GetBufferedMean([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedStandardDeviation
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        [DispId(16969846)]
        double GetBufferedStandardDeviation([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedMinValue
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        [DispId(16969847)]
        double GetBufferedMinValue([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedMaxValue
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        [DispId(16969848)]
        double GetBufferedMaxValue([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedValues
        /// </summary>
        /// <param name="InvalidDataValue">IN</param>
        /// <param name="BufferedValues">OUT</param>
        /// <param name="ValueIsInvalid">OUT</param>
        [DispId(16969849)]
        void GetBufferedValues(
         [MarshalAs(UnmanagedType.R8), In] Double InvalidDataValue,
         [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out Double[] BufferedValues,
         [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BOOL)] out Boolean[] ValueIsInvalid);
        /// <summary>
        /// SetLimits
        /// </summary>
        /// <param name="WarnLowLimit">IN</param>
        /// <param name="WarnHighLimit">IN</param>
        /// <param name="RejectLowLimit">IN</param>
        /// <param name="RejectHighLimit">IN</param>
        [DispId(16969850)]
        void SetLimits(
         [MarshalAs(UnmanagedType.R8), In] Double WarnLowLimit,
         [MarshalAs(UnmanagedType.R8), In] Double WarnHighLimit,
         [MarshalAs(UnmanagedType.R8), In] Double RejectLowLimit,
         [MarshalAs(UnmanagedType.R8), In] Double RejectHighLimit);
        /// <summary>
        /// GetLimits
        /// </summary>
        /// <param name="WarnLowLimit">OUT:  Optional</param>
        /// <param name="WarnHighLimit">OUT:  Optional</param>
        /// <param name="RejectLowLimit">OUT:  Optional</param>
        /// <param name="RejectHighLimit">OUT:  Optional</param>
        [DispId(16969851)]
        void GetLimits(
         [MarshalAs(UnmanagedType.R8), Optional] out Double WarnLowLimit,
         [MarshalAs(UnmanagedType.R8), Optional] out Double WarnHighLimit,
         [MarshalAs(UnmanagedType.R8), Optional] out Double RejectLowLimit,
         [MarshalAs(UnmanagedType.R8), Optional] out Double RejectHighLimit);
        /// <summary>
        /// SetLimitEnables
        /// </summary>
        /// <param name="WarnLowLimitEnabled">IN</param>
        /// <param name="WarnHighLimitEnabled">IN</param>
        /// <param name="RejectLowLimitEnabled">IN</param>
        /// <param name="RejectHighLimitEnabled">IN</param>
        [DispId(16969852)]
        void SetLimitEnables(
         [MarshalAs(UnmanagedType.VariantBool), In] Boolean WarnLowLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), In] Boolean WarnHighLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), In] Boolean RejectLowLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), In] Boolean RejectHighLimitEnabled);
        /// <summary>
        /// GetLimitEnables
        /// </summary>
        /// <param name="WarnLowLimitEnabled">OUT:  Optional</param>
        /// <param name="WarnHighLimitEnabled">OUT:  Optional</param>
        /// <param name="RejectLowLimitEnabled">OUT:  Optional</param>
        /// <param name="RejectHighLimitEnabled">OUT:  Optional</param>
        [DispId(16969853)]
        void GetLimitEnables(
         [MarshalAs(UnmanagedType.VariantBool), Optional] out Boolean WarnLowLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), Optional] out Boolean WarnHighLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), Optional] out Boolean RejectLowLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), Optional] out Boolean RejectHighLimitEnabled);
        /// <summary>
        /// AddValue
        /// </summary>
        /// <param name="NewValue">IN</param>
        [DispId(16969898)]
        CogDataAnalysisToleranceStatusConstants AddValue([MarshalAs(UnmanagedType.R8), In] Double NewValue);
        /// <summary>
        /// AddEmptyValue
        /// </summary>
        [DispId(16969899)]
        void AddEmptyValue();
        /// <summary>
        /// ResetRunningStatistics
        /// </summary>
        [DispId(16969900)]
        void ResetRunningStatistics();
        /// <summary>
        /// ResetBufferedValues
        /// </summary>
        [DispId(16969901)]
        void ResetBufferedValues();

        #endregion Automation Methods
    } // ICogStatistics


    /// <summary>
    /// ICogStatistics_Disp
    /// </summary>
    [ComImport,
    TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), 
    Guid("0A8CF89A-C615-402C-B3F1-B198A453112B"),
    SuppressUnmanagedCodeSecurity]
    public interface ICogStatistics_Disp : ICogStatistics {

        #region Properties
        /// <summary>
        /// Get RunningNumSamples.
        /// </summary>
        [DispId(16969980)]
        Int32 RunningNumSamples { get; }
        /// <summary>
        /// Get RunningMean.
        /// </summary>
        [DispId(16969981)]
        Double RunningMean { get; }
        /// <summary>
        /// Get RunningStandardDeviation.
        /// </summary>
        [DispId(16969982)]
        Double RunningStandardDeviation { get; }
        /// <summary>
        /// Get RunningMinValue.
        /// </summary>
        [DispId(16969983)]
        Double RunningMinValue { get; }
        /// <summary>
        /// Get RunningMaxValue.
        /// </summary>
        [DispId(16969984)]
        Double RunningMaxValue { get; }
        /// <summary>
        /// Get/Set Description.
        /// </summary>
        [DispId(16969985)]
        String Description { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Get/Set NominalValue.
        /// </summary>
        [DispId(16969986)]
        Double NominalValue { get; [param: In] set; }
        /// <summary>
        /// Get/Set WarnLowLimitEnabled.
        /// </summary>
        [DispId(16969987)]
        Boolean WarnLowLimitEnabled { get; [param: In] set; }
        /// <summary>
        /// Get/Set WarnHighLimitEnabled.
        /// </summary>
        [DispId(16969988)]
        Boolean WarnHighLimitEnabled { get; [param: In] set; }
        /// <summary>
        /// Get/Set RejectLowLimitEnabled.
        /// </summary>
        [DispId(16969989)]
        Boolean RejectLowLimitEnabled { get; [param: In] set; }
        /// <summary>
        /// Get/Set RejectHighLimitEnabled.
        /// </summary>
        [DispId(16969990)]
        Boolean RejectHighLimitEnabled { get; [param: In] set; }
        /// <summary>
        /// Get/Set WarnLowLimit.
        /// </summary>
        [DispId(16969991)]
        Double WarnLowLimit { get; [param: In] set; }
        /// <summary>
        /// Get/Set WarnHighLimit.
        /// </summary>
        [DispId(16969992)]
        Double WarnHighLimit { get; [param: In] set; }
        /// <summary>
        /// Get/Set RejectLowLimit.
        /// </summary>
        [DispId(16969993)]
        Double RejectLowLimit { get; [param: In] set; }
        /// <summary>
        /// Get/Set RejectHighLimit.
        /// </summary>
        [DispId(16969994)]
        Double RejectHighLimit { get; [param: In] set; }
        /// <summary>
        /// Get/Set BufferLength.
        /// </summary>
        [DispId(16969862)]
        Int32 BufferLength { get; [param: In] set; }
        /// <summary>
        /// Get NumBufferedValues.
        /// </summary>
        [DispId(16969863)]
        Int32 NumBufferedValues { get; }

        #endregion

        #region Automation Methods
        /// <summary>
        /// GetBufferedNumSamples
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        int GetBufferedNumSamples([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedMean
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        double GetBufferedMean([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedStandardDeviation
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        double GetBufferedStandardDeviation([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedMinValue
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        double GetBufferedMinValue([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedMaxValue
        /// </summary>
        /// <param name="StartIndex">IN:  Defaults to 0</param>
        /// <param name="EndIndex">IN:  Defaults to -1</param>
        double GetBufferedMaxValue([MarshalAs(UnmanagedType.I4), In] Int32 StartIndex = 0, [MarshalAs(UnmanagedType.I4), In] Int32 EndIndex = -1);
        /// <summary>
        /// GetBufferedValues
        /// </summary>
        /// <param name="InvalidDataValue">IN</param>
        /// <param name="BufferedValues">OUT</param>
        /// <param name="ValueIsInvalid">OUT</param>
        void GetBufferedValues(
         [MarshalAs(UnmanagedType.R8), In] Double InvalidDataValue,
         [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out Double[] BufferedValues,
         [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BOOL)] out Boolean[] ValueIsInvalid);
        /// <summary>
        /// SetLimits
        /// </summary>
        /// <param name="WarnLowLimit">IN</param>
        /// <param name="WarnHighLimit">IN</param>
        /// <param name="RejectLowLimit">IN</param>
        /// <param name="RejectHighLimit">IN</param>
        void SetLimits(
         [MarshalAs(UnmanagedType.R8), In] Double WarnLowLimit,
         [MarshalAs(UnmanagedType.R8), In] Double WarnHighLimit,
         [MarshalAs(UnmanagedType.R8), In] Double RejectLowLimit,
         [MarshalAs(UnmanagedType.R8), In] Double RejectHighLimit);
        /// <summary>
        /// GetLimits
        /// </summary>
        /// <param name="WarnLowLimit">OUT:  Optional</param>
        /// <param name="WarnHighLimit">OUT:  Optional</param>
        /// <param name="RejectLowLimit">OUT:  Optional</param>
        /// <param name="RejectHighLimit">OUT:  Optional</param>
        void GetLimits(
         [MarshalAs(UnmanagedType.R8), Optional] out Double WarnLowLimit,
         [MarshalAs(UnmanagedType.R8), Optional] out Double WarnHighLimit,
         [MarshalAs(UnmanagedType.R8), Optional] out Double RejectLowLimit,
         [MarshalAs(UnmanagedType.R8), Optional] out Double RejectHighLimit);
        /// <summary>
        /// SetLimitEnables
        /// </summary>
        /// <param name="WarnLowLimitEnabled">IN</param>
        /// <param name="WarnHighLimitEnabled">IN</param>
        /// <param name="RejectLowLimitEnabled">IN</param>
        /// <param name="RejectHighLimitEnabled">IN</param>
        void SetLimitEnables(
         [MarshalAs(UnmanagedType.VariantBool), In] Boolean WarnLowLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), In] Boolean WarnHighLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), In] Boolean RejectLowLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), In] Boolean RejectHighLimitEnabled);
        /// <summary>
        /// GetLimitEnables
        /// </summary>
        /// <param name="WarnLowLimitEnabled">OUT:  Optional</param>
        /// <param name="WarnHighLimitEnabled">OUT:  Optional</param>
        /// <param name="RejectLowLimitEnabled">OUT:  Optional</param>
        /// <param name="RejectHighLimitEnabled">OUT:  Optional</param>
        void GetLimitEnables(
         [MarshalAs(UnmanagedType.VariantBool), Optional] out Boolean WarnLowLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), Optional] out Boolean WarnHighLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), Optional] out Boolean RejectLowLimitEnabled,
         [MarshalAs(UnmanagedType.VariantBool), Optional] out Boolean RejectHighLimitEnabled);
        /// <summary>
        /// AddValue
        /// </summary>
        /// <param name="NewValue">IN</param>
        CogDataAnalysisToleranceStatusConstants AddValue([MarshalAs(UnmanagedType.R8), In] Double NewValue);
        /// <summary>
        /// AddEmptyValue
        /// </summary>
        void AddEmptyValue();
        /// <summary>
        /// ResetRunningStatistics
        /// </summary>
        void ResetRunningStatistics();
        /// <summary>
        /// ResetBufferedValues
        /// </summary>
        void ResetBufferedValues();

        #endregion Automation Methods

        #region CogObject Implementation
        #region Get-only Properties
        /// <summary>
        /// Get Name.
        /// </summary>
        [DispId(16970014)]
        String Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        #endregion

        #region Read/Write Properties
        /// <summary>
        /// Get/Set CurrentValue.
        /// </summary>
        [DispId(16969817)]
        Double CurrentValue { get; [param: In] set; }
        /// <summary>
        /// Get CurrentValueIsInvalid.
        /// </summary>
        [DispId(16969819)]
        Boolean CurrentValueIsInvalid { get; }
        #endregion

        #region Automation Methods
        /// <summary>
        /// GetLocalComputerName
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetLocalComputerName();
        /// <summary>
        /// Clone
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// CreateObject
        /// </summary>
        /// <param name="ProgIDOrClassID">IN</param>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        Object CreateObject([MarshalAs(UnmanagedType.BStr), In] String ProgIDOrClassID);
        #endregion

        #region COM Event Helper Interface
        /// <summary>
        /// Get/Set Tag.
        /// </summary>
        Object Tag { [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] set; }
        /// <summary>
        /// let_Tag
        /// </summary>
        /// <param name="pVal">IN</param>
        void let_Tag([MarshalAs(UnmanagedType.Struct), In] Object pVal);
        #endregion

        #region Read/Write Properties
        /// <summary>
        /// Get/Set HasChanged.
        /// </summary>
        [DispId(16822289)]
        Boolean HasChanged { get; [param: In] set; }
        #endregion

        #region Automation Methods
        /// <summary>
        /// SuspendEventDelivery
        /// </summary>
        void SuspendEventDelivery();
        /// <summary>
        /// ResumeAndFireEvent
        /// </summary>
        void ResumeAndFireEvent();
        #endregion

        #region Get-only Properties
        /// <summary>
        /// Get EventDeliverySuspended.
        /// </summary>
        [DispId(16789511)]
        Int32 EventDeliverySuspended { get; }
        #endregion
        #endregion
    } // ICogStatistics_Disp



    /// <summary>
    /// ICogStopwatch
    /// </summary>
    [ComImport,
    Guid("86C4F50C-99AD-11D2-84DB-0060082EB7E8"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    SuppressUnmanagedCodeSecurity]
    public interface ICogStopwatch {

        #region Automation Methods
        /// <summary>
        /// Start
        /// </summary>
        [DispId(16830465)]
        void Start();
        /// <summary>
        /// Stop
        /// </summary>
        [DispId(16830466)]
        void Stop();
        /// <summary>
        /// Reset
        /// </summary>
        [DispId(16830467)]
        void Reset();

        #endregion Automation Methods
    } // ICogStopwatch


    /// <summary>
    /// ICogStopwatch_Disp
    /// </summary>
    [ComImport,
    Guid("793B0AF2-99AD-11D2-84DB-0060082EB7E8"),
    TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), 
    SuppressUnmanagedCodeSecurity]
    public interface ICogStopwatch_Disp : ICogStopwatch {

        #region Automation Methods
        /// <summary>
        /// Start
        /// </summary>
        void Start();
        /// <summary>
        /// Stop
        /// </summary>
        void Stop();
        /// <summary>
        /// Reset
        /// </summary>
        void Reset();

        #endregion Automation Methods

        #region Get-only Properties
        /// <summary>
        /// Get Seconds.
        /// </summary>
        [DispId(16830468)]
        Double Seconds { get; }
        /// <summary>
        /// Get Milliseconds.
        /// </summary>
        [DispId(16830472)]
        Double Milliseconds { get; }
        /// <summary>
        /// Get Running.
        /// </summary>
        [DispId(16830469)]
        Boolean Running { get; }
        /// <summary>
        /// Get ResolutionInSeconds.
        /// </summary>
        [DispId(16830470)]
        Double ResolutionInSeconds { get; }
        #endregion

        #region Read/Write Properties
        /// <summary>
        /// Get/Set Count.
        /// </summary>
        [DispId(16830473)]
        Int32 Count { get; [param: In] set; }
        #endregion

        #region Get-only Properties
        /// <summary>
        /// Get Ticks.
        /// </summary>
        [DispId(16830474)]
        Double Ticks { get; }
        /// <summary>
        /// Get RawTicks64.
        /// </summary>
        [DispId(16830475)]
        Int64 RawTicks64 { get; }
        /// <summary>
        /// Get TicksPerSecond64.
        /// </summary>
        [DispId(16830476)]
        Int64 TicksPerSecond64 { get; }
        /// <summary>
        /// Get MicroSeconds.
        /// </summary>
        [DispId(16830477)]
        Double MicroSeconds { get; }
        #endregion

        #region CogObject Implementation
        #region Automation Methods
        /// <summary>
        /// GetLocalComputerName
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetLocalComputerName();
        /// <summary>
        /// Clone
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// CreateObject
        /// </summary>
        /// <param name="ProgIDOrClassID">IN</param>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        Object CreateObject([MarshalAs(UnmanagedType.BStr), In] String ProgIDOrClassID);
        #endregion

        #region COM Event Helper Interface
        /// <summary>
        /// Get/Set Tag.
        /// </summary>
        Object Tag { [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] set; }
        /// <summary>
        /// let_Tag
        /// </summary>
        /// <param name="pVal">IN</param>
        void let_Tag([MarshalAs(UnmanagedType.Struct), In] Object pVal);
        #endregion
        #endregion
    } // ICogStopwatch_Disp



    /// <summary>
    /// ICogShape_Disp
    /// </summary>
    [ComImport,
    SuppressUnmanagedCodeSecurity,
    TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), 
    Guid("DE9221BF-EFD2-4AA5-8554-05D4F78B6CA3")]
    public interface ICogShape_Disp : ICogShape {

        #region Read/Write Properties
        /// <summary>
        /// Get/Set SelectedSpaceName.
        /// </summary>
        [DispId(16846857)]
        String SelectedSpaceName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        #endregion

        #region Automation Methods
        /// <summary>
        /// DistanceToPoint
        /// </summary>
        /// <param name="X">IN</param>
        /// <param name="Y">IN</param>
        Double DistanceToPoint([MarshalAs(UnmanagedType.R8), In] Double X, [MarshalAs(UnmanagedType.R8), In] Double Y);
        /// <summary>
        /// Map
        /// </summary>
        /// <param name="Transform">IN</param>
        /// <param name="CopyFlags">IN:  Defaults to CogCopyShapeConstants.All</param>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShape Map(
         [MarshalAs(UnmanagedType.Interface), In] ICogTransform2D Transform,
         [MarshalAs(UnmanagedType.I4), In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// FitToImage
        /// </summary>
        /// <param name="Image">IN</param>
        /// <param name="XScale">IN:  Defaults to 1</param>
        /// <param name="YScale">IN:  Defaults to 1</param>
        void FitToImage(
         [MarshalAs(UnmanagedType.Interface), In] ICogImage Image,
         [MarshalAs(UnmanagedType.R8), In] Double XScale = 1,
         [MarshalAs(UnmanagedType.R8), In] Double YScale = 1);
        /// <summary>
        /// FitToBoundingBox
        /// </summary>
        /// <param name="BoundingRectangle">IN</param>
        void FitToBoundingBox([MarshalAs(UnmanagedType.Interface), In] CogRectangle BoundingRectangle);
        /// <summary>
        /// EnclosingRectangle
        /// </summary>
        /// <param name="CopyFlags">IN:  Defaults to CogCopyShapeConstants.All</param>
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle EnclosingRectangle([MarshalAs(UnmanagedType.I4), In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        /// <summary>
        /// SuspendEventDelivery
        /// </summary>
        void SuspendEventDelivery();
        /// <summary>
        /// ResumeAndFireEvent
        /// </summary>
        void ResumeAndFireEvent();
        #endregion

        #region Get-only Properties
        /// <summary>
        /// Get EventDeliverySuspended.
        /// </summary>
        [DispId(16789511)]
        Int32 EventDeliverySuspended { get; }
        #endregion
    } // ICogShape_Disp
}
