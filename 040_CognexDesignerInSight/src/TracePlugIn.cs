namespace Cognex.Designer.InSight
{
  using System.Diagnostics;

  using Cognex.Telvaren.Diagnostics;

  /// <summary>
  /// helper class used to write debug messages to the telvaren trace channels for the plugin
  /// </summary>
  public static class TracePlugIn
  {
    /// <summary>
    /// The critical
    /// </summary>
    public static readonly TelvarenTraceChannel Critical;

    /// <summary>
    /// The Error
    /// </summary>
    public static readonly TelvarenTraceChannel Error;

    /// <summary>
    /// The Information
    /// </summary>
    public static readonly TelvarenTraceChannel Info;

    /// <summary>
    /// Initializes static members of the class.
    /// </summary>
    static TracePlugIn()
    {
        // Critical and Error share the error level; the final argument is true for these two and
        // false for Info.
        Critical = new TelvarenTraceChannel(GetResourceString(4226), GetResourceString(4268), TraceLevel.Error, TelvarenTraceVisibility.Public, true);
        Error = new TelvarenTraceChannel(GetResourceString(4318), GetResourceString(4354), TraceLevel.Error, TelvarenTraceVisibility.Public, true);
        Info = new TelvarenTraceChannel(GetResourceString(4382), GetResourceString(4416), TraceLevel.Info, TelvarenTraceVisibility.Public, false);
    }

    private static string GetResourceString(int id)
    {
        // Channel names and descriptions are looked up by id at class load time, so a failure here
        // makes every use of TracePlugIn fail.
        return AssemblyVerification.SecurityHelper.DecryptString(id);
    }
  }
}
