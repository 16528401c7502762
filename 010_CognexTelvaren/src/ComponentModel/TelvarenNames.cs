namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// TELVAREN Naming Convention
  ///
  /// The earlier version of TELVAREN standard had some inconsistency whether the
  /// browse name or display name to use when navigating a component list.
  /// This file defines the well known browse names.  We should try to adhere
  /// to these browse names when appropriate.  Some existing components might
  /// need to be modified.  Hopefully this can be done for the next major release.
  /// Some TELVAREN tools may be doing searches based on display name.
  /// </summary>
  public static class TelvarenNames
  {
    public const string Task                = "Task";   // browse name used by convention not hard coded
    /// <summary>
    /// The strings are the browse names; changing one breaks lookups such as the
    /// ITelvarenComponentList browse-name indexer that pass it.
    /// </summary>
    public const string ToolResults         = "ToolResults";
    public const string Result              = "Result";
    public const string Trigger             = "Trigger";
    public const string LiveAcquisition     = "LiveAcquisition";
    public const string SoftOnline          = "SoftOnline";
    public const string ChangeJob           = "ChangeJob";
  }
}
