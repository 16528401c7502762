/*
 * Holds the settings of one discrete output line of an I/O module and limits them to what that
 * module and line can do. The static tables and the Supports methods decide, from module, line
 * number, capability flags and SolmetorSettings, which list of output types applies. GetOutputList
 * picks that list and stores it, and IsValidOutputType, the Type property and the delay and pulse
 * setters all check against it. The list type stays Unknown until Initialize, SetModule or
 * SetFlags runs, so Type can be set only after one of them. SetAll loads raw values without the
 * setters' checks, splitting a packed delay word that InternalDelayNumber rebuilds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Discrete Output settings
    /// </summary>
    [Serializable]
    [Guid("63621090-B568-43cf-8B22-649FB61D5287")]
    public sealed class SolmetorDiscreteOutputLine : ICloneable
    {
        internal const int MaxIOLineNameLengthWithNull = 16; // 15 + 1.
        /// <summary>
        /// The Name setter checks this limit against the encoded byte count of the name, not its
        /// character count.
        /// </summary>
        public const int MaxIOLineNameLength = 15;
        /// <summary>
        /// Range used by the DelayNumber setter when the delay mode is neither TimeAfterTrigger nor
        /// EncoderCount.
        /// </summary>
        public const int MinimumAcquisitionDelay = 0;
        public const int MaximumAcquisitionDelay = 1000;
        /// <summary>
        /// Range used by the DelayNumber setter when the delay mode is TimeAfterTrigger.
        /// </summary>
        public const int MinimumAcquisitionDelayTime = 0;
        /// <summary>
        /// Range used by DelayNumber in EncoderCount mode and by EncoderDelayNumber; the maximum
        /// fits inside the low 28 bits that DelayNumberValueMask keeps.
        /// </summary>
        public const int MaximumEncoderDelay = 16777216;
        public const int MinimumEncoderDelay = 0;
        public const int MaximumAcquisitionDelayTime = 10000;
        public const int MinimumPulseLengthInMs = 10;
        public const int MaximumPulseLengthInMs = 1000;

        /// <summary>
        /// SetAll ORs this into a raw type when only the flagged form of that type is in the line's
        /// list.
        /// </summary>
        internal const SolmetorOutputType AlternateOutputTypeFlag = (SolmetorOutputType)(0x40000000);

        /// <summary>
        /// SetAll splits a packed delay word with these masks: the top four bits carry the delay
        /// mode and the low 28 bits carry the count.
        /// </summary>
        private const uint DelayNumberTypeMask = 0xf0000000;
        private const uint DelayNumberValueMask = 0x0fffffff;

        /// <summary>
        /// For each module this holds one entry per line index, which IsHighSpeedLine reads; a
        /// module missing from the table counts as low speed on every line.
        /// </summary>
        private static readonly Dictionary<SolmetorIOModule, bool[]> mHighSpeedTable = new Dictionary<SolmetorIOModule, bool[]>();

        /// <summary>
        /// Every list holds the same fourteen types (Programmed, Waveform, High, Low and the ten
        /// event types) and differs only in what it adds. GroupA adds IOModuleStandby, GroupB adds
        /// Strobe, the lifeline, encoder and serial lists add Lifeline, Encoder and SerialTransmit,
        /// light control adds Strobe and LightControl, and GroupBExceptStrobe adds nothing.
        /// </summary>
        public static readonly SolmetorOutputType[] GroupAOutputTypes = { 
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
            SolmetorOutputType.IOModuleStandby
        };

        public static readonly SolmetorOutputType[] GroupBOutputTypes = { 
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

        public static readonly SolmetorOutputType[] GroupBExceptStrobeOutputTypes = { 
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
            SolmetorOutputType.Waveform
        };

        public static readonly SolmetorOutputType[] EncoderLineOutputTypes = { 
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
            SolmetorOutputType.Encoder
        };

        public static readonly SolmetorOutputType[] SerialLineOutputTypes = { 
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
            SolmetorOutputType.SerialTransmit
        };

        public static readonly SolmetorOutputType[] GroupBIncludingLifelineOutputTypes = { 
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
            SolmetorOutputType.Waveform
        };

        public static readonly SolmetorOutputType[] GroupBIncludingLightControlOutputTypes = { 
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
            SolmetorOutputType.Waveform
        };

        /// <summary>
        /// Maps each list type GetOutputList can return to its array; Unknown and Unsupported have
        /// no entry, and IsValidOutputType rejects every type for them.
        /// </summary>
        private static readonly Dictionary<SolmetorOutputListType, SolmetorOutputType[]> OutputListTypes = new Dictionary<SolmetorOutputListType, SolmetorOutputType[]> { 
            { SolmetorOutputListType.GroupA, GroupAOutputTypes},
            { SolmetorOutputListType.GroupB, GroupBOutputTypes},
            { SolmetorOutputListType.GroupBExceptStrobe, GroupBExceptStrobeOutputTypes},            
            { SolmetorOutputListType.GroupBIncludingLifeline, GroupBIncludingLifelineOutputTypes},
            { SolmetorOutputListType.GroupBIncludingLightControl, GroupBIncludingLightControlOutputTypes},
            { SolmetorOutputListType.EncoderSupport, EncoderLineOutputTypes},
            { SolmetorOutputListType.SerialSupport, SerialLineOutputTypes}
        };

        private readonly int mLine;
        private SolmetorIOModule mModule;
        private bool mInitialized;
        private bool mHardwareStrobeSupported;
        private string mModelNumber;
        private string mName = String.Empty;
        private SolmetorOutputType mType;
        /// <summary>
        /// Holds the count without the mode bits; the mode is kept apart in
        /// mDelayNumberIsTimeAfterTrigger and joined back in by InternalDelayNumber.
        /// </summary>
        private int mDelayNumber;
        private SolmetorOutputDelayTypeFlags mDelayNumberIsTimeAfterTrigger;
        private readonly int mEncoderDelayNumber;
        private bool mPulseEnabled;

        private int mPulseLength;
        /// <summary>
        /// GetOutputList reads only the SupportsStrobe bit from these flags; the constructor seeds
        /// that bit and SetFlags can change it.
        /// </summary>
        private SolmetorDioFlags mOutputCapabilityFlags;
        /// <summary>
        /// While this is Unknown, IsValidOutputType returns false for every type, so the Type
        /// getter reports Programmed and the Type setter throws.
        /// </summary>
        private SolmetorOutputListType mOutputListType = SolmetorOutputListType.Unknown;


        static SolmetorDiscreteOutputLine()
        {
            mHighSpeedTable[SolmetorIOModule.CIO_1400] = new[] { true, true, false, false, false, false, false, false, true, true, true, true, false, false };
            mHighSpeedTable[SolmetorIOModule.CIO_1450] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.CIO_1460] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.CIO_Expansion] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.CIO_Micro] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            mHighSpeedTable[SolmetorIOModule.CIO_Micro_CC] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
            // A fresh bool array is all false, so no line on this module is high speed.
            mHighSpeedTable[SolmetorIOModule.CIO_None] = new bool[14];
            mHighSpeedTable[SolmetorIOModule.CIO_Standard] = new[] { true, true, true, true, true, true, false, false, false, false, false, false, false, false };
            mHighSpeedTable[SolmetorIOModule.WAGO_750_341] = new[] { false, false, false, false, false, false, false, false, true, true, true, true, true, true };
        }

        internal SolmetorDiscreteOutputLine(int line, SolmetorIOModule module)
        {
            mLine = line;
            mModule = module;
            // Only the strobe bit is derived here; the output list is not computed until
            // Initialize, SetModule or SetFlags is called.
            mOutputCapabilityFlags = GetDefaultCapabilityFlags(module, line);
        }

        internal void Initialize(bool hardwareStrobeSupported, string modelNumber, SolmetorSettings settings)
        {
            mHardwareStrobeSupported = hardwareStrobeSupported;
            mModelNumber = modelNumber;
            mInitialized = true;
            // The list is computed last because it depends on module, line, capability flags and
            // settings.
            mOutputListType = GetOutputList(settings);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorDiscreteOutputLine(SolmetorOutputType outputType, SolmetorOutputListType listType)
        {
            mType = outputType;
            mOutputListType = listType;
        }

        #region Cloning Support
        /// <summary>
        /// Copies every field, including the readonly ones, which only a constructor can assign; a
        /// null argument throws ArgumentNullException.
        /// </summary>
        private SolmetorDiscreteOutputLine(SolmetorDiscreteOutputLine outputSettings)
        {
            if (outputSettings == null)
            {
                throw new ArgumentNullException(Strings.NL("outputSettings"));
            }
            mLine = outputSettings.mLine;
            mModule = outputSettings.mModule;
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
        /// Creates a new instance of this object with identical property values to this instance.
        /// </summary>
        public object Clone()
        {
            return new SolmetorDiscreteOutputLine(this);
        }
        #endregion

        public int Line
        {
            get { return mLine; }
        }

        public string Name
        {
            get { return mName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // Check byte length because it will be sent over the wire encoded.
                Encoding encoding = IspEncoding.GetEncoding();
                int byteLength = encoding.GetByteCount(value);

                // An over-long name throws and leaves the stored name unchanged; null is rejected
                // above with ArgumentNullException.
                if (byteLength <= MaxIOLineNameLength)
                {
                    mName = value;
                    return;
                }
                throw new ArgumentException(Strings.ParameterLengthExceeded());
            }
        }

        /// <summary>
        /// Output type
        /// </summary>
        public SolmetorOutputType Type
        {
            get
            {
                // When the stored type is not in the current list (for example before the list is
                // computed, or after SetModule picks a different list), the getter reports
                // Programmed but keeps mType as it is.
                if (!IsValidOutputType(mType))
                {
                    return SolmetorOutputType.Programmed;
                }
                return mType;
            }
            set
            {
                // Unlike the getter, the setter does not fall back; a type outside the current
                // list throws.
                if (IsValidOutputType(value))
                {
                    mType = value;
                    return;
                }
                throw new ArgumentException(Strings.InvalidIOType());
            }
        }

        public SolmetorOutputListType OutputListType
        {
            get { return mOutputListType; }
        }

        /// <summary>
        /// Length of pulse and/or acq. delay.
        /// </summary>
        public int DelayNumber
        {
            get { return mDelayNumber; }
            set
            {
                // Which range applies depends on the current mode and Type, so Type and
                // DelayNumberIsTimeAfterTrigger must be set before DelayNumber. For example, in
                // TimeAfterTrigger mode with Type JobCompleted, values 0 to 10000 are accepted,
                // while with Type High the setter falls through to the ArgumentException below.
                if (mDelayNumberIsTimeAfterTrigger == SolmetorOutputDelayTypeFlags.TimeAfterTrigger)
                {
                    if (SupportTimeAfterTrigger(Type))
                    {
                        if (value >= MinimumAcquisitionDelayTime && value <= MaximumAcquisitionDelayTime)
                        {
                            mDelayNumber = value;
                            return;
                        }
                        throw new ArgumentOutOfRangeException();
                    }
                }
                else if (mDelayNumberIsTimeAfterTrigger == SolmetorOutputDelayTypeFlags.EncoderCount)
                {
                    if (SupportEncoderAfterTrigger(Module, Line, Type))
                    {
                        if (value >= MinimumEncoderDelay && value <= MaximumEncoderDelay)
                        {
                            mDelayNumber = value;
                            return;
                        }
                        throw new ArgumentOutOfRangeException();
                    }
                }
                else
                {
                    // Any other mode value uses the 0 to 1000 range and is allowed only for
                    // Programmed.
                    if (SupportsPulseAndAcquisitionDelay(Type))
                    {
                        if (value >= MinimumAcquisitionDelay && value <= MaximumAcquisitionDelay)
                        {
                            mDelayNumber = value;
                            return;
                        }
                        throw new ArgumentOutOfRangeException();
                    }
                }
                // Reached when the current Type does not support the current mode, whatever the
                // value.
                throw new ArgumentException(Strings.IOParameterNotSupported());
            }
        }

        public int EncoderDelayNumber
        {
            // Reads and writes the same mDelayNumber as DelayNumber, so the two properties share
            // one value; this setter applies the encoder rules whatever the current mode is.
            get { return mDelayNumber; }
            set
            {

                if (SupportEncoderAfterTrigger(Module, Line, Type))
                {
                    if (value >= MinimumEncoderDelay && value <= MaximumEncoderDelay)
                    {
                        mDelayNumber = value;
                        return;
                    }
                    throw new ArgumentOutOfRangeException();
                }
                throw new ArgumentException(Strings.IOParameterNotSupported());
            }
        }

        /// <summary>
        /// DelayNumber is in milli-seconds
        /// </summary>
        public SolmetorOutputDelayTypeFlags DelayNumberIsTimeAfterTrigger
        {
            get { return mDelayNumberIsTimeAfterTrigger; }
            set
            {
                // Only Programmed and JobCompleted allow the mode to change, whichever mode is
                // being set; any other type throws, even when setting EncoderCount.
                if (SupportTimeAfterTrigger(Type))
                {
                    mDelayNumberIsTimeAfterTrigger = value;
                    return;
                }
                throw new ArgumentException(Strings.IOParameterNotSupported());
            }
        }

        /// <summary>
        /// For use by internal classes.
        /// </summary>
        internal int InternalDelayNumber
        {
            // Rebuilds the packed word that SetAll splits; for example, a mode whose value is
            // 0x10000000 with a count of 100 gives 0x10000064.
            get { return mDelayNumber | (int)mDelayNumberIsTimeAfterTrigger; }
        }

        /// <summary>
        /// Pulse enable, for pulsed output types.
        /// </summary>
        public bool PulseEnabledOrStrobedEdge
        {
            get { return mPulseEnabled; }
            set
            {
                // Programmed uses this flag as pulse enable, while Strobe and LightControl use it
                // as the strobed-edge choice; every other type throws.
                if (SupportsPulseAndAcquisitionDelay(Type) ||
                    SupportsStrobeTriggerSelection(Type))
                {                    
                    mPulseEnabled = value;
                    return;
                }
                throw new ArgumentException(Strings.IOParameterNotSupported());
            }
        }

        public int PulseLength
        {
            get { return mPulseLength; }
            set
            {
                if (SupportsPulseAndAcquisitionDelay(Type))
                {
                    // For Programmed, pulsing must be enabled first, so PulseEnabledOrStrobedEdge
                    // has to be set before PulseLength.
                    if (PulseEnabledOrStrobedEdge)
                    {
                        mPulseLength = value;
                        return;
                    }
                    throw new ArgumentException(Strings.CantSetDependentParameter());
                }
                // The event types in SupportsPulseLengthSetting accept a length without checking
                // the pulse-enable flag.
                if (SupportsPulseLengthSetting(Type))
                {
                    mPulseLength = value;
                    return;
                }
                throw new ArgumentException(Strings.IOParameterNotSupported());
            }
        }

        /// <summary>
        /// A line's latency is high(almost instantaneous) or low(causes an undetermined delay (jitter) in response).
        /// A Low Speed line has more DIO capabilities than a high-speed line.
        /// </summary>
        public bool IsHighSpeed
        {
            get
            {
                return IsHighSpeedLine(Module, Line);
            }
        }

        internal SolmetorIOModule Module
        {
            get { return mModule; }
        }

        internal void SetModule(SolmetorIOModule module, SolmetorSettings settings)
        {
            // Changing the module recomputes the list, after which Type may read as Programmed if
            // the old type is not in the new list.
            mModule = module;
            mOutputListType = GetOutputList(settings);
        }

        #region Support static code.

        internal static bool SupportsStrobe(SolmetorIOModule module, int line)
        {
            switch (module)
            {
                case SolmetorIOModule.CIO_Standard:
                case SolmetorIOModule.CIO_1400:
                    return line == 1;
                case SolmetorIOModule.CIO_Expansion:
                case SolmetorIOModule.CIO_1450:
                case SolmetorIOModule.CIO_1460:
                case SolmetorIOModule.WAGO_750_341:
                case SolmetorIOModule.CIO_Micro:
                case SolmetorIOModule.CIO_Micro_CC:
                    return line == 9;
                default:
                    return false;
            }            
        }

        internal static bool SupportsLifeline(SolmetorIOModule module, int line)
        {
            return (module == SolmetorIOModule.CIO_Micro ||
                module == SolmetorIOModule.CIO_Micro_CC) && line <= 7;
        }

        internal static bool SupportsModuleStandby(SolmetorIOModule module, int line)
        {
            switch (module)
            {
                case SolmetorIOModule.CIO_Expansion:
                case SolmetorIOModule.CIO_1450:
                case SolmetorIOModule.CIO_1460:
                    return line < 8;
                default:
                    return false;
            }
        }

        internal static bool SupportsEncoder(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            if (settings.EncoderSupportOnIO_2and3)
            {
                switch (module)
                {
                    case SolmetorIOModule.WAGO_750_341:
                    case SolmetorIOModule.CIO_Micro:
                    case SolmetorIOModule.CIO_Micro_CC:
                        return line == 10 || line == 11;
                    case SolmetorIOModule.CIO_Standard:
                        return line == 2 || line == 3;
                    default:
                        return false;
                }
            }
            else
            {
                return false;
            }
        }

        internal static bool SupportsSerial(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            if (settings.SerialSupportOnIO_1)
            {
                return module == SolmetorIOModule.CIO_Standard && (line == 1);
            }
            return false;
        }

        internal static bool SupportsLightControl(SolmetorIOModule module, int line)
        {
            return (module == SolmetorIOModule.CIO_1460 ||
                module == SolmetorIOModule.CIO_Expansion) && (line == 9);
        }

        internal static SolmetorDioFlags GetDefaultCapabilityFlags(SolmetorIOModule module, int line)
        {
            // Only the strobe capability is derived by default; any other bits can come only from
            // SetFlags.
            SolmetorDioFlags flags = SolmetorDioFlags.None;
            if (SupportsStrobe(module, line))
            {
                flags |= SolmetorDioFlags.SupportsStrobe;
            }
            return flags;
        }

        internal SolmetorOutputListType GetOutputList(SolmetorSettings settings)
        {
            SolmetorOutputListType result = mOutputListType;
            if (SupportsLightControl(mModule, mLine))
            {
                result = SolmetorOutputListType.GroupBIncludingLightControl;
            }
            else if ((mOutputCapabilityFlags & SolmetorDioFlags.SupportsStrobe) != 0)
            {
                result = SolmetorOutputListType.GroupB;
            }
            else if (SupportsModuleStandby(mModule, mLine))
            {
                result = SolmetorOutputListType.GroupA;
            }
            else if (SupportsLifeline(mModule, mLine))
            {
                result = SolmetorOutputListType.GroupBIncludingLifeline;
            }
            else if (SupportsEncoder(settings, mModule, mLine))
            {
                result = SolmetorOutputListType.EncoderSupport;
            }
            else if (SupportsSerial(settings, mModule, mLine))
            {
                result = SolmetorOutputListType.SerialSupport;
            }
            else
            {
                result = SolmetorOutputListType.GroupBExceptStrobe;
            }
            return result;
        }

        public bool IsValidOutputType(SolmetorOutputType type)
        {
            bool found = false;
            // Unknown and Unsupported reject every type; a list type with no table entry gets an
            // empty array and also rejects every type.
            if (OutputListType == SolmetorOutputListType.Unknown)
            {
                return false;
            }
            if (OutputListType == SolmetorOutputListType.Unsupported)
            {
                return false;
            }
            SolmetorOutputType[] types;
            if (!OutputListTypes.TryGetValue(OutputListType, out types))
            {
                types = new SolmetorOutputType[0];
            }
            // A linear scan that stops at the first match; order within the arrays has no effect.
            for (int i = 0; !found && i < types.Length; i++)
            {
                found = types[i] == type;
            }
            return found;
        }

        #endregion

        internal void SetAll(string name, SolmetorOutputType type, uint delayNumber, bool pulseEnabled, int pulseLength)
        {
            mName = name;
            mType = type;
            // Splits the packed word; for example, 0x100003E8 gives a count of 1000 and a mode
            // taken from the top bits, 0x10000000. The values bypass the range and type checks of
            // the public setters.
            mDelayNumber = (int)delayNumber & (int)DelayNumberValueMask;
            mDelayNumberIsTimeAfterTrigger =
                (SolmetorOutputDelayTypeFlags)(int)(delayNumber & DelayNumberTypeMask);
            mPulseEnabled = pulseEnabled;
            mPulseLength = pulseLength;
            // Tests against the current list type, so the list must be computed before this call.
            // If the plain type is rejected but the flagged type is accepted, the flagged value is
            // stored instead.
            if (!IsValidOutputType(type) &&
                IsValidOutputType(type | AlternateOutputTypeFlag))
            {
                mType = type | AlternateOutputTypeFlag;
            }
        }

        internal void SetFlags(SolmetorDioFlags flags, SolmetorDioFlags mask, SolmetorSettings settings)
        {
            // Only bits inside mask change: they are cleared and then copied from flags. For
            // example, flags None with mask SupportsStrobe clears just the strobe bit, and the
            // list is then recomputed.
            mOutputCapabilityFlags &= ~mask;
            mOutputCapabilityFlags |= (flags & mask);
            mOutputListType = GetOutputList(settings);
        }

        internal bool IsEqual(SolmetorDiscreteOutputLine outputSettings)
        {
            // The list type, capability flags and mEncoderDelayNumber are not part of the
            // comparison; a null argument throws NullReferenceException on the first field access.
            return
                mLine == outputSettings.mLine &&
                mModule == outputSettings.mModule &&
                mName == outputSettings.mName &&
                mType == outputSettings.mType &&
                mDelayNumber == outputSettings.mDelayNumber &&
                mDelayNumberIsTimeAfterTrigger == outputSettings.mDelayNumberIsTimeAfterTrigger &&
                mPulseEnabled == outputSettings.mPulseEnabled &&
                mPulseLength == outputSettings.mPulseLength &&
                mHardwareStrobeSupported == outputSettings.mHardwareStrobeSupported &&
                mModelNumber == outputSettings.mModelNumber &&
                mInitialized == outputSettings.mInitialized;
        }

        public static bool SupportsPulseLengthSetting(SolmetorOutputType type)
        {
            bool pulseLengthSetting = false;
            // These eight event types accept a pulse length without a pulse-enable check;
            // Programmed is handled separately by SupportsPulseAndAcquisitionDelay.
            if ((type == SolmetorOutputType.AcquisitionStart) ||
           (type == SolmetorOutputType.AcquisitionEnd) ||
           (type == SolmetorOutputType.JobCompleted) ||
           (type == SolmetorOutputType.JobLoadOK) ||
           (type == SolmetorOutputType.JobLoadFail) ||
           (type == SolmetorOutputType.MissedAcquisition) ||
           (type == SolmetorOutputType.TrackingOverrun) ||
           (type == SolmetorOutputType.TrackingQueueFull))
            {
                pulseLengthSetting = true;
            }

            return pulseLengthSetting;
        }

        public static bool SupportsStrobeTriggerSelection(SolmetorOutputType type)
        {
            bool triggerSelection = false;
            // Strobe and LightControl are the only types whose edge choice goes through
            // PulseEnabledOrStrobedEdge.
            if ((type == SolmetorOutputType.Strobe) || (type == SolmetorOutputType.LightControl))
            {
                triggerSelection = true;
            }
            return triggerSelection;
        }

        public static bool SupportsPulseAndAcquisitionDelay(SolmetorOutputType type)
        {
            bool pulseAndAcqDelay = false;
            // Programmed is the only type with pulse enable and the 0 to 1000 acquisition delay.
            if (type == SolmetorOutputType.Programmed)
            {
                pulseAndAcqDelay = true;
            }
            return pulseAndAcqDelay;
        }

        public static bool SupportTimeAfterTrigger(SolmetorOutputType type)
        {
            bool timeAfterTrigger = false;
            // These two types are the only ones allowed to change the delay mode or to use the 0
            // to 10000 time range.
            if (type == SolmetorOutputType.Programmed || type == SolmetorOutputType.JobCompleted)
            {
                timeAfterTrigger = true;
            }
            return timeAfterTrigger;
        }

        public static bool SupportEncoderAfterTrigger(SolmetorIOModule module, int line, SolmetorOutputType type)
        {
            bool encoderAfterTrigger = false;
            // Needs both a Programmed type and a high-speed line according to mHighSpeedTable.
            if ((type == SolmetorOutputType.Programmed) && IsHighSpeedLine(module, line))
            {
                encoderAfterTrigger = true;
            }
            return encoderAfterTrigger;
        }

        internal static bool IsHighSpeedLine(SolmetorIOModule module, int line)
        {
            bool[] lines;
            // A module missing from the table gives false. For a module in the table, line must
            // lie within its 14 entries, from 0 to 13, or the array access throws
            // IndexOutOfRangeException.
            return mHighSpeedTable.TryGetValue(module, out lines) && lines[line];
        }
    }
}
