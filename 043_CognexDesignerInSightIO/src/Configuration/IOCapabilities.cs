/*
 * Describes what an IO device can do, as a data-contract object holding counts, feature flags,
 * per-line capability lists and the mapping from each line index to its input and output numbers.
 * The query methods take a line index and look up its input or output number in InputLineMapping
 * or OutputLineMapping. They then check that number against the trigger, encoder, strobe or colour
 * lists. Line names become display text through a fixed table keyed by SettingIoModel line names.
 * Each mapping list must hold an entry for every line index that is queried, or the indexer
 * throws.
 */
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.InSight.IO.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Configuration
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

  [DataContract(Name = "IOCapabilities")]
  public class IOCapabilities
  {
    /// <summary>
    /// Keys must match the strings stored in LineNames, because GetLocalizedLineName indexes this
    /// dictionary directly and throws KeyNotFoundException for a name not listed here.
    /// </summary>
    private readonly Dictionary<string, string> localizedLineNames = new Dictionary<string, string>()
    {
      { SettingIoModel.TriggerLineName, Resources.TriggerLineName },
      { SettingIoModel.In0LineName, Resources.In0LineName },
      { SettingIoModel.In0TriggerLineName, Resources.In0TriggerLineName },
      { SettingIoModel.In1LineName, Resources.In1LineName },
      { SettingIoModel.In1EncoderLineName, Resources.In1EncoderLineName },
      { SettingIoModel.In2LineName, Resources.In2LineName },
      { SettingIoModel.In3LineName, Resources.In3LineName },
      { SettingIoModel.Out0LineName, Resources.Out0LineName },
      { SettingIoModel.Out1LineName, Resources.Out1LineName },
      { SettingIoModel.InOut2LineName, Resources.InOut2LineName },
      { SettingIoModel.InOut3LineName, Resources.InOut3LineName },
      { SettingIoModel.ReadLedLineName, Resources.ReadLedLineName },
      { SettingIoModel.ErrorLedLineName, Resources.ErrorLedLineName }
    };

    /// <summary>
    /// These hold only what the individual setters were given; the matching getters OR each one
    /// with SupportsAcqSignals.
    /// </summary>
    private bool acqStartSignalVal;
    private bool acqEndSignalVal;
    private bool acqMissedSignalVal;

    [DataMember]
    public string Name { get; set; }
    [DataMember]
    public int LineCount { get; set; }
    [DataMember]
    public int InputCount { get; set; }
    [DataMember]
    public int OutputCount { get; set; }
    [DataMember]
    public bool SupportsAcqSignals { get; set; }
    [DataMember(IsRequired = false)]
    public bool SupportsAcqStartSignal { get => SupportsAcqSignals || acqStartSignalVal; set => acqStartSignalVal = value; }
    [DataMember(IsRequired = false)]
    public bool SupportsAcqEndSignal { get => SupportsAcqSignals || acqEndSignalVal; set => acqEndSignalVal = value; }
    [DataMember(IsRequired = false)]
    public bool SupportsAcqMissedSignal { get => SupportsAcqSignals || acqMissedSignalVal; set => acqMissedSignalVal = value; }
    [DataMember]
    public bool SupportsInputEvents { get; set; }
    [DataMember]
    public bool SupportsTriggerDebounceConfiguration { get; set; }
    [DataMember]
    public OutputDelaySettings OutputDelay { get; set; }
    [DataMember]
    public IoConfigurationMethod PulseConfigMethod { get; set; }
    [DataMember]
    public List<int> DedicatedLines { get; set; }
    [DataMember]
    public List<int> TriggerLines { get; set; }
    [DataMember]
    public List<int> EncoderLines { get; set; }
    [DataMember]
    public List<StrobeLineSetting> StrobeLines { get; set; }
    [DataMember]
    public List<ColorSettings> ConfigurableColorLines { get; set; }
    [DataMember]
    public List<string> LineNames { get; set; }
    /// <summary>
    /// Indexed by line index. A null entry means the line has no output; otherwise the value is the
    /// output number compared against StrobeLines and ConfigurableColorLines.
    /// </summary>
    [DataMember]
    public List<int?> OutputLineMapping { get; set; }
    /// <summary>
    /// Indexed by line index. A null entry means the line has no input; otherwise the value is the
    /// input number compared against TriggerLines and EncoderLines.
    /// </summary>
    [DataMember]
    public List<int?> InputLineMapping { get; set; }

    /// <summary>
    /// A lineNumber outside the mapping lists throws ArgumentOutOfRangeException rather than
    /// returning false.
    /// </summary>
    public bool IsBidirectional(int lineNumber)
    {
      return InputLineMapping[lineNumber].HasValue && OutputLineMapping[lineNumber].HasValue;
    }

    public bool IsLedConfigurationSupported(int lineNumber)
    {
      int? outputLine = OutputLineMapping[lineNumber];
      return outputLine.HasValue && ConfigurableColorLines?.Any(setting => setting.OutputNumber == OutputLineMapping[lineNumber].Value) == true;
    }

    /// <summary>
    /// DedicatedLines holds line indexes themselves, not mapped input or output numbers.
    /// </summary>
    public bool IsDedicatedLine(int lineNumber) => DedicatedLines.Contains(lineNumber);

    public bool IsTriggerLine(int lineNumber)
    {
      int? inputLine = InputLineMapping[lineNumber];
      return inputLine.HasValue && TriggerLines?.Contains((int)InputLineMapping[lineNumber]) == true;
    }

    public bool IsEncoderLine(int lineNumber)
    {
      int? inputLine = InputLineMapping[lineNumber];
      return inputLine.HasValue && EncoderLines?.Contains((int)InputLineMapping[lineNumber]) == true;
    }

    public bool IsStrobeSupported(int lineNumber)
    {
      int? num = OutputLineMapping[lineNumber];
      // The comparison is between an int and an int?, so a line with no output can never match a
      // setting.
      return num.HasValue && StrobeLines?.Any(setting => setting.OutputNumber == OutputLineMapping[lineNumber]) == true;
    }

    /// <summary>
    /// Two lookups happen in turn: line index to stored name, then stored name to localized text.
    /// </summary>
    public string GetLocalizedLineName(int lineNumber) => localizedLineNames[LineNames[lineNumber]];

    /// <summary>
    /// Returns null when the line has no output or when no strobe setting has that output number.
    /// </summary>
    public List<ControlTrigger> AvailableStrobeControlTriggers(int lineNumber)
      => StrobeLines.FirstOrDefault(setting => setting.OutputNumber == OutputLineMapping[lineNumber])?.ControlTrigger;

    public List<StrobeStartPosition> AvailableStrobeStartPositions(int lineNumber) => StrobeLines.FirstOrDefault(setting => setting.OutputNumber == OutputLineMapping[lineNumber])?.StrobeStartPosition;

    /// <summary>
    /// Each entry lists the strobe triggers and start positions one output number accepts.
    /// </summary>
    public class StrobeLineSetting
    {
      [DataMember]
      public int OutputNumber { get; set; }
      [DataMember]
      public List<ControlTrigger> ControlTrigger { get; set; }
      [DataMember]
      public List<StrobeStartPosition> StrobeStartPosition { get; set; }
    }

    public class ColorSettings
    {
      [DataMember]
      public int OutputNumber { get; set; }
      [DataMember]
      public List<string> Colors { get; set; }
    }

    public class SupportedUnit
    {
      [DataMember]
      public string Unit { get; set; }
      [DataMember]
      public double Min { get; set; }
      [DataMember]
      public double Max { get; set; }
    }

    /// <summary>
    /// Gives how the output delay is configured and, through SupportedUnit, the Min and Max allowed
    /// for each unit.
    /// </summary>
    public class OutputDelaySettings
    {
      [DataMember]
      public IoConfigurationMethod DelayConfigMethod { get; set; }
      [DataMember]
      public List<SupportedUnit> SupportedUnits { get; set; }
    }
  }
}
