namespace Cognex.Designer.InSight.IO.Configuration
{
  /// <summary>
  /// The line names that a camera's I/O capabilities list (IOCapabilities.LineNames); IOCapabilities
  /// maps each to its localized name.
  /// </summary>
  public static class SettingIoModel
  {
    public const string TriggerLineName = "Trigger";
    public const string In0LineName = "In0";
    public const string In0TriggerLineName = "In0Trigger";
    public const string In1LineName = "In1";
    public const string In1EncoderLineName = "In1Encoder";
    public const string In2LineName = "In2";
    public const string In3LineName = "In3";
    public const string Out0LineName = "Out0";
    public const string Out1LineName = "Out1";
    public const string InOut2LineName = "InOut2";
    public const string InOut3LineName = "InOut3";
    public const string ReadLedLineName = "ReadLed";
    public const string ErrorLedLineName = "ErrorLed";
  }
}
