/*
 * Holds the settings of one discrete input line: a fixed line number, a name limited by its
 * encoded byte length, an input type and a trigger signal. The type changes only through
 * SetInputType, which may reset the signal. The public Signal setter checks each value against the
 * current type, so set the type before the signal. SetAll and the copy constructor load values
 * without these checks, and IsEqual compares all four fields. Static helpers report which module
 * lines can carry encoder or serial input and which types accept a signal.
 */
namespace Cognex.InSight.Sensor
{
    using System;
    using System.Runtime.InteropServices;
    
    using Cognex.InSight.Internal;
    using Cognex.InSight.Internal.Resources;
    using Strings = Cognex.InSight.Strings;
    using Cognex.InSight.Sensor;
    
    
    /// <summary>
    /// This class represents an input on the sensor.
    /// </summary>
    [Guid("CEDA5B93-7170-495c-864C-6C830B406237")]
    [Serializable()]
    public sealed class SolmetorDiscreteInputLine
    {
        /// <summary>
        /// The maximum number of input lines on the sensor.
        /// </summary>
        public const int MaxInputLines = 12;

        /// <summary>
        /// Fixed at construction; neither SetAll nor any setter changes it.
        /// </summary>
        private readonly int mLine;
        private SolmetorInputType mType;
        private SolmetorInputSignal mSignal;
        private string mName = string.Empty;
        
        /// <summary>
        /// Only the line number is set; the name starts empty, and type and signal keep their enum
        /// defaults.
        /// </summary>
        internal SolmetorDiscreteInputLine(int line)
        {
            mLine = line;
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="SolmetorDiscreteInputLine"/> with another instance of <see cref="SolmetorDiscreteInputLine"/>.
        /// </summary>
        /// <param name="inputSettings">An instance of <see cref="SolmetorDiscreteInputLine"/> to initialize with.</param>
        internal SolmetorDiscreteInputLine(SolmetorDiscreteInputLine inputSettings)
        {
            // Copies every field, so the new instance compares equal to the source under IsEqual.
            mLine = inputSettings.mLine;
            mName = inputSettings.mName;
            mType = inputSettings.mType;
            mSignal = inputSettings.mSignal;
        }

        /// <summary>
        /// The input port.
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
                // The limit counts bytes in the encoding returned by IspEncoding, not characters,
                // and reuses the output line's 15-byte limit; a longer name is rejected and the
                // old name is kept.
                if (IspEncoding.GetEncoding().GetByteCount(value) <= SolmetorDiscreteOutputLine.MaxIOLineNameLength)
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
        /// The input type.
        /// </summary>
        public SolmetorInputType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// Sets input type and modifies signal if necessary.
        /// </summary>
        /// <param name="value"></param>
        internal void SetInputType(SolmetorInputType value)
        {
            // The type is stored first so the Signal setter below checks against the new type.
            mType = value;
            // EventTrigger keeps whatever signal it had, including BothEdges. Types without signal
            // support leave mSignal untouched, because the Signal setter would throw for them.
            if (mType == SolmetorInputType.EventTrigger || !SupportsSignalSetting(mType))
            {
                return;
            }
            // Every other signal-capable type is reset to RisingEdge, which also clears a
            // BothEdges left from EventTrigger that these types would reject; for example,
            // EventTrigger with BothEdges switched to AcquisitionTrigger ends with RisingEdge.
            Signal = SolmetorInputSignal.RisingEdge;
        }
        
        /// <summary>
        /// The trigger signal.
        /// </summary>
        public SolmetorInputSignal Signal
        {
            get { return mSignal; }
            set
            {
                // Signals can be set only for the five types in SupportsSignalSetting; for any
                // other type the setter throws whatever the value.
                if (SupportsSignalSetting(mType))
                {
                    // BothEdges is the one signal restricted further: only EventTrigger accepts
                    // it.
                    if (value == SolmetorInputSignal.BothEdges && mType != SolmetorInputType.EventTrigger)
                    {
                        throw new ArgumentException(Strings.IOParameterNotSupported());
                    }
                    mSignal = value;
                }
                else
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
            }
        }
        
        /// <summary>
        /// Loads raw values with no length, type or signal checks, so this can store a combination
        /// the public setters would reject.
        /// </summary>
        internal void SetAll(string name, SolmetorInputType type, SolmetorInputSignal signal)
        {
            mName = name;
            mType = type;
            mSignal = signal;
        }

        /// <summary>
        /// Compares line, name, type and signal; the argument must not be null because its fields
        /// are read directly.
        /// </summary>
        internal bool IsEqual(SolmetorDiscreteInputLine inputSettings)
        {
            return (mLine == inputSettings.mLine) &&
                (mName == inputSettings.mName) &&
                (mType == inputSettings.mType) &&
                (mSignal == inputSettings.mSignal);
        }

        internal static bool SupportsEncoder(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            // Encoder input needs both the sensor setting and a suitable module line; with the
            // setting off, no line qualifies.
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
                case SolmetorIOModule.WAGO_750_341:
                case SolmetorIOModule.CIO_Micro:
                case SolmetorIOModule.CIO_Micro_CC:
                    return (line == 9);
                case SolmetorIOModule.CIO_Standard:
                    return (line == 1);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Trigger types.
        /// </summary>
        public static bool SupportsSignalSetting(SolmetorInputType type)
        {
            // Returns true only for the five listed types; both SetInputType and the Signal setter
            // depend on this list.
            switch (type)
            {
                case SolmetorInputType.EventTrigger:
                case SolmetorInputType.AcquisitionTrigger:
                case SolmetorInputType.JobLoadSwitch:
                case SolmetorInputType.TrackingPulse:
                case SolmetorInputType.PulseCountBasedJobChange:
                    return true;
                default:
                    return false;
            }
        }
    }
}
