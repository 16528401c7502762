/// <summary>
/// Marker attribute with no members, so it carries no data or behavior.
/// </summary>
internal sealed class CoverageExcludeAttribute : System.Attribute
{
}
