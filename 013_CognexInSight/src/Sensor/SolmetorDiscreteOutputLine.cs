/*
 * Models one discrete output line and decides which output types and which delay, pulse and strobe
 * options it accepts. A line is built with its number and I/O module, which seed its capability
 * flags. Initialize, SetModule or SetFlags then compute its high-speed status and its output list;
 * until one of them runs the list stays Unknown and no type is valid. Public setters check values
 * against the current type, so set the type before delay mode, delay value and pulse options.
 * SetAll loads packed device values without these checks, and static tables map each list to its
 * allowed types and each module to its high-speed lines.
 */
namespace Cognex.InSight.Sensor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel; // For EditorBrowsableState.
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    using Cognex.InSight;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Internal.Resources;
    using Strings = Cognex.InSight.Strings;
    using Cognex.InSight.Sensor;

	
	/// <summary>
	/// This class represents an output on the sensor.
	/// </summary>
    [Guid("63621090-B568-43cf-8B22-649FB61D5287")]
    [Serializable()]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class SolmetorDiscreteOutputLine : ICloneable
    {
        /// <summary>
        /// The maximum number of output lines on the sensor.
        /// </summary>
        public const int MaxOutputLines = 14;
        /// <summary>
        /// The Max name with null.
        /// </summary>
        internal const int MaxIOLineNameLengthWithNull = 16;

		/// <summary>
		/// Maximum length of an IO line name (not including null)
		/// </summary>
		public const int MaxIOLineNameLength = 15;

		/// <summary>
		/// Minimum AcquisitionDelay.
		/// </summary>
		public const int MinimumAcquisitionDelay = 0;

		/// <summary>
		/// Maximum  AcquisitionDelay.
		/// </summary>
		public const int MaximumAcquisitionDelay = 1000;

        /// <summary>
        /// Minimum AcquisitionDelayTime.
        /// </summary>
		public const int MinimumAcquisitionDelayTime = 0;

        /// <summary>
        /// Maximum EncoderDelay.
        /// </summary>
		public const int MaximumEncoderDelay = 0x1000000;

        /// <summary>
        /// Minimum EncoderDelay.
        /// </summary>
		public const int MinimumEncoderDelay = 0;

        /// <summary>
        /// Maximum AcquisitionDelayTime.
        /// </summary>
		public const int MaximumAcquisitionDelayTime = 10000;

        /// <summary>
        /// Minimum pulse length.
        /// </summary>
        public const int MinimumPulseLengthInMs = 10;

        /// <summary>
        /// Maximum pulse length.
        /// </summary>
        public const int MaximumPulseLengthInMs = 1000;

        /// <summary>
        /// SetAll ORs this into a type when only the flagged form appears in the line's list.
        /// </summary>
        internal const SolmetorOutputType AlternateOutputTypeFlag = (SolmetorOutputType)0x40000000;
        /// <summary>
        /// The top four bits of a packed delay word carry the delay-mode flags and the lower 28
        /// bits carry the value; SetAll splits them and InternalDelayNumber joins them again.
        /// </summary>
        private const uint DelayNumberTypeMask = 0xF0000000;
        private const uint DelayNumberValueMask = 0x0FFFFFFF;
        /// <summary>
        /// Maps a module to per-line high-speed flags indexed by line number; it is filled in the
        /// static constructor.
        /// </summary>
        private static readonly Dictionary<SolmetorIOModule, bool[]> mHighSpeedTable = new Dictionary<SolmetorIOModule, bool[]>();

        private readonly int mLine;
        private SolmetorIOModule mModule;
        private bool mHighSpeed;
        private bool mInitialized;
        private bool mHardwareStrobeSupported;
        private string mModelNumber;
        private SolmetorOutputType mType;
        /// <summary>
        /// Delay value without flag bits; its legal range depends on mDelayNumberIsTimeAfterTrigger
        /// and the current type.
        /// </summary>
        private int mDelayNumber;
        /// <summary>
        /// Delay mode, stored as the flag bits taken from the top four bits of a packed delay word.
        /// </summary>
        private SolmetorOutputDelayTypeFlags mDelayNumberIsTimeAfterTrigger;
        private readonly int mEncoderDelayNumber;
        private bool mPulseEnabled;
        private int mPulseLength;
        /// <summary>
        /// Starts from GetDefaultCapabilityFlags and changes only through SetFlags; GetOutputList
        /// reads its strobe bit.
        /// </summary>
        private SolmetorDioFlags mOutputCapabilityFlags;

        private string mName = string.Empty;
        /// <summary>
        /// Stays Unknown until Initialize, SetModule or SetFlags runs, and while it is Unknown
        /// IsValidOutputType rejects every type.
        /// </summary>
        private SolmetorOutputListType mOutputListType = SolmetorOutputListType.Unknown;

        /// <summary>
        /// Output types for group A lines.
        /// </summary>
        /// <go_to>SolmetorOutputListType.GroupA</go_to>
        public static readonly SolmetorOutputType[] GroupAOutputTypes =
            new SolmetorOutputType[15]
            {
                SolmetorOutputType.Programmed,
                SolmetorOutputType.Waveform,
                SolmetorOutputType.High,
                SolmetorOutputType.Low,
                SolmetorOutputType.AcquisitionStart,
                SolmetorOutputType.AcquisitionEnd,
                SolmetorOutputType.JobCompleted,
                SolmetorOutputType.SystemBusy,
                SolmetorOutputType.JobLoadOK,
                SolmetorOutputType.JobLoadFail,
                SolmetorOutputType.MissedAcquisition,
                SolmetorOutputType.TrackingOverrun,
                SolmetorOutputType.TrackingQueueFull,
                SolmetorOutputType.OnlineOffline,
                SolmetorOutputType.IOModuleStandby,
            };
        
        /// <summary>
        /// Output types for group B lines.
        /// </summary>
        /// <go_to>SolmetorOutputListType.GroupB</go_to>
        public static readonly SolmetorOutputType[] GroupBOutputTypes =
            new SolmetorOutputType[15]
            {
                SolmetorOutputType.Programmed,
                SolmetorOutputType.Waveform,
                SolmetorOutputType.High,
                SolmetorOutputType.Low,
                SolmetorOutputType.AcquisitionStart,
                SolmetorOutputType.AcquisitionEnd,
                SolmetorOutputType.JobCompleted,
                SolmetorOutputType.SystemBusy,
                SolmetorOutputType.JobLoadOK,
                SolmetorOutputType.JobLoadFail,
                SolmetorOutputType.MissedAcquisition,
                SolmetorOutputType.TrackingOverrun,
                SolmetorOutputType.TrackingQueueFull,
                SolmetorOutputType.OnlineOffline,
                SolmetorOutputType.Strobe,
            };

        /// <summary>
        /// Output types for group B lines, except for the Strobe type.
        /// </summary>
        /// <go_to>SolmetorOutputListType.GroupBExceptStrobe</go_to>
        public static readonly SolmetorOutputType[] GroupBExceptStrobeOutputTypes =
            new SolmetorOutputType[14]
            {
                SolmetorOutputType.Programmed,
                SolmetorOutputType.High,
                SolmetorOutputType.Low,
                SolmetorOutputType.AcquisitionStart,
                SolmetorOutputType.AcquisitionEnd,
                SolmetorOutputType.JobCompleted,
                SolmetorOutputType.SystemBusy,
                SolmetorOutputType.JobLoadOK,
                SolmetorOutputType.JobLoadFail,
                SolmetorOutputType.MissedAcquisition,
                SolmetorOutputType.TrackingOverrun,
                SolmetorOutputType.TrackingQueueFull,
                SolmetorOutputType.OnlineOffline,
                SolmetorOutputType.Waveform,
                // Does not contain SolmetorOutputType.Strobe
            };
        
        /// <summary>
        /// Output types for encoder support lines.
        /// </summary>
        /// <go_to>SolmetorOutputListType.EncoderSupport</go_to>
        public static readonly SolmetorOutputType[] EncoderLineOutputTypes =
            new SolmetorOutputType[15]
            {
                SolmetorOutputType.Programmed,
                SolmetorOutputType.High,
                SolmetorOutputType.Low,
                SolmetorOutputType.AcquisitionStart,
                SolmetorOutputType.AcquisitionEnd,
                SolmetorOutputType.JobCompleted,
                SolmetorOutputType.SystemBusy,
                SolmetorOutputType.JobLoadOK,
                SolmetorOutputType.JobLoadFail,
                SolmetorOutputType.MissedAcquisition,
                SolmetorOutputType.TrackingOverrun,
                SolmetorOutputType.TrackingQueueFull,
                SolmetorOutputType.OnlineOffline,
                SolmetorOutputType.Waveform,
                SolmetorOutputType.Encoder,
            };
        
        /// <summary>
        /// Output types for serial support lines.
        /// </summary>
        /// <go_to>SolmetorOutputListType.SerialSupport</go_to>
        public static readonly SolmetorOutputType[] SerialLineOutputTypes =
            new SolmetorOutputType[15]
            {
                SolmetorOutputType.Programmed,
                SolmetorOutputType.High,
                SolmetorOutputType.Low,
                SolmetorOutputType.AcquisitionStart,
                SolmetorOutputType.AcquisitionEnd,
                SolmetorOutputType.JobCompleted,
                SolmetorOutputType.SystemBusy,
                SolmetorOutputType.JobLoadOK,
                SolmetorOutputType.JobLoadFail,
                SolmetorOutputType.MissedAcquisition,
                SolmetorOutputType.TrackingOverrun,
                SolmetorOutputType.TrackingQueueFull,
                SolmetorOutputType.OnlineOffline,
                SolmetorOutputType.Waveform,
                SolmetorOutputType.SerialTransmit,
            };
        
        /// <summary>
        /// Output types for group B lines, with lifeline support.
        /// </summary>
        /// <go_to>SolmetorOutputListType.GroupBIncludingLifeline</go_to>
        public static readonly SolmetorOutputType[] GroupBIncludingLifelineOutputTypes =
            new SolmetorOutputType[15]
            {
                SolmetorOutputType.Programmed,
                SolmetorOutputType.High,
                SolmetorOutputType.Low,
                SolmetorOutputType.AcquisitionStart,
                SolmetorOutputType.AcquisitionEnd,
                SolmetorOutputType.JobCompleted,
                SolmetorOutputType.SystemBusy,
                SolmetorOutputType.JobLoadOK,
                SolmetorOutputType.JobLoadFail,
                SolmetorOutputType.MissedAcquisition,
                SolmetorOutputType.TrackingOverrun,
                SolmetorOutputType.TrackingQueueFull,
                SolmetorOutputType.OnlineOffline,
                SolmetorOutputType.Lifeline,
                SolmetorOutputType.Waveform,
            };
        
        /// <summary>
        /// Output types for group B lines, with light control support.
        /// </summary>
        /// <go_to>SolmetorOutputListType.GroupBIncludingLightControl</go_to>
        public static readonly SolmetorOutputType[] GroupBIncludingLightControlOutputTypes =
            new SolmetorOutputType[MaxIOLineNameLengthWithNull]
            {
                SolmetorOutputType.Programmed,
                SolmetorOutputType.High,
                SolmetorOutputType.Low,
                SolmetorOutputType.AcquisitionStart,
                SolmetorOutputType.AcquisitionEnd,
                SolmetorOutputType.JobCompleted,
                SolmetorOutputType.SystemBusy,
                SolmetorOutputType.JobLoadOK,
                SolmetorOutputType.JobLoadFail,
                SolmetorOutputType.MissedAcquisition,
                SolmetorOutputType.TrackingOverrun,
                SolmetorOutputType.TrackingQueueFull,
                SolmetorOutputType.OnlineOffline,
                SolmetorOutputType.Strobe,
                SolmetorOutputType.LightControl,
                SolmetorOutputType.Waveform, 
            };
        
        /// <summary>
        /// Output types for synchronizer supported systems.
        /// </summary>
        /// <cref>SolmetorOutputListType.SynchronizerSupport</cref>
        public static readonly SolmetorOutputType[] SynchronizerOutputTypes =
            new SolmetorOutputType[MaxIOLineNameLengthWithNull]
            {
                SolmetorOutputType.Programmed,
                SolmetorOutputType.High,
                SolmetorOutputType.Low,
                SolmetorOutputType.AcquisitionStart,
                SolmetorOutputType.AcquisitionEnd,
                SolmetorOutputType.JobCompleted,
                SolmetorOutputType.SystemBusy,
                SolmetorOutputType.JobLoadOK,
                SolmetorOutputType.JobLoadFail,
                SolmetorOutputType.MissedAcquisition,
                SolmetorOutputType.TrackingOverrun,
                SolmetorOutputType.TrackingQueueFull,
                SolmetorOutputType.OnlineOffline,
                SolmetorOutputType.Waveform,
                SolmetorOutputType.SynchronizerComplete,
                SolmetorOutputType.SynchronizerFail
            };

        /// <summary>
        /// Maps each list type to its array of allowed types; Unknown and Unsupported have no
        /// entry.
        /// </summary>
        private static readonly Dictionary<SolmetorOutputListType, SolmetorOutputType[]> OutputListTypes;

        /// <summary>
        /// Static field initializers run before this body, so the type arrays and the empty
        /// high-speed dictionary already exist when they are used here.
        /// </summary>
        static SolmetorDiscreteOutputLine()
        {
            OutputListTypes = new Dictionary<SolmetorOutputListType, SolmetorOutputType[]> { 
                                       { SolmetorOutputListType.GroupA, GroupAOutputTypes },
                                       { SolmetorOutputListType.GroupB, GroupBOutputTypes },
                                       { SolmetorOutputListType.GroupBExceptStrobe, GroupBExceptStrobeOutputTypes },
                                       { SolmetorOutputListType.GroupBIncludingLifeline, GroupBIncludingLifelineOutputTypes },
                                       { SolmetorOutputListType.GroupBIncludingLightControl, GroupBIncludingLightControlOutputTypes },
                                       { SolmetorOutputListType.EncoderSupport, EncoderLineOutputTypes },
                                       { SolmetorOutputListType.SerialSupport, SerialLineOutputTypes },
                                       { SolmetorOutputListType.SynchronizerSupport, SynchronizerOutputTypes }
                                   };


            mHighSpeedTable[SolmetorIOModule.CIO_None]        = new[] { false, false, false, false, false, false, false, false, false, false, false, false, false, false };
            mHighSpeedTable[SolmetorIOModule.CIO_Standard]    = new[] { true, true, true, true, true, true, false, false, false, false, false, false, false, false };
            mHighSpeedTable[SolmetorIOModule.CIO_1400]        = new[] { true, true, false, false, false, false, false, false, true, true, true, true, false, false };
            mHighSpeedTable[SolmetorIOModule.CIO_1450]        = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.CIO_1460]        = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.CIO_Expansion]   = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.WAGO_750_341]    = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.CIO_Micro]       = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.CIO_Micro_CC]    = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
        }
        
        /// <summary>
        /// Only line, module and the default strobe flag are set; type checks fail until Initialize
        /// computes the output list.
        /// </summary>
        internal SolmetorDiscreteOutputLine(int line, SolmetorIOModule module)
        {
            mLine = line;
            mModule = module;
            mOutputCapabilityFlags = GetDefaultCapabilityFlags(module, line);
        }

        /// <summary>
        /// High-speed status is computed before the list, so both reflect the same settings; the
        /// list depends on module, line, capability flags and settings.
        /// </summary>
        internal void Initialize(bool hardwareStrobeSupported, string modelNumber, SolmetorSettings settings)
        {
            mHardwareStrobeSupported = hardwareStrobeSupported;
			mModelNumber = modelNumber;
			
            SetHighSpeed(settings);
            mInitialized = true;

            // get output list for line
            mOutputListType = GetOutputList(settings);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorDiscreteOutputLine(SolmetorOutputType outputType, SolmetorOutputListType listType)
        {
            mType = outputType;
            mOutputListType = listType;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SolmetorDiscreteOutputLine"/> with another instance of <see cref="SolmetorDiscreteOutputLine"/>.
        /// </summary>
        /// <param name="outputSettings">An instance of <see cref="SolmetorDiscreteOutputLine"/> to initialize with.</param>
        private SolmetorDiscreteOutputLine(SolmetorDiscreteOutputLine outputSettings)
        {
            // Copies every field, including list and capability flags, so the clone answers type
            // and option checks exactly as the source does.
            if (outputSettings == null)
            {
                throw new ArgumentNullException(Strings.NL("outputSettings"));
            }
            mLine = outputSettings.mLine;
            mModule = outputSettings.mModule;
            mHighSpeed = outputSettings.mHighSpeed;
            mInitialized = outputSettings.mInitialized;
            mHardwareStrobeSupported = outputSettings.mHardwareStrobeSupported;
			mModelNumber = outputSettings.mModelNumber;
            mName = outputSettings.mName;
            mType = outputSettings.mType;
            mDelayNumber = outputSettings.mDelayNumber;
            mEncoderDelayNumber = outputSettings.mEncoderDelayNumber;
            mDelayNumberIsTimeAfterTrigger = outputSettings.mDelayNumberIsTimeAfterTrigger;
            mPulseEnabled = outputSettings.mPulseEnabled;
            mPulseLength = outputSettings.mPulseLength;
            mOutputListType = outputSettings.mOutputListType;
            mOutputCapabilityFlags = outputSettings.mOutputCapabilityFlags;
        }

        /// <summary>
        /// Returns a new instance through the copy constructor; all copied fields are value types
        /// or strings, so changing the clone leaves the source unchanged.
        /// </summary>
        public object Clone()
        {
            return new SolmetorDiscreteOutputLine(this);
        }

        /// <summary>
        /// The output port.
        /// </summary>
        public int Line
        {
            get { return mLine; }
        }

        /// <summary>
        /// The name.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set
            {
                // Null is rejected first. After that, the name's byte count in the encoding from
                // IspEncoding must be at most 15, so multi-byte characters reduce how many
                // characters fit.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                else if (IspEncoding.GetEncoding().GetByteCount(value) <= MaxIOLineNameLength)
                {
                    mName = value;
                }
                else
                {
                    throw new ArgumentException(Strings.ParameterLengthExceeded());
                }
            }
        }

        /// <summary>
        /// The output type.
        /// </summary>
        /// <exception cref="ArgumentException">The type must be supported by this sensor and line.</exception>
        public SolmetorOutputType Type
        {
            get
            {
                // If the stored type is not in the current list, for example after the list
                // changed, the getter reports Programmed while mType keeps the old value; IsEqual
                // compares the stored value.
                if (!IsValidOutputType(mType))
                {
                    return SolmetorOutputType.Programmed;
                }
                return mType;
            }
            set
            {
                // Only types in the line's current list are accepted, so while the list is Unknown
                // every assignment throws.
                if (IsValidOutputType(value))
                {
                    mType = value;
                }
                else
                {
                    throw new ArgumentException(Strings.InvalidIOType());
                }
            }
        }

        /// <summary>
        /// Returns the type of list this output line belongs to.
        /// </summary>
        public SolmetorOutputListType OutputListType
        {
            get { return mOutputListType; }
        }

        /// <summary>
        /// The delay value. Its legal range depends on <see cref="DelayNumberIsTimeAfterTrigger"/>.
        /// </summary>
        public int DelayNumber
        {
            get { return mDelayNumber; }
            set
            {
                // The delay mode picks both the required type and the range. TimeAfterTrigger
                // needs JobCompleted or Programmed and 0 to 10000. EncoderCount needs Programmed
                // on a high-speed line and 0 to 0x1000000. Any other mode needs Programmed and 0
                // to 1000.
                if (mDelayNumberIsTimeAfterTrigger == SolmetorOutputDelayTypeFlags.TimeAfterTrigger)
                {
                    // Checks the type reported by Type, so a stored type that is invalid for the
                    // list is judged as Programmed.
                    if (SupportTimeAfterTrigger(this.Type))
                    {
                        if ((value >= MinimumAcquisitionDelayTime) && (value <= MaximumAcquisitionDelayTime))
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
                        throw new ArgumentException(Strings.IOParameterNotSupported());
                    }
                }
                else if (mDelayNumberIsTimeAfterTrigger == SolmetorOutputDelayTypeFlags.EncoderCount)
                {
                    if (SupportEncoderAfterTrigger(this.Type, mHighSpeed))
                    {
                        if ((value >= MinimumEncoderDelay) && (value <= MaximumEncoderDelay))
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
                        throw new ArgumentException(Strings.IOParameterNotSupported());
                    }
                }
                else
                {
                    // For example, a Programmed line in this mode accepts 500 and rejects 1500
                    // with ArgumentOutOfRangeException; any other type throws ArgumentException.
                    if (SupportsPulseAndAcquisitionDelay(Type))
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
                        throw new ArgumentException(Strings.IOParameterNotSupported());
                    }
                }
            }
        }

        /// <summary>
        /// Shares storage with DelayNumber, and its setter applies the encoder rules whatever the
        /// current delay mode.
        /// </summary>
        public int EncoderDelayNumber
        {
            get { return mDelayNumber; }
            set
            {
                if (SupportEncoderAfterTrigger(this.Type, this.mHighSpeed))
                {
                    if ((value >= MinimumEncoderDelay) && (value <= MaximumEncoderDelay))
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
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
            }
        }

        /// <summary>
        /// The type of delay.
        /// </summary>
        public SolmetorOutputDelayTypeFlags DelayNumberIsTimeAfterTrigger
        {
            get { return mDelayNumberIsTimeAfterTrigger; }
            set
            {
                // The mode can change only for JobCompleted or Programmed, and the existing
                // DelayNumber is not re-checked against the new mode's range, so set the mode
                // before the value.
                if (SupportTimeAfterTrigger(this.Type))
                {
                    mDelayNumberIsTimeAfterTrigger = value;
                }
                else
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
            }
        }

        internal int InternalDelayNumber
        {
            // Joins the value and the mode flag bits into one word, the reverse of the split in
            // SetAll. Every setter range stays below 0x10000000 and SetAll masks the value, so the
            // two parts do not overlap.
            get { return unchecked((int)((uint)mDelayNumber | (uint)mDelayNumberIsTimeAfterTrigger)); }
        }

        /// <summary>
        /// Pulse mode or rising edge mode.
        /// </summary>
        public bool PulseEnabledOrStrobedEdge
        {
            get { return mPulseEnabled; }
            set
            {
                // Programmed uses this flag to enable pulsing, and Strobe and LightControl use it
                // to choose pulse or rising-edge triggering; every other type throws.
                if (SupportsPulseAndAcquisitionDelay(Type) || SupportsStrobeTriggerSelection(Type))
                {
                    mPulseEnabled = value;
                }
                else
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
            }
        }

        /// <summary>
        /// Pulse length in milliseconds.
        /// </summary>
        /// <exception cref="ArgumentException">Requires PulseEnabledOrStrobedEdge to be true</exception>
        public int PulseLength
        {
            get { return mPulseLength; }
            set
            {
                // For Programmed, PulseEnabledOrStrobedEdge must already be true, so enable
                // pulsing before setting the length. Types in SupportsPulseLengthSetting take a
                // length directly.
                if (SupportsPulseAndAcquisitionDelay(Type))
                {
                    if (PulseEnabledOrStrobedEdge)
                    {
                        mPulseLength = value;
                    }
                    else
                    {
                        throw new ArgumentException(Strings.CantSetDependentParameter());
                    }
                }
                else if (SupportsPulseLengthSetting(Type))
                {
                    mPulseLength = value;
                }
                else
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
            }
        }

        /// <summary>
        /// Is high-speed I/O (CIO and some legacy sensors only)
        /// </summary>
        public bool IsHighSpeed
        {
            get { return mHighSpeed; }
        }

        internal void SetHighSpeed(SolmetorSettings settings)
        {
            // Reads the module and line stored on this instance, so SetModule must update mModule
            // before calling this.
            mHighSpeed = IsHighSpeedLine(mModule, mLine, settings.LedCount);
        }

        internal SolmetorIOModule Module
        {
            get { return mModule; }
        }
        
        /// <summary>
        /// Updates module, then high-speed status, then list, in that order because both later
        /// steps read mModule. Capability flags are not recomputed, so the strobe bit keeps its
        /// value from the constructor or the last SetFlags.
        /// </summary>
        internal void SetModule(SolmetorSettings settings)
        {
            mModule = settings.ActiveIOModule;
            SetHighSpeed(settings);
            mOutputListType = GetOutputList(settings);
        }

        internal static bool SupportsStrobe(SolmetorIOModule module, int line)
        {
            switch (module)
            {
                case SolmetorIOModule.CIO_Standard:
                case SolmetorIOModule.CIO_1400:
                    return (line == 1);
                case SolmetorIOModule.CIO_Expansion:
                case SolmetorIOModule.CIO_1450:
                case SolmetorIOModule.CIO_1460:
                case SolmetorIOModule.WAGO_750_341:
                case SolmetorIOModule.CIO_Micro:
                case SolmetorIOModule.CIO_Micro_CC:
                    return (line == 9);
                default:
                    return false;
            }
        }

        internal static bool SupportsLifeline(SolmetorIOModule module, int line)
        {
            // Lifeline is limited to the two micro modules and to lines up to 7.
            return ((module == SolmetorIOModule.CIO_Micro || module == SolmetorIOModule.CIO_Micro_CC) && (line <= 7));
        }

        internal static bool SupportsModuleStandby(SolmetorIOModule module, int line)
        {
            // Module standby exists only on lines below 8 of CIO_Expansion, CIO_1450 and CIO_1460.
            switch (module)
            {
                case SolmetorIOModule.CIO_Expansion:
                case SolmetorIOModule.CIO_1450:
                case SolmetorIOModule.CIO_1460:
                    if (line < 8)
                    {
                        return true;
                    }
                    return false;
                default:
                    return false;
            }
        }

        internal static bool SupportsEncoder(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            if (!settings.EncoderSupportOnIO_2and3)
            {
                return false;
            }

            switch (module)
            {
                case SolmetorIOModule.WAGO_750_341:
                case SolmetorIOModule.CIO_Micro:
                case SolmetorIOModule.CIO_Micro_CC:
                    return (line == 10) || (line == 11);
                case SolmetorIOModule.CIO_Standard:
                    return (line == 2) || (line == 3);
                default:
                    return false;
            }
        }

        internal static bool SupportsSerial(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            if (!settings.SerialSupportOnIO_1)
            {
                return false;
            }
            
            switch (module)
            {
                case SolmetorIOModule.CIO_Standard:
                    return (line == 1);
                default:
                    return false;
            }
        }

        internal static bool SupportsLightControl(SolmetorIOModule module, int line)
        {
            return ((module == SolmetorIOModule.CIO_1460 || module == SolmetorIOModule.CIO_Expansion) && (line == 9));
        }

        internal static SolmetorDioFlags GetDefaultCapabilityFlags(SolmetorIOModule module, int line)
        {
            // Only the strobe bit comes from module and line; every other bit starts clear and can
            // be set later through SetFlags.
            SolmetorDioFlags flags = SolmetorDioFlags.None;
            if (SupportsStrobe(module, line))
            {
                flags |= SolmetorDioFlags.SupportsStrobe;
            }
            return flags;
        }

        internal SolmetorOutputListType GetOutputList(SolmetorSettings settings) 
        {
            // Every branch below overwrites this starting value, so the result never depends on
            // the previous list.
            SolmetorOutputListType newList = mOutputListType;

            // The checks run in priority order and the first match wins, so synchronizer support
            // for the subtype and module overrides every per-line rule.
            if (SolmetorDiscreteIOLines.SupportsSynchronizer(settings.SystemSubtype, mModule))
            {
                newList = SolmetorOutputListType.SynchronizerSupport;  
            }
            else if (SupportsLightControl(mModule, mLine))
            {
                newList = SolmetorOutputListType.GroupBIncludingLightControl;
            }
            else if ((mOutputCapabilityFlags & SolmetorDioFlags.SupportsStrobe) != 0)
            {
                newList = SolmetorOutputListType.GroupB;
            }
            else if (SupportsModuleStandby(mModule, mLine))
            {
                newList = SolmetorOutputListType.GroupA;
            }
            else if (SupportsLifeline(mModule, mLine))
            {
                newList = SolmetorOutputListType.GroupBIncludingLifeline;
            }
            else if (SupportsEncoder(settings, mModule, mLine))
            {
                newList = SolmetorOutputListType.EncoderSupport;
            }
            else if (SupportsSerial(settings, mModule, mLine))
            {
                newList = SolmetorOutputListType.SerialSupport;
            }
            else
            {
                // A line matching none of the rules gets the general list without Strobe.
                newList = SolmetorOutputListType.GroupBExceptStrobe;
            }

            return newList;
        }

        /// <summary>
        /// Returns <c>true</c> if the given type is supported by this sensor and this output.
        /// </summary>
        public bool IsValidOutputType(SolmetorOutputType type)
        {
            bool result = false;

            // Unknown and Unsupported reject every type before the dictionary is consulted.
            if (OutputListType == SolmetorOutputListType.Unknown)
            {
                return result;
            }

            if (OutputListType == SolmetorOutputListType.Unsupported)
            {
                return result;
            }
            SolmetorOutputType[] array;
            // A list type missing from the dictionary is treated as an empty list, so every type
            // is rejected.
            if (!OutputListTypes.TryGetValue(OutputListType, out array))
            {
                array = new SolmetorOutputType[] { };
            }
            // Linear search that stops at the first match; no array holds more than 16 entries.
            for (int i = 0; !result && (i < array.Length); i++)
            {
                result = array[i] == type;
            }
            
            return result;
        }

        /// <summary>
        /// Loads device values without the setter checks; delayNumber packs the mode in its top
        /// four bits and the value in the rest.
        /// </summary>
        internal void SetAll(string name, SolmetorOutputType type, uint delayNumber, bool pulseEnabled, int pulseLength)
        {
            mName = name;
            mType = type;
            // For example, 0x100003E8 splits into value 0x3E8, which is 1000, and mode bits
            // 0x10000000.
            mDelayNumber = unchecked((int)(delayNumber & DelayNumberValueMask));
            mDelayNumberIsTimeAfterTrigger = (SolmetorOutputDelayTypeFlags)(delayNumber & DelayNumberTypeMask);
            mPulseEnabled = pulseEnabled;
            mPulseLength = pulseLength;
            // If the plain type is not allowed on this line but its form with
            // AlternateOutputTypeFlag is, the flagged form is stored, so the Type getter does not
            // fall back to Programmed. This works only if the list was computed before SetAll
            // runs.
            if (!IsValidOutputType(type) && IsValidOutputType(type | AlternateOutputTypeFlag))
            {
                mType = type | AlternateOutputTypeFlag;
            }
        }

        internal void SetFlags(SolmetorDioFlags flags, SolmetorDioFlags mask, SolmetorSettings settings)
        {
            // Only the bits in mask change. For example, with the strobe bit set, flags None and
            // mask SupportsStrobe clear the strobe bit and keep every other bit. The list is then
            // recomputed because it depends on that bit.
            mOutputCapabilityFlags = (mOutputCapabilityFlags & ~mask) | (flags & mask);
            mOutputListType = GetOutputList(settings);
        }

        internal bool IsEqual(SolmetorDiscreteOutputLine outputSettings)
        {
            // Compares stored type, delay, pulse and identity fields but not the output list or
            // capability flags, so two lines that differ only in those compare equal; the argument
            // must not be null.
            return ((mLine == outputSettings.mLine) &&
                (mModule == outputSettings.mModule) &&
                (mHighSpeed == outputSettings.mHighSpeed) &&
                (mName == outputSettings.mName) &&
                (mType == outputSettings.mType) &&
                (mDelayNumber == outputSettings.mDelayNumber) &&
                (mDelayNumberIsTimeAfterTrigger == outputSettings.mDelayNumberIsTimeAfterTrigger) &&
                (mPulseEnabled == outputSettings.mPulseEnabled) &&
                (mPulseLength == outputSettings.mPulseLength) &&
                (mHardwareStrobeSupported == outputSettings.mHardwareStrobeSupported)
				&& (mModelNumber == outputSettings.mModelNumber)
                && (mInitialized == outputSettings.mInitialized)
				);
        }

        /// <summary>
        /// Output types that have a delay from trigger, but no pulse or signal setting.
        /// </summary>
        public static bool SupportsPulseLengthSetting(SolmetorOutputType type)
        {
            bool answer = false;
            // Listed types accept a pulse length without the pulse-enable precondition; SystemBusy
            // and every unlisted type give false.
            switch (type)
            {
                case SolmetorOutputType.AcquisitionStart:
                case SolmetorOutputType.AcquisitionEnd:
                case SolmetorOutputType.JobCompleted:
                case SolmetorOutputType.JobLoadOK:
                case SolmetorOutputType.JobLoadFail:
                case SolmetorOutputType.MissedAcquisition:
                case SolmetorOutputType.TrackingOverrun:
                case SolmetorOutputType.TrackingQueueFull:
                case SolmetorOutputType.SynchronizerComplete:
                case SolmetorOutputType.SynchronizerFail:
                    answer = true;
                    break;
                case SolmetorOutputType.SystemBusy:
                    break;
            }
            return answer;
        }

        /// <summary>
        /// Output types that allow triggering by either pulses or rising edges of the trigger.
        /// </summary>
        public static bool SupportsStrobeTriggerSelection(SolmetorOutputType type)
        {
            bool answer = false;
            // Only Strobe and LightControl qualify.
            if ((type == SolmetorOutputType.Strobe) || (type == SolmetorOutputType.LightControl))
            {
                answer = true;
            }
            return answer;
        }

        /// <summary>
        /// Output types that allow edge delay in timebase ticks, pulsing and pulse time selection.
        /// </summary>
        public static bool SupportsPulseAndAcquisitionDelay(SolmetorOutputType type)
        {
            // Programmed is the only type with pulse enable and the 0 to 1000 delay range.
            return (type == SolmetorOutputType.Programmed);
        }

        /// <summary>
        /// Output types that allow edge delay in both millisecond and encoder time.
        /// </summary>
        public static bool SupportTimeAfterTrigger(SolmetorOutputType type)
        {
            bool answer = false;
            // JobCompleted and Programmed are the only types that may change delay mode or use the
            // time-after-trigger delay.
            if ((type == SolmetorOutputType.JobCompleted) || (type == SolmetorOutputType.Programmed))
            {
                answer = true;
            }
            return answer;
        }

        /// <summary>
        /// Output types that allow edge delay in encoder time only.
        /// </summary>
        public static bool SupportEncoderAfterTrigger(SolmetorIOModule module, int line, SolmetorOutputType type, int ledCount)
        {
            // Looks up high-speed status in the module table instead of reading an instance, so it
            // works without a line object.
            return SupportEncoderAfterTrigger(type, IsHighSpeedLine(module, line, ledCount));
        }

        /// <summary>
        /// Output types that allow edge delay in encoder time only.
        /// </summary>
        public static bool SupportEncoderAfterTrigger(SolmetorOutputType type, bool highSpeed)
        {
            // Encoder delay needs both the Programmed type and a high-speed line; either one alone
            // gives false.
            if (type == SolmetorOutputType.Programmed && highSpeed)
            {
                return true;
            }
            return false;
        }

        internal static bool IsHighSpeedLine(SolmetorIOModule module, int line, int ledCount)
        {
            bool[] channels;
            // A module with no table entry has no high-speed lines.
            if (mHighSpeedTable.TryGetValue(module, out channels))
            {
                if (module == SolmetorIOModule.CIO_None)
                {
                    if (line == 6 || line == 7)
                    {
                        if (ledCount == 4)
                        {
                            return true;
                        }
                    }
                }
                // A line past the end of the table, such as 14, gives false. The line must not be
                // negative, because only the upper bound is checked before indexing.
                return (line < channels.Length && channels[line]);
            }
            return false;
        }
    }
}
