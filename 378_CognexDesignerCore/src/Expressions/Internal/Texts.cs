namespace Cognex.Designer.Core.Expressions.Internal
{
    /// <summary>
    /// Texts of the expression evaluation errors.
    /// </summary>
    internal static class Texts
    {
        internal const string SID_READONLY_TAG = "The tag is read-only.";
        internal const string SID_CANNOT_CONVERT_FUNCTION_PARAMETER = "Cannot convert a parameter of type {0} to {1}.";
    }
}
