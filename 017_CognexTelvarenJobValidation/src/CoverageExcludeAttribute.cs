using System;

/// <summary>
/// Marks code that is excluded from coverage measurement.
/// </summary>
internal sealed class CoverageExcludeAttribute : Attribute
{
   /// <summary>
   /// Default constructor.
   /// </summary>
   public CoverageExcludeAttribute()
   {
   }
}
