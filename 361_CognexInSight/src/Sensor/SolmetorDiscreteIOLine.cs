/*
 * Holds the settings of one discrete I/O line: input type, signal edge and name, output type,
 * delay, pulse and name, plus capability flags and the I/O module. Setters on the explicitly
 * implemented input and output interfaces check each value against the current output type, delay
 * kind and module, and throw when it does not fit. A per-line dictionary of permitted output types
 * is rebuilt through SolmetorDiscreteOutputLineHelper whenever the flags, module or hardware
 * details change, and the output Type property consults it. SetInputParameters and
 * SetOutputParameters load raw values without these checks.
 */
namespace Cognex.InSight.Sensor
{
    using Cognex.InSight.Internal;
    using Cognex.InSight.Resources;
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    [Serializable, Guid("3E900449-A053-4FA5-8740-9F87AFBE077E")]
    public class SolmetorDiscreteIOLine : ISolmetorDiscreteInputLine, ISolmetorDiscreteLine, ICloneable, ISolmetorDiscreteOutputLine
    {
        /// <summary>
        /// Fixed at construction. The helper lookups use it as an index, for example into the
        /// high-speed table, and it is the value GetSettings matches on.
        /// </summary>
        private readonly int mLine;

        /// <summary>
        /// Changed by SetLineDirection only when the line is bidirectional, or directly by
        /// SetHeader, which skips that check.
        /// </summary>
        private SolmetorDioLineDirection mDirection;
        /// <summary>
        /// Changed by SetTriColorType under its capability and PassFail checks, or directly by
        /// SetHeader.
        /// </summary>
        private SolmetorDioTriColorType mTriColorType;

        /// <summary>
        /// InitializeOutput seeds only the strobe bit from module and line, and SetFlags later
        /// replaces the masked bits. IsBiDirectional, SupportsTriColorLED and the Strobe and
        /// PassFail entries of the permitted output types are all read from it.
        /// </summary>
        private SolmetorDioFlags mCapabilityFlags;

        private SolmetorInputType mInputType;
        private SolmetorInputSignal mSignal;
        /// <summary>
        /// Null until a name is set; the Name getter turns null into an empty string.
        /// </summary>
        private string mInputName;

        /// <summary>
        /// Range for DelayNumber when the delay kind is neither TimeAfterTrigger nor EncoderCount;
        /// only the Programmed output type accepts a value in that mode.
        /// </summary>
        public const int MinimumAcquisitionDelay = 0;
        public const int MaximumAcquisitionDelay = 1000;

        /// <summary>
        /// Range for DelayNumber when the delay kind is TimeAfterTrigger.
        /// </summary>
        public const int MinimumAcquisitionDelayTime = 0;
        /// <summary>
        /// Range for DelayNumber in EncoderCount mode. 16777216 is 0x01000000, which still fits in
        /// the low 28 bits kept by DelayNumberValueMask, so it cannot spill into the type bits that
        /// InternalDelayNumber ORs in.
        /// </summary>
        public const int MaximumEncoderDelay = 16777216;
        public const int MinimumEncoderDelay = 0;
        public const int MaximumAcquisitionDelayTime = 10000; // microsec

        public const int MinimumPulseLengthInMs = 10;
        public const int MaximumPulseLengthInMs = 1000;

        /// <summary>
        /// Used together with mLine for every capability lookup: strobe, lifeline, standby,
        /// encoder, serial, light control and high speed.
        /// </summary>
        private SolmetorIOModule mModule;
        // decide if hardware strobe is needed for this oem (mimic SDK which was decided upon SKU)
        private bool mHighSpeed;
        private bool mInitialized; // false if settings were de-serialized from job file
        /// <summary>
        /// Recorded by Initialize, then copied and compared along with the other output settings.
        /// </summary>
        private bool mHardwareStrobeSupported;
        private string mModelNumber;

        private SolmetorOutputType mOutputType;
        /// <summary>
        /// Holds the delay value without its type bits; InternalDelayNumber packs the two back
        /// together.
        /// </summary>
        private int mDelayNumber;
        /// <summary>
        /// When loaded by SetOutputParameters it holds only the bits under DelayNumberTypeMask. It
        /// selects which range and support check the DelayNumber setter applies.
        /// </summary>
        private SolmetorOutputDelayTypeFlags mDelayNumberIsTimeAfterTrigger; // Acq delay/Pulse type | Encoder (SO only)
        private int mEncoderDelayNumber;

        /// <summary>
        /// For the Programmed type this must be true before PulseLength can be set.
        /// </summary>
        private bool mPulseEnabled;
        private int mPulseLength;

        private string mOutputName;

        /// <summary>
        /// SetOutputParameters ORs this into an output type when the plain type is not permitted on
        /// the line but the flagged variant is.
        /// </summary>
        internal const SolmetorOutputType AlternateOutputTypeFlag = (SolmetorOutputType)0x40000000;

        /// <summary>
        /// Every defined SolmetorOutputType value, read once by the static constructor so the
        /// type-only constructor can mark them all valid.
        /// </summary>
        private static readonly SolmetorOutputType[] sOutputTypes;

        static SolmetorDiscreteIOLine()
        {
            sOutputTypes = GetOutputTypes();
        }

        private static SolmetorOutputType[] GetOutputTypes()
        {
            return (SolmetorOutputType[])Enum.GetValues(typeof(SolmetorOutputType));
        }

        /// <summary>
        /// Maps an output type to whether this line permits it. A missing key counts as not
        /// permitted and is added as false by IsValidOutputType. Each instance owns its dictionary,
        /// and the copy constructor builds a new one.
        /// </summary>
        private System.Collections.Generic.Dictionary<SolmetorOutputType, bool> mValidOutputTypes = new System.Collections.Generic.Dictionary<SolmetorOutputType, bool>();

        /// <summary>
        /// The input side stays at its defaults, while the output side gets the module, default
        /// capability flags and the base set of output types. mInitialized stays false and
        /// mHighSpeed stays false until Initialize or SetModule runs with sensor settings.
        /// </summary>
        internal SolmetorDiscreteIOLine(int line, SolmetorIOModule module)
        {
            mLine = line;
            InitializeInput(line, module);
            InitializeOutput(line, module);
        }

        /// <summary>
        /// Used by Clone. It copies every field, including IsInput and IsOutput, and gives the copy
        /// its own permitted-type dictionary, so a later rebuild on one line leaves the other's
        /// table unchanged.
        /// </summary>
        internal SolmetorDiscreteIOLine(SolmetorDiscreteIOLine other)
        {
            mLine = other.mLine;
            mDirection = other.mDirection;
            mTriColorType = other.mTriColorType;
            mCapabilityFlags = other.mCapabilityFlags;
            IsInput = other.IsInput;
            IsOutput = other.IsOutput;
            InitializeInput(other);
            InitializeOutput(other);
        }

        /// <summary>
        /// Holds only an output type, with every defined enum value marked valid so any defined
        /// type passes IsValidOutputType. Line number, module and flags keep their defaults.
        /// </summary>
        internal SolmetorDiscreteIOLine(SolmetorOutputType outType)
        {
            mOutputType = outType;
            foreach (var type in sOutputTypes)
            {
                mValidOutputTypes[type] = true;
            }
        }

        /// <summary>
        ///     Returns the line number of the associated io line.
        /// </summary>
        public int Line
        {
            get { return mLine; }
        }

        /// <summary>
        /// cloning support interface method.
        /// this method is highly not recomended since it does not serve
        /// a consistent settings set.
        /// The correct usage for cloning would be cloning of sensor settings
        /// object.
        /// In the current implementation this clone is shallow copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return new SolmetorDiscreteIOLine(this);
        }

        internal bool IsInput
        {
            get;
            set;
        }

        internal bool IsOutput
        {
            get;
            set;
        }

        /// <summary>
        ///     Indicates if line direction is configurable. 
        /// </summary>
        /// <remarks>
        ///     Supported by CIO-Micro-CC only
        /// </remarks>
        public bool IsBiDirectional
        {
            get { return (mCapabilityFlags & SolmetorDioFlags.SupportsBiDirect) != 0; }
        }

        /// <summary>
        ///     Gets or sets the direction of the associated io line. Only CIO-Micro-CC IO line 4-7
        ///     are configurable.
        /// </summary>
        public SolmetorDioLineDirection Direction
        {
            get { return mDirection; }
            // On a line without SupportsBiDirect the value is dropped silently rather than
            // rejected.
            set { SetLineDirection(value); }
        }

        /// <summary>
        ///     Indicates if io line has a tri-color led indicator.
        /// </summary>
        /// <remarks>
        ///     Supported by CIO-Micro-CC only
        /// </remarks>
        public bool SupportsTriColorLED
        {
            get { return (mCapabilityFlags & SolmetorDioFlags.SupportsTriColorLED) != 0; }
        }

        /// <summary>
        ///     Gets or sets the tri-color led indicator for CIO-Micro-CC IO lines 4-7.
        /// </summary>
        public SolmetorDioTriColorType TriColorType
        {
            get { return mTriColorType; }
            // Ignored without throwing when the line has no tri-color LED or its output type is
            // PassFail.
            set { SetTriColorType(value); }
        }

        internal void SetLineDirection( SolmetorDioLineDirection value )
        {
            if( IsBiDirectional )
            {
                mDirection = value;
            }
        }

        internal void SetTriColorType( SolmetorDioTriColorType value )
        {
            if( SupportsTriColorLED &&
                mOutputType != SolmetorOutputType.PassFail ) // when pass/fail there is no color override
            {
                mTriColorType = value;
            }
        }

        /// <summary>
        /// Checks the name's byte length in the sensor encoding, not its character count, against
        /// MaxIOLineNameLength (15 bytes). For example, 15 single-byte characters are accepted and
        /// 16 throw; if each character took two bytes, only 7 would fit.
        /// </summary>
        private void SetName(ref string field, string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            Encoding encoding = IspEncoding.GetEncoding();
            if (encoding.GetByteCount(value) <= MaxIOLineNameLength)
            {
                // due to encoding it might have different lengths added in the same language.
                field = value;
            }
            else
            {
                throw new ArgumentException(InSight.ParameterLengthExceeded);
            }
        }

        /// <summary>
        /// Sets direction and tri-color type directly, bypassing the capability and PassFail checks
        /// of the public setters.
        /// </summary>
        internal void SetHeader(SolmetorDioLineDirection direction, SolmetorDioTriColorType triColor)
        {
            mDirection = direction;
            mTriColorType = triColor;
        }

        /// <summary>
        /// Replaces only the bits selected by mask and keeps the rest: with mask SupportsBiDirect
        /// and flags None, the bidirectional bit is cleared and the strobe bit is kept. The
        /// permitted output types are then rebuilt because the Strobe and PassFail entries depend
        /// on these flags.
        /// </summary>
        internal void SetFlags(SolmetorDioFlags flags, SolmetorDioFlags mask, SolmetorSettings settings)
        {
            mCapabilityFlags = (mCapabilityFlags & (~mask)) | (flags & mask);
            UpdateValidOutputTypes(settings);
        }

        /// <summary>
        /// Compares line number, direction, tri-color type and the input and output fields.
        /// Capability flags, IsInput, IsOutput and the permitted-type tables are not compared, and
        /// a null argument throws NullReferenceException.
        /// </summary>
        internal bool IsEqual(SolmetorDiscreteIOLine other)
        {
            return mLine == other.mLine
                   && mDirection == other.mDirection
                   && mTriColorType == other.TriColorType
                   && IsInputEqual(other)
                   && IsOutputEqual(other);
        }

        #region Input members

        SolmetorInputType ISolmetorDiscreteInputLine.Type
        {
            get { return mInputType; }
            set { SetInputType(value); }
        }

        SolmetorInputSignal ISolmetorDiscreteInputLine.Signal
        {
            get { return mSignal; }
            set { SetInputSignal(value); }
        }

        string ISolmetorDiscreteInputLine.Name
        {
            get { return mInputName ?? string.Empty; }
            set { SetName(ref mInputName, value); }
        }

#pragma warning disable 0618
        public const int MaxInputLines = 12;
#pragma warning restore 0618

        /// <summary>
        /// Leaves the input fields at their defaults.
        /// </summary>
        private void InitializeInput(int line, SolmetorIOModule module)
        {
        }

        private void InitializeInput(SolmetorDiscreteIOLine inputSettings)
        {
            mInputType = inputSettings.mInputType;
            mSignal = inputSettings.mSignal;
            mInputName = inputSettings.mInputName;
        }

        /// <summary>
        /// Moving to any type other than EventTrigger resets the signal to RisingEdge when that
        /// type has a signal setting, so a BothEdges value left over from EventTrigger cannot
        /// remain on a type that rejects it. EventTrigger, and types without a signal setting, keep
        /// the previous signal.
        /// </summary>
        internal void SetInputType(SolmetorInputType value)
        {
            mInputType = value;
            if (mInputType != SolmetorInputType.EventTrigger && SolmetorDiscreteInputLineHelper.SupportsSignalSetting(mInputType))
            {
                SetInputSignal(SolmetorInputSignal.RisingEdge);
            }
        }

        /// <summary>
        /// BothEdges is accepted only for EventTrigger, and any value is rejected when the current
        /// input type has no signal setting, so set Type before Signal.
        /// </summary>
        internal void SetInputSignal(SolmetorInputSignal value)
        {
            if (SolmetorDiscreteInputLineHelper.SupportsSignalSetting(mInputType))
            {
                if (value == SolmetorInputSignal.BothEdges && mInputType != SolmetorInputType.EventTrigger)
                {
                    throw new ArgumentException(InSight.IOParameterNotSupported);
                }

                mSignal = value;
            }
            else
            {
                throw new ArgumentException(InSight.IOParameterNotSupported);
            }
        }

        /// <summary>
        /// Sets the input line parameters:
        /// </summary>
        /// <param name="name"> input name</param>
        /// <param name="type"> Specifies the type of input that will produce and trigger event.</param>
        /// <param name="signal"> Specifies the type of event associated with the specified IOLine</param>
        internal void SetInputParameters(string name, SolmetorInputType type, SolmetorInputSignal signal)
        {
            // Stores the values without the checks of SetInputType and SetInputSignal; a null name
            // is kept as null.
            mInputName = name;
            mInputType = type;
            mSignal = signal;
        }

        private bool IsInputEqual(SolmetorDiscreteIOLine inputSettings)
        {
            return mInputName == inputSettings.mInputName
                   && mInputType == inputSettings.mInputType
                   && mSignal == inputSettings.mSignal;
        }

        #endregion

        #region Output members

        /// <summary>
        /// Seeds the module, default capability flags and base output types. Synchronizer,
        /// LightControl and the other module-dependent types stay disabled until
        /// UpdateValidOutputTypes runs.
        /// </summary>
        private void InitializeOutput(int line, SolmetorIOModule module)
        {
            mModule = module;
            mCapabilityFlags = SolmetorDiscreteOutputLineHelper.GetDefaultCapabilityFlags(module, line);
            SolmetorDiscreteOutputLineHelper.ResetValidOutputTypes(this.mValidOutputTypes);
        }

        private void InitializeOutput(SolmetorDiscreteIOLine outputSettings)
        {
            mModule = outputSettings.mModule;
            mHighSpeed = outputSettings.mHighSpeed;
            mInitialized = outputSettings.mInitialized;
            mHardwareStrobeSupported = outputSettings.mHardwareStrobeSupported;
            mModelNumber = outputSettings.mModelNumber;
            mOutputType = outputSettings.mOutputType;
            mDelayNumber = outputSettings.mDelayNumber;
            mEncoderDelayNumber = outputSettings.mEncoderDelayNumber;
            mDelayNumberIsTimeAfterTrigger = outputSettings.mDelayNumberIsTimeAfterTrigger;
            mPulseEnabled = outputSettings.mPulseEnabled;
            mPulseLength = outputSettings.mPulseLength;
            mOutputName = outputSettings.mOutputName;
            this.mValidOutputTypes = new System.Collections.Generic.Dictionary<SolmetorOutputType, bool>(outputSettings.mValidOutputTypes);
        }

        /// <summary>
        /// Call once sensor hardware details are known. It derives the high-speed flag from module,
        /// line and LED count, marks the line initialized, and rebuilds the permitted output types
        /// for the current subtype and module.
        /// </summary>
        internal void Initialize(bool hardwareStrobeSupported, string modelNumber, SolmetorSettings settings)
        {
            mHardwareStrobeSupported = hardwareStrobeSupported;
            mModelNumber = modelNumber;
            SetHighSpeed(settings);
            mInitialized = true;
            UpdateValidOutputTypes(settings);
        }

        SolmetorOutputType ISolmetorDiscreteOutputLine.Type
        {
            get
            {
                // A stored type that is not permitted on this line reads back as Programmed, for
                // example one loaded by SetOutputParameters or left after a module change. The
                // field itself keeps the stored value.
                if (!IsValidOutputType(mOutputType))
                {
                    return SolmetorOutputType.Programmed;
                }
                return mOutputType;
            }
            set
            {
                // A rejected type throws and leaves the previous type unchanged.
                if (IsValidOutputType(value))
                {
                    mOutputType = value;
                }
                else
                {
                    throw new ArgumentException(InSight.InvalidIOType);
                }
            }
        }

        int ISolmetorDiscreteOutputLine.DelayNumber
        {
            get { return mDelayNumber; }
            set
            {
                // The range and support check depend on both delay kind and output type, so set
                // Type and DelayNumberIsTimeAfterTrigger before DelayNumber. Example: with kind
                // TimeAfterTrigger and type Programmed, 10000 is stored and 10001 throws
                // ArgumentOutOfRangeException; with type High it throws ArgumentException.
                if (mDelayNumberIsTimeAfterTrigger == SolmetorOutputDelayTypeFlags.TimeAfterTrigger)
                {
                    // time is in msec
                    if (SolmetorDiscreteOutputLineHelper.SupportTimeAfterTrigger(mOutputType))
                    {
                        if (value >= MinimumAcquisitionDelayTime && value <= MaximumAcquisitionDelayTime)
                        {
                            mDelayNumber = value;
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                    else
                    {
                        throw new ArgumentException(InSight.IOParameterNotSupported);
                    }
                }
                else if (mDelayNumberIsTimeAfterTrigger == SolmetorOutputDelayTypeFlags.EncoderCount)
                {
                    // encoder count is in encoder count
                    if (SolmetorDiscreteOutputLineHelper.SupportEncoderAfterTrigger(mOutputType, mHighSpeed))
                    {
                        if (value >= MinimumEncoderDelay && value <= MaximumEncoderDelay)
                        {
                            mDelayNumber = value;
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                    else
                    {
                        throw new ArgumentException(InSight.IOParameterNotSupported);
                    }
                }
                else
                {
                    // Any other kind uses the 0 to 1000 range, and only Programmed accepts it.
                    if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(mOutputType))
                    {
                        if (value >= MinimumAcquisitionDelay && value <= MaximumAcquisitionDelay)
                        {
                            mDelayNumber = value;
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                    else
                    {
                        throw new ArgumentException(InSight.IOParameterNotSupported);
                    }
                }
            }
        }

        SolmetorOutputDelayTypeFlags ISolmetorDiscreteOutputLine.DelayNumberIsTimeAfterTrigger
        {
            get { return mDelayNumberIsTimeAfterTrigger; }
            set
            {
                // Only JobCompleted and Programmed may change the delay kind; every other type
                // throws.
                if (SolmetorDiscreteOutputLineHelper.SupportTimeAfterTrigger(mOutputType))
                {
                    mDelayNumberIsTimeAfterTrigger = value;
                }
                else
                {
                    throw new ArgumentException(InSight.IOParameterNotSupported);
                }
            }
        }

        bool ISolmetorDiscreteOutputLine.PulseEnabledOrStrobedEdge
        {
            get { return mPulseEnabled; }
            set
            {
                // Accepted for Programmed, Strobe and LightControl; every other type throws.
                if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(mOutputType)
                    ||
                    SolmetorDiscreteOutputLineHelper.SupportsStrobeTriggerSelection(mOutputType))
                {
                    mPulseEnabled = value;
                }
                else
                {
                    throw new ArgumentException(InSight.IOParameterNotSupported);
                }
            }
        }

        int ISolmetorDiscreteOutputLine.PulseLength
        {
            get { return mPulseLength; }
            set
            {
                // For Programmed the pulse must be enabled first, or CantSetDependentParameter is
                // thrown. The event types listed by SupportsPulseLengthSetting accept a length
                // directly.
                if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(mOutputType))
                {
                    if (mPulseEnabled)
                    {
                        mPulseLength = value;
                    }
                    else
                    {
                        throw new ArgumentException(InSight.CantSetDependentParameter);
                    }
                }
                else if (SolmetorDiscreteOutputLineHelper.SupportsPulseLengthSetting(mOutputType))
                {
                    mPulseLength = value;
                }
                else
                {
                    throw new ArgumentException(InSight.IOParameterNotSupported);
                }
            }
        }

        string ISolmetorDiscreteOutputLine.Name
        {
            get { return mOutputName ?? string.Empty; }
            set { SetName(ref mOutputName, value); }
        }

        bool ISolmetorDiscreteOutputLine.IsHighSpeed
        {
            // Computed by SetHighSpeed; false until Initialize or SetModule has run.
            get { return mHighSpeed; }
        }

#pragma warning disable 0618
        public const int MaxOutputLines = 14;
#pragma warning restore 0618

        internal int InternalDelayNumber
        {
            // Reverses the split done in SetOutputParameters: value 100 with type bits 0x10000000
            // gives 0x10000064.
            get { return (mDelayNumber | (int)mDelayNumberIsTimeAfterTrigger); }
        }

        /// <summary>
        /// The top four bits of the raw delay word hold the delay kind, and the low 28 bits hold
        /// the delay value.
        /// </summary>
        private const uint DelayNumberTypeMask = 0xF0000000;
        private const uint DelayNumberValueMask = 0x0FFFFFFF;

        /// <summary>
        /// Size of the name field including its null terminator; names may use one byte less.
        /// </summary>
        internal const int MaxIOLineNameLengthWithNull = 16;
        public const int MaxIOLineNameLength = MaxIOLineNameLengthWithNull - 1;

        internal void SetHighSpeed( SolmetorSettings settings )
        {
            // Depends on mModule and mLine, so it must run again after the module changes, as
            // SetModule does.
            mHighSpeed = SolmetorDiscreteOutputLineHelper.IsHighSpeedLine( mModule, mLine, settings.LedCount );
        }

        #region IO Modules
        internal SolmetorIOModule Module
        {
            get { return mModule; }
        }

        /// <summary>
        /// Switches to the settings' active module, then recomputes the high-speed flag and the
        /// permitted output types. The stored output type is left as it is, so a type no longer
        /// permitted reads back as Programmed.
        /// </summary>
        internal void SetModule(SolmetorSettings settings)
        {
            mModule = settings.ActiveIOModule;
            SetHighSpeed(settings);
            UpdateValidOutputTypes(settings);
        }

        internal void UpdateValidOutputTypes(SolmetorSettings settings)
        {
            // Starts from the base set every time, so types enabled for an earlier module are
            // turned off before the current module's capabilities are added.
            SolmetorDiscreteOutputLineHelper.ResetValidOutputTypes(this.mValidOutputTypes);
            // The synchronizer types depend on the system subtype as well as the module.
            if (SolmetorDiscreteIOLines.SupportsSynchronizer(settings.SystemSubtype, mModule))
            {
                this.mValidOutputTypes[SolmetorOutputType.SynchronizerFail] = true;
                this.mValidOutputTypes[SolmetorOutputType.SynchronizerComplete] = true;
            }

            if (SolmetorDiscreteOutputLineHelper.SupportsLightControl(mModule, mLine))
            {
                this.mValidOutputTypes[SolmetorOutputType.LightControl] = true;
            }

            // Strobe follows the capability flag rather than the helper's module check, so
            // SetFlags can turn it on or off.
            if ((mCapabilityFlags & SolmetorDioFlags.SupportsStrobe) != 0)
            {
                this.mValidOutputTypes[SolmetorOutputType.Strobe] = true;
            }

            if (SolmetorDiscreteOutputLineHelper.SupportsModuleStandby(mModule, mLine))
            {
                this.mValidOutputTypes[SolmetorOutputType.IOModuleStandby] = true;
            }

            if (SolmetorDiscreteOutputLineHelper.SupportsLifeline(mModule, mLine))
            {
                this.mValidOutputTypes[SolmetorOutputType.Lifeline] = true;
            }

            if (SolmetorDiscreteOutputLineHelper.SupportsEncoder(settings, mModule, mLine))
            {
                this.mValidOutputTypes[SolmetorOutputType.Encoder] = true;
            }

            if (SolmetorDiscreteOutputLineHelper.SupportsSerial(settings, mModule, mLine))
            {
                this.mValidOutputTypes[SolmetorOutputType.SerialTransmit] = true;
            }

            // PassFail requires a tri-color LED on the line.
            if (SupportsTriColorLED)
            {
                this.mValidOutputTypes[SolmetorOutputType.PassFail] = true;
            }
        }

        /// <summary>
        /// A type missing from the table is reported as not permitted and recorded as false, so
        /// this lookup can add keys to the dictionary.
        /// </summary>
        public bool IsValidOutputType(SolmetorOutputType type)
        {
            bool valid;
            if (!this.mValidOutputTypes.TryGetValue(type, out valid))
            {
                valid = false;
                this.mValidOutputTypes[type] = false;
            }
            return valid;
        }

        /// <summary>
        /// Sets the output line parameters:
        /// </summary>
        /// <param name="name"> output name</param>
        /// <param name="type"> Specifies the type of output event associated with the specified IOLine/</param>
        /// <param name="delayNumber">
        /// A trigger may be delayed from the event that initiated it according to the delayNumber.
        /// The value passed into this method must be a known delay in microseconds that is converted to a
        /// specific delay number for the specified sensor. Delay times are available in 128 microsecond
        /// increments.
        /// </param>
        /// <param name="pulseEnabled">
        /// Specifying true will cause the line to produce a pulse on acquisition start and false will cause the
        /// line to have no pulse change on acquisition start.
        /// </param>
        /// <param name="pulseLength"> Specifies pulse length for output.</param>
        internal void SetOutputParameters(string name, SolmetorOutputType type, uint delayNumber, bool pulseEnabled, int pulseLength)
        {
            mOutputName = name;
            mOutputType = type;
            // Example: raw 0x10000064 splits into value 100 and type bits 0x10000000; bits 28 to
            // 31 never reach mDelayNumber.
            mDelayNumber = (int)delayNumber & (int)DelayNumberValueMask;
            mDelayNumberIsTimeAfterTrigger = (SolmetorOutputDelayTypeFlags)(delayNumber & DelayNumberTypeMask);
            mPulseEnabled = pulseEnabled;
            mPulseLength = pulseLength;
            // If the plain type is not permitted but its AlternateOutputTypeFlag variant is, the
            // variant is stored. Otherwise the given type is kept even when not permitted, and the
            // Type getter then reports Programmed.
            if (!IsValidOutputType(type) && IsValidOutputType(type | AlternateOutputTypeFlag))
            {
                mOutputType = type | AlternateOutputTypeFlag;
            }
        }
        #endregion

        private bool IsOutputEqual(SolmetorDiscreteIOLine outputSettings)
        {
            return mModule == outputSettings.mModule
                   && mHighSpeed == outputSettings.mHighSpeed
                   && mOutputName == outputSettings.mOutputName
                   && mOutputType == outputSettings.mOutputType
                   && mDelayNumber == outputSettings.mDelayNumber
                   && mDelayNumberIsTimeAfterTrigger == outputSettings.mDelayNumberIsTimeAfterTrigger
                   && mPulseEnabled == outputSettings.mPulseEnabled
                   && mPulseLength == outputSettings.mPulseLength
                   && mHardwareStrobeSupported == outputSettings.mHardwareStrobeSupported
                   && mModelNumber == outputSettings.mModelNumber
                   && mInitialized == outputSettings.mInitialized;
        }
        #endregion

    }
}
