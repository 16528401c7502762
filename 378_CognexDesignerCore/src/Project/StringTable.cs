namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Texts of the project content errors.
    /// </summary>
    internal static class StringTable
    {
        internal const string LargeObjectConverters_NullContentError = "The content is null.";
        internal const string ProjectContentUtilities_ErrorApplyingBindings = "Error applying the bindings of {0}.";
        internal const string LargeObject_ApplyLargeObjectFail = "Could not apply the large object of {0}.{1} ({2}).";
        internal const string ProjectContentUtilities_PropertyMissingInContent = "The content of {0} has no value for the property {1}.";
        internal const string ProjectContentUtilities_PropertyNotApplied = "The property {1} of {0} could not be applied.";
    }
}
