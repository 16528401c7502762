using System;
/// <summary>
/// This is a marker attribute with no members. It flags members to be left out of coverage reports,
/// and other assemblies may look it up by name.
/// </summary>
internal class CoverageExcludeAttribute : Attribute // Do not change access.
{
    public CoverageExcludeAttribute()
    {
    }
}
