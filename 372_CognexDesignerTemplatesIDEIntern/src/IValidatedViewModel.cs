namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    /// <summary>
    /// A view model that checks its own values. No file of the sources holds it; written from its implementer (TemplateImportItem).
    /// </summary>
    public interface IValidatedViewModel
    {
        /// <summary>False, with the first error's message, when any value is not valid.</summary>
        bool ValidateAll(out string errorMessage);

        /// <summary>False, with the error's message, when the named property's value is not valid.</summary>
        bool ValidateProperty(string propertyName, out string errorMessage);
    }
}
