namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// Standard view names used in TELVAREN.
  /// N.B.  Review is always to be implemented at the OS level.
  /// </summary>
  public static class TelvarenViewNames
  {
    /// <summary>
    /// The string values, not the member names, are what callers compare; editing a value changes
    /// the view name that every user of the constant gets.
    /// </summary>
    public const string ImageWithGraphics           = "ImageWithGraphics";
    public const string CustomView                  = "CustomView";
    public const string ImageOnly                   = "ImageOnly";
    public const string DefaultSingleSystem         = "DefaultSingleSystem";
    public const string DefaultMultiSystem          = "DefaultMultiSystem";
    public const string EasyViewWithImage           = "EasyViewWithImage";
    public const string EasyViewWithoutImage        = "EasyViewWithoutImage";
    public const string StatisticsView              = "StatisticsView";
    public const string HistoryView                 = "HistoryView";

    // new  result views
    public const string LastPlusLastFailedViewH     = "LastPlusLastFailedViewH";
    public const string LastPlusLastFailedViewV     = "LastPlusLastFailedViewV";
  }
}
