/*
 * Holds the saved settings of one I/O line. The capabilities constructor takes a line number and
 * derives the name, direction, LED mode and signal type from IOCapabilities, and it adds default
 * pulse and delay details for programmed outputs. Only the DataMember properties are serialized.
 * IOCapabilities is not, so a loaded line must be given it again through Recreate before any
 * capability-backed property is read. After loading, an OnDeserialized hook makes sure
 * ProgrammedDetails exists. The input event, signal, job completed, strobe and busy details are
 * left null by the constructor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.InSight.IO.Properties;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Configuration
{
    [DataContract(Name = "InSightIOLineConfiguration")]
    public class InSightIOLineConfiguration
    {
        /// <summary>
        /// Range limits for pulse length and for time after trigger.
        /// </summary>
        public const int PulseLengthMinimumValue = 1,
                         PulseLengthMaximumValue = 1000,
                         TimeAfterTriggerMinimumValue = 0,
                         TimeAfterTriggerMaximumValue = 10000;

        /// <summary>
        /// Range limits for the debounce duration, typed double like DebounceDuration on the
        /// provider interface.
        /// </summary>
        public const double DebounceDurationMinimumValue = 0,
                            DebounceDurationMaximumValue = 1000000;

        /// <summary>
        /// Leaves IOCapabilities unset, so a line built this way gets capabilities only through
        /// Recreate, and the capability-backed properties below depend on that call.
        /// </summary>
        [JsonConstructor]
        public InSightIOLineConfiguration()
        {
            // Empty constructor needed for JsonConvert.DeserializeObject method to avoid default constructor parameters assigned in this file
        }

        public InSightIOLineConfiguration(IOCapabilities ioCapabilities, int lineNumber)
        {
            // IOCapabilities must be assigned first, since every following line reads it.
            IOCapabilities = ioCapabilities;
            LineNumber = lineNumber;
            Name = IOCapabilities.GetLocalizedLineName(lineNumber);
            IsBidirectional = IOCapabilities.IsBidirectional(LineNumber);
            // The output mapping alone decides the direction. For example, a line whose
            // OutputLineMapping entry is 2 becomes Output even if it is bidirectional, while a
            // null entry makes it Input.
            Direction = (IOCapabilities.OutputLineMapping[LineNumber].HasValue ? LineDirection.Output : LineDirection.Input);
            // Lines that support LED configuration start as OffGreen, and all others get None.
            LedConfiguration = (IOCapabilities.IsLedConfigurationSupported(LineNumber) ? LedConfiguration.OffGreen : LedConfiguration.None);

            // Trigger is tested before encoder, so a line reporting both becomes Trigger, and
            // anything that is neither becomes Programmed.
            if (IOCapabilities.IsTriggerLine(LineNumber))
            {
                SignalType = SignalType.Trigger;
            }
            else if (IOCapabilities.IsEncoderLine(LineNumber))
            {
                SignalType = SignalType.Encoder;
            }
            else
            {
                SignalType = SignalType.Programmed;

                // Only programmed outputs get details here, so programmed inputs keep a null
                // ProgrammedDetails until a load runs the OnDeserialized hook.
                if (Direction == LineDirection.Output)
                {
                    // Gives 10 when pulses are configured per line, and 0 otherwise.
                    int minPerLine = (IOCapabilities.PulseConfigMethod == IoConfigurationMethod.PerLine ? 10 : 0);
                    // The delay unit and minimum come from the first supported delay unit, and
                    // only when delays are configured per line. An empty unit list yields null and
                    // 0, and a first unit with Min 5 gives minDelayPerLine 5.
                    string unitsPerLine = ((IOCapabilities.OutputDelaySettings)IOCapabilities.OutputDelay).DelayConfigMethod == IoConfigurationMethod.PerLine
                                          ? IOCapabilities?.OutputDelay.SupportedUnits.FirstOrDefault()?.Unit : null;
                    double minDelayPerLine = ((IOCapabilities.OutputDelaySettings)IOCapabilities.OutputDelay).DelayConfigMethod == IoConfigurationMethod.PerLine
                                                ? IOCapabilities?.OutputDelay.SupportedUnits.FirstOrDefault()?.Min ?? 0 : 0;
                    ProgrammedDetails = new InSightIOLineProgrammedDetails(minPerLine, unitsPerLine, minDelayPerLine);
                }
            }
        }

        [DataMember]
        public int LineNumber { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsBidirectional { get; set; }

        [DataMember]
        public LineDirection Direction { get; set; }

        [DataMember]
        public LedConfiguration LedConfiguration { get; set; }

        [DataMember]
        public SignalType SignalType { get; set; }

        [DataMember]
        public InSightIOLineInputEventDetails InputEventDetails { get; set; }

        [DataMember]
        public InSightIOLineProgrammedDetails ProgrammedDetails { get; set; }

        [DataMember]
        public InSightIOLineSignalDetails SignalDetails { get; set; }

        [DataMember]
        public InSightIOLineJobCompletedDetails JobCompletedDetails { get; set; }

        [DataMember]
        public InSightIOLineStrobeDetails StrobeDetails { get; set; }

        [DataMember]
        public InSightIOLineBusyDetails BusyDetails { get; set; }
        
        /// <summary>
        /// Runs after DataContractSerializer or Json.NET loads the object, so ProgrammedDetails is
        /// never null afterwards, holding a null unit and zero pulse and delay. The other detail
        /// objects are not filled in.
        /// </summary>
        [OnDeserialized]
        private void AssignDefaultValueIfConfigDetailsNull(StreamingContext e)
        {
            if (ProgrammedDetails == null)
            {
                ProgrammedDetails = new InSightIOLineProgrammedDetails
                                    {
                                        DelayUnit = null,
                                        PulseLength = 0,
                                        DelayValue = 0,
                                    };
            }
        }
        
        /// <summary>
        /// These properties read IOCapabilities on every access and are not serialized, so they
        /// reflect whatever capabilities the constructor or Recreate last set.
        /// </summary>
        public bool IsLedConfigurationSupported => IOCapabilities.IsLedConfigurationSupported(LineNumber);

        public bool IsDedicatedLine => IOCapabilities.IsDedicatedLine(LineNumber);

        public bool IsTriggerLine => IOCapabilities.IsTriggerLine(LineNumber);

        public bool IsEncoderLine => IOCapabilities.IsEncoderLine(LineNumber);

        public bool IsStrobeSupported => IOCapabilities.IsStrobeSupported(LineNumber);

        public bool AreInputEventsSupported => IOCapabilities.SupportsInputEvents;

        public bool IsProgrammedOutputDelayConfigurationSupported => ((IOCapabilities.OutputDelaySettings)IOCapabilities.OutputDelay).DelayConfigMethod == IoConfigurationMethod.PerLine;

        public bool IsProgrammedPulseConfigurationSupported => IOCapabilities.PulseConfigMethod == IoConfigurationMethod.PerLine;

        /// <summary>
        /// Null when the mapping has no input index for this line; OutputLineIndex is the output
        /// counterpart, whose HasValue sets Direction in the constructor.
        /// </summary>
        public int? InputLineIndex => IOCapabilities.InputLineMapping[LineNumber];

        public int? OutputLineIndex => IOCapabilities.OutputLineMapping[LineNumber];

        public List<IOCapabilities.SupportedUnit> SupportedOutputDelayUnits => IOCapabilities.OutputDelay.SupportedUnits;

        public List<ControlTrigger> AvailableStrobeControlTriggers => IOCapabilities.AvailableStrobeControlTriggers(LineNumber);

        public List<StrobeStartPosition> AvailableStrobeStartPositions => IOCapabilities.AvailableStrobeStartPositions(LineNumber);

        public bool AreAcqSignalsSupported => IOCapabilities.SupportsAcqSignals;

        public bool AreAcqStartSignalsSupported => IOCapabilities.SupportsAcqStartSignal;

        public bool AreAcqEndSignalsSupported => IOCapabilities.SupportsAcqEndSignal;

        public bool AreAcqMissedSignalsSupported => IOCapabilities.SupportsAcqMissedSignal;
        
        /// <summary>
        /// Assigned by the capabilities constructor or by Recreate; every capability-backed
        /// property above dereferences it.
        /// </summary>
        internal IOCapabilities IOCapabilities { get; set; }

        /// <summary>
        /// Gives a loaded line its capabilities back (they are not saved).
        /// </summary>
        internal void Recreate(IOCapabilities ioCapabilities) => IOCapabilities = ioCapabilities;
    }
}
