using System;

/// <summary>
/// Coverage exclude attribute for test code coverage evaluation.
/// </summary>
class CoverageExcludeAttribute : Attribute
{
  /// <summary>
  /// Constructor
  /// </summary>
  public CoverageExcludeAttribute()
  {
  }
}
