/*
 * Gives InSightDevice small static helpers that each take their target as object, cast it to the
 * one type they need and make a single call, plus a few instance properties and an autofocus state
 * machine. The acquisition helpers follow a chain: a SolmetorInSight yields its socket, and the
 * socket yields its acquisition object. That object yields its settings, and the settings yield
 * per-feature flags, ranges and values along with nested focus, illumination and white balance
 * objects. Label and description helpers return Resources text for the settings the editor shows.
 * The rest read events and properties, compare strings, look up localized text, and start, stop or
 * wait on connections, tasks and timers.
 */
namespace Cognex.Designer.InSight.Multicam.Device
{
    using Resources = Cognex.Designer.InSight.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    using Cognex.Common;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Devices;
    using Cognex.Designer.InSight.Multicam.Adapters;
    using Cognex.Designer.InSight.Multicam.Device;
    using Cognex.Designer.InSight.Properties;
    using Cognex.Designer.InSight.Script._Script;
    using Cognex.Designer.Sequences.LogicExpressions;
    using Cognex.Designer.Sequences.VisionTools;
    using Cognex.Diagnostics;
    using Cognex.InSight;
    // using Cognex.InSight.Common; (no part declares it, nothing of it is used; declaring it would hide Cognex.Common in other parts)
    using Cognex.InSight.Internal;
    using Cognex.InSight.Remoting;
    using Cognex.InSight.Remoting.Serialization;
    using Cognex.Remoting.CogSocket;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Threading.Tasks;

    public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider, IDeviceDescription, INotifyProjectComponent, IProjectComponent, ISpreadsheetExecutionDevice, IDevice, IApplicationComponent, INotifyPropertyChanged, IAcquisitionDevice
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding each helper into its caller, so every cast and
        /// call stays its own frame. A target of any other type throws InvalidCastException at the
        /// cast, and a null target throws NullReferenceException when its member is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyWhiteBalance(object e) => ( ( InSightDeviceWhiteBalance ) e ).Apply();
        /// <summary>
        /// The socket comes from the sensor object; GetAcquisitionObject and GetSocketAcquisition
        /// then take that socket to its acquisition object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCogSocket2(object e) => ( ( SolmetorInSight ) e ).CogSocket;
        /// <summary>
        /// Asks the socket for camera information; the result is handed back as object and the
        /// caller casts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadCameraInfo(object e) => ( ( SolmetorCogSocket ) e ).GetCameraInfo();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAcquisitionObject(object e) => ( ( SolmetorCogSocket ) e ).Acq;
        /// <summary>
        /// Resets the acquisition object to its defaults and returns whatever that call returns,
        /// boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResetAcquisitionDefaults(object e) => ( ( SolmetorCogSocketAcq ) e ).ResetToDefaults();
        /// <summary>
        /// Task.Wait blocks the calling thread until the task ends; if the task faulted, its
        /// exception comes out wrapped in an AggregateException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WaitForTask(object e) => ( ( Task ) e ).Wait();
        /// <summary>
        /// The settings object returned here is the one that every supported-flag, range and value
        /// reader below casts to SolmetorCogAcqSettings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchAcqSettings(object e) => ( ( SolmetorCogSocketAcq ) e ).GetAcqSettings();
        /// <summary>
        /// Label and description helpers read through Resources on every call; nothing is cached in
        /// this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TriggerModeLabel() => Resources.TriggerMode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TriggerModeDescription() => Resources.DefinesHowTheCameraWillBeTriggeredToAcquireAn;
        /// <summary>
        /// Each optional setting has an Is…Supported flag read apart from its value and range, so a
        /// caller can check the flag before reading the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadDelaySupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsDelaySupported;
        /// <summary>
        /// The range comes back as object; its type is left to the caller's cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadDelayRange(object e) => ( ( SolmetorCogAcqSettings ) e ).DelayRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AcquisitionLabel() => Resources.Acquisition;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DelayDescription() => Resources.DefinesTheDelayBetweenTheTimeThatATriggerToAcquire;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadStrobeStartSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsStrobeStartSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StrobeStartLabel() => Resources.StrobeStart;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadStrobePolaritySupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsStrobePolaritySupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStrobePolarity(object e) => ( ( SolmetorCogAcqSettings ) e ).StrobePolarity;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StrobePolarityLabel() => Resources.StrobePolarity;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StrobeDescription() => Resources.DefinesTheSignalThatWillFireAConnectedStrobe;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadExposureSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsExposureSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadExposureRange(object e) => ( ( SolmetorCogAcqSettings ) e ).ExposureRange;
        /// <summary>
        /// Exposure is the only SolmetorCogAcqSettings value in this group read as a double;
        /// polarity, offset, gain, orientation and the row and column values are ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadExposure(object e) => ( ( SolmetorCogAcqSettings ) e ).Exposure;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExposureLabel() => Resources.Exposurems;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExposureDescription() => Resources.DefinesTheExposureTimeWhenTheCameraReceivesAn;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadOffsetSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsOffsetSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadOffsetRange(object e) => ( ( SolmetorCogAcqSettings ) e ).OffsetRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadOffset(object e) => ( ( SolmetorCogAcqSettings ) e ).Offset;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OffsetLabel() => Resources.Offset;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OffsetDescription() => Resources.DefinesADirectCurrentDCLevelThatIsAddedOr;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadGainSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsGainSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadGainRange(object e) => ( ( SolmetorCogAcqSettings ) e ).GainRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadGain(object e) => ( ( SolmetorCogAcqSettings ) e ).Gain;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GainDescription() => Resources.DefinesTheGainOfTheAmplifierStageThatPrecedesThe;
        /// <summary>
        /// Orientation has a value reader here but no supported flag or range reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadOrientation(object e) => ( ( SolmetorCogAcqSettings ) e ).Orientation;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OrientationLabel() => Resources.Orientation;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OrientationDescription() => Resources.DefinesTheOrientationAtWhichTheAcquiredImageWillBe;
        /// <summary>
        /// Start row, start column and number of columns each have both a supported and an editable
        /// flag; number of rows has only the editable one. Both flags come from the same settings
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadStartRowSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsStartRowSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadStartRowEditable(object e) => ( ( SolmetorCogAcqSettings ) e ).IsStartRowEditable;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStartRow(object e) => ( ( SolmetorCogAcqSettings ) e ).StartRow;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadStartRowRange(object e) => ( ( SolmetorCogAcqSettings ) e ).StartRowRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartRowDescription() => Resources.DefinesTheFirstRowToBeTransferredFromTheImage;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadNumberOfRowsEditable(object e) => ( ( SolmetorCogAcqSettings ) e ).IsNumberOfRowsEditable;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadNumberOfRows(object e) => ( ( SolmetorCogAcqSettings ) e ).NumberOfRows;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadNumberOfRowsRange(object e) => ( ( SolmetorCogAcqSettings ) e ).NumberOfRowsRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NumberOfRowsLabel() => Resources.NumberOfRows;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NumberOfRowsDescription() => Resources.DefinesTheNumberOfImageSensorRowsToBeTransferred;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadStartColumnSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsStartColumnSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadStartColumnEditable(object e) => ( ( SolmetorCogAcqSettings ) e ).IsStartColumnEditable;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStartColumn(object e) => ( ( SolmetorCogAcqSettings ) e ).StartColumn;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadStartColumnRange(object e) => ( ( SolmetorCogAcqSettings ) e ).StartColumnRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartColumnLabel() => Resources.StartColumn;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartColumnDescription() => Resources.DefinesTheFirstColumnToBeTransferredFromTheImage;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadNumberOfColumnsSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsNumberOfColumnsSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadNumberOfColumnsEditable(object e) => ( ( SolmetorCogAcqSettings ) e ).IsNumberOfColumnsEditable;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadNumberOfColumnsRange(object e) => ( ( SolmetorCogAcqSettings ) e ).NumberOfColumnsRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadNumberOfColumns(object e) => ( ( SolmetorCogAcqSettings ) e ).NumberOfColumns;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NumberOfColumnsLabel() => Resources.NumberOfColumns;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NumberOfColumnsDescription() => Resources.DefinesTheNumberOfImageSensorColumnsToBe;
        /// <summary>
        /// Status and temperature have only labels here, with no readers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StatusLabel() => Resources.Status;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TemperatureLabel() => Resources.TemperatureC;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadTriggerDebounceSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsTriggerDebounceSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadTriggerDebounceRange(object e) => ( ( SolmetorCogAcqSettings ) e ).TriggerDebounceRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TriggerDebounceLabel() => Resources.TriggerDebouncems;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TriggerDebounceDescription() => Resources.DefinesTheTriggerDebounce;
        /// <summary>
        /// The focus chain runs from settings to focus settings to region: ReadFocusSettings, then
        /// ReadFocusRegion, then the X, Width and Height readers on the resulting
        /// ToolboxAdjustableRegion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadFocusSettingsSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsFocusSettingsSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadFocusSettings(object e) => ( ( SolmetorCogAcqSettings ) e ).Focus;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadFocusRegion(object e) => ( ( SolmetorCogFocusSettings ) e ).Region;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadRegionX(object e) => ( ( ToolboxAdjustableRegion ) e ).X;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadRegionWidth(object e) => ( ( ToolboxAdjustableRegion ) e ).Width;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadRegionHeight(object e) => ( ( ToolboxAdjustableRegion ) e ).Height;
        /// <summary>
        /// The four doubles go to Verify in the order given (h, o, s, w) with no reordering, so
        /// callers must match Verify's own parameter order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VerifyFocusRegion(object e, double h, double o, double s, double w) => ( ( SolmetorCogFocusSettings ) e ).Verify(h, o, s, w);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FocusControlsLabel() => Resources.FocusControls;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FocusRegionDescription() => Resources.DefinesTheFocusRegion;
        /// <summary>
        /// Position support is a flag on the focus settings object, not on the acquisition
        /// settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadFocusPositionSupported(object e) => ( ( SolmetorCogFocusSettings ) e ).IsPositionSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AutofocusDescription() => Resources.DefinesTheAutofocus;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadFocusPositionRange(object e) => ( ( SolmetorCogFocusSettings ) e ).PositionRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadFocusPosition(object e) => ( ( SolmetorCogFocusSettings ) e ).Position;
        /// <summary>
        /// The cast to string throws for a non-string argument; a null passes on to
        /// FormatResourceText as a null string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveResourceText(object e) => FormatResourceText( ( string ) e );
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FocusPositionDescription() => Resources.DefinesTheFocusPosition;
        /// <summary>
        /// The white balance value comes back as object; the helpers that act on white balance all
        /// cast their argument to InSightDeviceWhiteBalance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadWhiteBalance(object e) => ( ( SolmetorCogAcqSettings ) e ).WhiteBalance;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadIlluminationSettingsSupported(object e) => ( ( SolmetorCogAcqSettings ) e ).IsIlluminationSettingsSupported;
        /// <summary>
        /// Illumination settings hang off the acquisition settings; the mode, bank enables and
        /// intensity readers below cast to SolmetorCogIlluminationSettings instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadIllumination(object e) => ( ( SolmetorCogAcqSettings ) e ).Illumination;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadIlluminationMode(object e) => ( ( SolmetorCogIlluminationSettings ) e ).IlluminationMode;
        /// <summary>
        /// Follows the same pattern as ResolveResourceText, but goes through FormatLocalizedText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveDisplayText(object e) => FormatLocalizedText( ( string ) e );
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IlluminationControlsLabel() => Resources.IlluminationControls;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IlluminationModeDescription() => Resources.DefinesTheIlluminationMode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadBankEnablesRange(object e) => ( ( SolmetorCogIlluminationSettings ) e ).BankEnablesRange;
        /// <summary>
        /// Bank enables is an int with its own range; GetBankEnablesSupported, further down, reads
        /// the matching supported flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadBankEnables(object e) => ( ( SolmetorCogIlluminationSettings ) e ).BankEnables;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BankSelectionLabel() => Resources.BankSelection;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadIntensityRange(object e) => ( ( SolmetorCogIlluminationSettings ) e ).IntensityRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadIntensity(object e) => ( ( SolmetorCogIlluminationSettings ) e ).Intensity;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IntensityLabel() => Resources.Intensity;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IntensityDescription() => Resources.DefinesTheilluminationIntensity;
        /// <summary>
        /// Hashtable.Add throws ArgumentException for a key already present, so a table refilled
        /// through AddSettingsEntry needs this clear first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSettingsTable(object e) => ( ( Hashtable ) e ).Clear();
        /// <summary>
        /// Each call adds one more subscription, so calling twice with the same handler makes it
        /// run twice per change. The handler must be a plain EventHandler, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SubscribeCustomPropertyChanged(object e, object h) => ( ( ICustomProperty ) e ).ValueChanged += ( ( EventHandler ) h );
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadCustomPropertyName(object e) => ( ( ICustomProperty ) e ).Name;
        /// <summary>
        /// A null key makes Hashtable.Add throw ArgumentNullException; a null value is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSettingsEntry(object e, object h, object o) => ( ( Hashtable ) e ).Add(h, o);
        /// <summary>
        /// Both read-only setters take a plain bool, so the flag is never boxed; only the target is
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRegionPropertyReadOnly(object e, bool value) => ( ( AdjustableRegionProperty ) e ).ReadOnly = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutofocusPropertyReadOnly(object e, bool value) => ( ( AutofocusProperty ) e ).ReadOnly = value;
        /// <summary>
        /// Uses the same cast and member as GetAcquisitionObject; either yields the socket's
        /// acquisition object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSocketAcquisition(object e) => ( ( SolmetorCogSocket ) e ).Acq;
        /// <summary>
        /// Increments the counter and returns that call's result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IncrementScopedCounter(object e) => ( ( ScopedCounter ) e ).Increment();
    }
}

namespace Cognex.Designer.InSight.Multicam.Device
{
    using System;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using Cognex.Designer.Core;
    using global::Designer.CustomProperties;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Devices.IO;
    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.Remote;
    using Cognex.Diagnostics.Logging;
    using Cognex.InSight;
    using Cognex.InSight.Remoting.Serialization;
    using Resources = Cognex.Designer.InSight.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// The rest of the device's small helpers, in the style of the other pieces: each takes its
    /// target as object and casts it to the type it needs.
    /// </summary>
    public partial class InSightDevice
    {
        /// <summary>
        /// Runs the autofocus that Autofocus starts through its hand-built builder; the work itself
        /// is DoAutoFocus, and the builder completes when it returns.
        /// </summary>
        private struct AutofocusStateMachine : IAsyncStateMachine
        {
            /// <summary>
            /// This is the device whose DoAutoFocus runs. A null here makes the call fail inside
            /// the try, and the builder receives that NullReferenceException.
            /// </summary>
            public InSightDevice Device;
            /// <summary>
            /// Holds the builder from CreateAsyncVoidBuilder. Being a struct, it has to be used
            /// through this field; calling SetResult on a copy would not complete this one.
            /// </summary>
            public AsyncVoidMethodBuilder Builder;
            /// <summary>
            /// -2 marks the machine finished; both exits of MoveNext set it, and MoveNext never
            /// reads it.
            /// </summary>
            public int State;

            /// <summary>
            /// There is no await, so one MoveNext call runs DoAutoFocus to its end on the calling
            /// thread and completes the builder before returning.
            /// </summary>
            public void MoveNext()
            {
                // Only DoAutoFocus is inside the try, so a throw from the builder calls themselves
                // is never caught and reported a second time.
                try
                {
                    Device.DoAutoFocus();
                }
                catch (Exception ex)
                {
                    State = -2;
                    // An async-void builder has no task to hold the exception; it raises it again
                    // on the synchronization context captured at creation, or on the thread pool
                    // if there was none.
                    Builder.SetException(ex);
                    // Returning here keeps a failed run from also being reported as a success
                    // through SetResult.
                    return;
                }
                State = -2;
                // Completes the builder, which tells a captured synchronization context that the
                // operation announced at Create has ended.
                Builder.SetResult();
            }

            /// <summary>
            /// Required by IAsyncStateMachine; forwarding to the builder lets a boxed copy of this
            /// struct be the one the builder drives.
            /// </summary>
            public void SetStateMachine(IAsyncStateMachine stateMachine)
            {
                Builder.SetStateMachine(stateMachine);
            }
        }

        /// <summary>InSight sensors are reached over their own socket, never as GigE Vision cameras.</summary>
        public bool IsGigE => false;

        /// <summary>
        /// True exactly when HasFocusSettings is true, so no separate state is kept for a focus
        /// accessory.
        /// </summary>
        public bool SupportsFocusAccessory => HasFocusSettings;

        /// <summary>The connected camera's model, else the model the project names.</summary>
        public string ModelName => ActualCameraModel ?? ProjectCameraModel;

        /// <summary>
        /// Null when hardwareDisplayModel has no value; otherwise the text of that value's
        /// ToString.
        /// </summary>
        public string ProductFamilyName => hardwareDisplayModel.HasValue ? hardwareDisplayModel.Value.ToString() : null;

        /// <summary>The acquisition settings the camera last reported (null before the first read).</summary>
        internal SolmetorCogAcqSettings AcquisitionSettings => acquisitionSettings;

        /// <summary>
        /// Create captures the current SynchronizationContext and tells it an operation has
        /// started, so call it on the thread whose context should track the autofocus.
        /// </summary>
        internal static AsyncVoidMethodBuilder CreateAsyncVoidBuilder() => AsyncVoidMethodBuilder.Create();

        /// <summary>
        /// The message is cast to string and the exception to Exception; a null exception passes
        /// through the casts unchanged.
        /// </summary>
        internal static void LogErrorException(object logger, object message, object exception) => ((ILogger)logger).ErrorException((string)message, (Exception)exception);

        /// <summary>
        /// The supported flag for bank enables lives on the illumination settings, beside
        /// ReadBankEnables and ReadBankEnablesRange.
        /// </summary>
        internal static bool GetBankEnablesSupported(object e) => ((SolmetorCogIlluminationSettings)e).IsBankEnablesSupported;

        /// <summary>
        /// Returns the property's owner as object; the caller chooses the type.
        /// </summary>
        internal static object GetPropertyOwner(object e) => ((ICustomProperty)e).Owner;

        /// <summary>
        /// The property goes in as ICustomProperty, so a custom property of any value type can be
        /// handed to the white balance.
        /// </summary>
        internal static void ApplyWhiteBalanceProperty(object whiteBalance, object property) => ((InSightDeviceWhiteBalance)whiteBalance).ApplyProperty((ICustomProperty)property);

        /// <summary>
        /// With a null white balance the registry argument is never cast, so its type matters only
        /// when white balance exists.
        /// </summary>
        internal static void ConfigureTagsAndFunctions(object whiteBalance, object registry)
        {
            // A device without white balance has nothing of it to register.
            if (whiteBalance != null)
                ((InSightDeviceWhiteBalance)whiteBalance).ConfigureTagsAndFunctions((InSightDeviceTagsAndFunctions)registry);
        }

        /// <summary>A null region clones to null.</summary>
        internal static object CloneRegion(object e) => e == null ? null : ((ToolboxAdjustableRegion)e).Clone();

        /// <summary>Tells whether the property is locked; UpdateBankSelection compares it with the lock it wants.</summary>
        internal static bool IsValidValue(object e) => ((CustomProperty<double>)e).GetIsReadOnly();

        /// <summary>
        /// The value is passed through as object with no conversion; any conversion is left to the
        /// property's own setter.
        /// </summary>
        internal static void SetCustomPropertyValue(object e, object value) => ((ICustomProperty)e).Value = value;

        /// <summary>
        /// The type argument must be a System.Type, not an instance of the wanted type; the
        /// components found come back as object.
        /// </summary>
        internal static object FindComponentsOfType(object register, object type) => ((IRegister)register).FindComponents((Type)type);

        internal static object GetPrioEventName(object e) => ((IPrioEvent)e).Name;

        internal static object GetChangedCollectionValue(object e) => ((PrecisionIOEventCollectionChangedEventArgs)e).Value;

        /// <summary>
        /// LineEnum is returned unboxed, unlike the object-typed readers around it.
        /// </summary>
        internal static LineEnum GetChangedLine(object e) => ((LineChangedEventArgs)e).ChangedLine;

        internal static object GetIOEventCollection(object e) => ((IPrecisionIOEventProvider)e).EventCollection;

        /// <summary>
        /// string.Equals(string, string) is ordinal and null-safe: two nulls are equal, while null
        /// and "" are not.
        /// </summary>
        internal static bool AreStringsEqual(object a, object b) => string.Equals((string)a, (string)b);

        /// <summary>
        /// This is the exact negation of AreStringsEqual, so null against "" counts as different.
        /// </summary>
        internal static bool AreStringsDifferent(object a, object b) => !string.Equals((string)a, (string)b);

        internal static object GetAcquisitionErrorScript() => Resources.ScriptCalledWhenAnAcquisitionErrorOccurs;

        /// <summary>
        /// string.Concat treats null as empty: ConcatStrings(null, "x") gives "x", and two nulls
        /// give "".
        /// </summary>
        internal static object ConcatStrings(object a, object b) => string.Concat((string)a, (string)b);

        /// <summary>
        /// Converts the editor's region into the SolmetorCogRegion type that SetFocusRegionBounds
        /// expects; a null region throws here, unlike in CloneRegion.
        /// </summary>
        internal static object ToCogRegion(object e) => ((ToolboxAdjustableRegion)e).ToSolmetorCogRegion();

        /// <summary>
        /// Reads the FocusSettings member, which is separate from the Focus member that
        /// ReadFocusSettings reads.
        /// </summary>
        internal static object GetFocusSettings(object e) => ((SolmetorCogAcqSettings)e).FocusSettings;

        /// <summary>
        /// The bounds must already be a SolmetorCogRegion, such as ToCogRegion produces, or the
        /// cast throws.
        /// </summary>
        internal static void SetFocusRegionBounds(object e, object bounds) => ((SolmetorCogFocusSettings)e).RegionBounds = (SolmetorCogRegion)bounds;

        /// <summary>
        /// Both device checks read instance properties of an InSightDevice passed in as object,
        /// which need not be this one.
        /// </summary>
        internal static bool IsCorrectDeviceModel(object e) => ((InSightDevice)e).IsCorrectModel;

        internal static bool IsDeviceConnected(object e) => ((InSightDevice)e).IsConnected;

        /// <summary>
        /// GetCultureInfo returns a cached read-only culture and throws CultureNotFoundException
        /// for a name it does not know.
        /// </summary>
        internal static object GetCulture(object name) => CultureInfo.GetCultureInfo((string)name);

        internal static object GetResourceManager() => Resources.ResourceManager;

        /// <summary>
        /// GetString returns null when no culture in the fallback chain has the name; a null
        /// culture means the current UI culture.
        /// </summary>
        internal static object GetLocalizedString(object manager, object name, object culture) => ((ResourceManager)manager).GetString((string)name, (CultureInfo)culture);

        internal static object GetCameraModelMismatchMessage() => Resources.TheProjectsCameraModel0IsDifferentThanThe;

        internal static object GetUnknownText() => Resources.unknown;

        /// <summary>
        /// Removal needs a delegate equal to the one subscribed; removing one that was never added
        /// changes nothing.
        /// </summary>
        internal static void UnsubscribeRemoteStateChanged(object connection, object handler) => ((IRemoteConnection)connection).StateChanged -= (RemoteConnectionStateChangeEventHandler)handler;

        /// <summary>
        /// Stopping a timer that is already stopped has no further effect.
        /// </summary>
        internal static void StopTimer(object timer) => ((DispatcherTimer)timer).Stop();

        internal static void DisconnectCamera(object inSight) => ((SolmetorInSight)inSight).Disconnect();

        /// <summary>Starts the connect on the thread pool and returns at once; the sensor's own events report how it ends.</summary>
        internal static Task ConnectCameraAsync(object inSight, Uri socketUri, Uri httpUri, string name, object username)
        {
            // The cast runs before Task.Run, so a wrong target type throws to the caller at once
            // instead of faulting the returned task.
            SolmetorInSight camera = (SolmetorInSight)inSight;
            // An exception from Connect ends up in the returned task, and is seen only by a caller
            // that awaits or waits on it; the last two arguments are always null and false.
            return Task.Run(() => camera.Connect(socketUri, httpUri, name, (string)username, null, false));
        }

        internal static bool IsRemoteConnected(object connection) => ((IRemoteConnection)connection).IsConnected;

        /// <summary>
        /// Send runs the callback on the context and blocks until it finishes; an exception from
        /// the callback comes back to this caller.
        /// </summary>
        internal static void SendOnContext(object context, object callback, object state) => ((SynchronizationContext)context).Send((SendOrPostCallback)callback, state);

        /// <summary>Puts the value into the custom property the editor shows under that name.</summary>
        private void SetPropertyEditorValue(string propertyName, object value) => SetPropertyValue(propertyName, value);

        /// <summary>Published values are read through their properties, so a change is told to the listeners.</summary>
        private void PublishValue(string propertyName, object value) => RaisePropertyChanged(propertyName);

        /// <summary>The saved settings change with a custom property that really changed.</summary>
        private void InvalidateFingerprintList() => RaisePropertyChanged(nameof(Settings));

        /// <summary>Puts a property's new value into the custom property of that name, as the setters of the other pieces do.</summary>
        private void OnPropertyChanging(string propertyName, object value) => SetPropertyValue(propertyName, value);
    }
}
