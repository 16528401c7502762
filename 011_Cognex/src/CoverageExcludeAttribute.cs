/// <summary>
/// Marker attribute with no members; it only tags the element it is applied to.
/// </summary>
internal class CoverageExcludeAttribute : System.Attribute
{
    public CoverageExcludeAttribute()
    {
    }
}
