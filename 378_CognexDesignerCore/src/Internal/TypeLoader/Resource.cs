namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// Captions and texts of the type loader.
    /// </summary>
    internal static class Resource
    {
        internal const string NewExternalReferences = "New External References";
        internal const string NewReferenceTypeLoadingError = "The types of a new reference could not be loaded.";
        internal const string Miscellaneous = "Miscellaneous";
        internal const string SpecifiedAssemblyFileNotFound = "The specified assembly file was not found.";
    }

    /// <summary>
    /// Category names of the loaded assemblies.
    /// </summary>
    internal static class Constants
    {
        internal const string ExternalCategoryName = "External";
        internal const string InternalCategoryName = "Internal";
    }

    /// <summary>
    /// The separator between the assembly name and the type name of a type's qualified name.
    /// </summary>
    internal static class LanguageSpecification
    {
        internal const string ASSEMBLY_QUALIFIED_TYPENAME_SEPARATOR = ",";
    }
}
