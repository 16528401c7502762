using System;

/// <summary>
/// Marks members that are excluded from code coverage.
/// </summary>
internal class CoverageExcludeAttribute : Attribute
{
	/// <summary>
	/// Marker attribute only; it holds no state.
	/// </summary>
	public CoverageExcludeAttribute()
	{
	}
}
