/*
 * Holds the settings of one numbered discrete input: a line number fixed at construction, a name
 * of at most 15 characters, an input type and the edge signal that fires it. The type changes only
 * through the internal SetInputType or SetAll. The Signal setter checks the value against the
 * current type, so the type must be set before a signal that depends on it. SetAll writes all
 * three values with none of these checks.
 */
namespace Cognex.InSight.Sensor
{
    using System;

    [Serializable, System.Runtime.InteropServices.Guid("CEDA5B93-7170-495c-864C-6C830B406237")]
    public sealed class SolmetorDiscreteInputLine
    {
        private int mLine;
        private string mName = "";
        private SolmetorInputSignal mSignal;
        private SolmetorInputType mType;

        internal SolmetorDiscreteInputLine(int line)
        {
            this.mLine = line;
        }

        /// <summary>
        /// Copies all four fields, so later changes to either object leave the other unchanged. A
        /// null argument throws NullReferenceException.
        /// </summary>
        internal SolmetorDiscreteInputLine(SolmetorDiscreteInputLine inputSettings)
        {
            this.mLine = inputSettings.mLine;
            this.mName = inputSettings.mName;
            this.mType = inputSettings.mType;
            this.mSignal = inputSettings.mSignal;
        }

        /// <summary>
        /// Names are compared with ordinal string equality. A null argument throws rather than
        /// returning false.
        /// </summary>
        internal bool IsEqual(SolmetorDiscreteInputLine inputSettings)
        {
            return (((this.mLine == inputSettings.mLine) && (this.mName == inputSettings.mName)) && ((this.mType == inputSettings.mType) && (this.mSignal == inputSettings.mSignal)));
        }

        internal void SetAll(string name, SolmetorInputType type, SolmetorInputSignal signal)
        {
            this.mName = name;
            this.mType = type;
            this.mSignal = signal;
        }

        /// <summary>
        /// For a type that takes a signal other than EventTrigger, the signal is reset to
        /// RisingEdge, which clears a BothEdges left from EventTrigger. Example: EventTrigger with
        /// BothEdges, then AcquisitionTrigger, ends with RisingEdge. Moving to EventTrigger, or to
        /// a type that takes no signal, keeps the old signal.
        /// </summary>
        internal void SetInputType(SolmetorInputType value)
        {
            this.mType = value;
            if ((this.mType != SolmetorInputType.EventTrigger) && SupportsSignalSetting(this.mType))
            {
                this.Signal = SolmetorInputSignal.RisingEdge;
            }
        }

        /// <summary>
        /// Only these four types return true; every other value, including one not named in the
        /// enum, falls through to false.
        /// </summary>
        public static bool SupportsSignalSetting(SolmetorInputType type)
        {
            bool flag = false;
            switch (type)
            {
                case SolmetorInputType.EventTrigger:
                case SolmetorInputType.AcquisitionTrigger:
                case SolmetorInputType.JobLoadSwitch:
                case SolmetorInputType.TrackingPulse:
                    flag = true;
                    break;
            }
            return flag;
        }

        public int Line
        {
            get
            {
                return this.mLine;
            }
        }

        public string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                // Exactly 15 characters is accepted and 16 throws. A null value throws
                // NullReferenceException when Length is read.
                if (value.Length > 15)
                {
                    throw new ArgumentException(Strings.ParameterLengthExceeded());
                }
                this.mName = value;
            }
        }

        public SolmetorInputSignal Signal
        {
            get
            {
                return this.mSignal;
            }
            set
            {
                if (!SupportsSignalSetting(this.mType))
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
                // BothEdges is accepted only for EventTrigger; the three other types that take a
                // signal reject it.
                if ((value == SolmetorInputSignal.BothEdges) && (this.mType != SolmetorInputType.EventTrigger))
                {
                    throw new ArgumentException(Strings.IOParameterNotSupported());
                }
                this.mSignal = value;
            }
        }

        public SolmetorInputType Type
        {
            get
            {
                return this.mType;
            }
        }
    }
}
