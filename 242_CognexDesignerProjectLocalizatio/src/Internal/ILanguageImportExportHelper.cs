namespace Cognex.Designer.ProjectLocalization.IDE.Internal
{
    using System;

    /// <summary>
    /// Opens the windows that export and import the project's translations, and tells the editors when an import is done.
    /// </summary>
    public interface ILanguageImportExportHelper
    {
        event EventHandler ImportComplete;

        bool CanAddNewLanguage(string languageName);

        void OpenExportWindow();

        void OpenImportWindow();
    }
}
