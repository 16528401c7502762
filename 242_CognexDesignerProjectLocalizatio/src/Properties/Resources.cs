using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Cognex.Designer.ProjectLocalization.IDE.Properties
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Cognex.Designer.ProjectLocalization.IDE.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string _LoadLanguagesFromCsvFile
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2092), resourceCulture);
            }
        }

        public static string _SaveLanguagesToCsvFile
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2146), resourceCulture);
            }
        }

        public static string AddANewLanguageOption
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2196), resourceCulture);
            }
        }

        public static string AddNewLanguage
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2242), resourceCulture);
            }
        }

        public static string AllSelectedLanguagesWereSuccessfullyExportedTo0
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2274), resourceCulture);
            }
        }

        public static string AnErrorOccurredWhileAddingANewLanguage
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(2372), resourceCulture);
            }
        }

        public static string AnErrorOccurredWhileExportingLanguage0
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2452), resourceCulture);
            }
        }

        public static string AnExportFileForLanguage0AlreadyExistsIntheDirectory1
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2532), resourceCulture);
            }
        }

        public static string AnUnexpectedErrorOccurredWhileRemoving
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2640), resourceCulture);
            }
        }

        public static string AnUnexpectedErrorOccurredWhileUpdating
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2720), resourceCulture);
            }
        }

        public static string Apply
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2800), resourceCulture);
            }
        }

        public static string AreYouSureYouWantToDeleteTheHighlighted
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2814), resourceCulture);
            }
        }

        public static string AreYouSureYouWantToDeleteTheHighlighted_1
        {
            get
            {
                return (string)GetResourceString(GetResourceManager(), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2896), resourceCulture);
            }
        }

        public static string AreYouSureYouWantToRemoveTheSelected
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2982), resourceCulture);
            }
        }

        public static string ConfirmDelete
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3058), resourceCulture);
            }
        }

        public static string DefaultString
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(1614), resourceCulture);
            }
        }

        public static string DeletingTranslationsPleaseWait
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3088), resourceCulture);
            }
        }

        public static string DeselectAll
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3152), resourceCulture);
            }
        }

        public static string DoubleClickTheTextEntriesInThe0ColumnToRenameLanguages
        {
            get
            {
                return (string)GetResourceString(ResourceManager, DecodeString(3178), resourceCulture);
            }
        }

        public static string DuplicateExportLanguageFileDetected
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3290), resourceCulture);
            }
        }

        public static string DuplicateLanguageDetected
        {
            get
            {
                return (string)GetResourceString(ResourceManager, DecodeString(3364), resourceCulture);
            }
        }

        public static string Edit
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3418), resourceCulture);
            }
        }

        public static string EditName
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3430), resourceCulture);
            }
        }

        public static string ErrorAddingLanguage
        {
            get
            {
                return (string)GetResourceString(ResourceManager, DecodeString(3450), resourceCulture);
            }
        }

        public static string ErrorRemovingLanguage
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3492), resourceCulture);
            }
        }

        public static string ErrorsOccurredWhileImportingLanguageFiles0
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3538), resourceCulture);
            }
        }

        public static string Export
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString((string)DecodeString(3626), resourceCulture);
            }
        }

        public static string ExportDirectory
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3642), resourceCulture);
            }
        }

        public static string ExportLanguageFailure
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString((string)DecodeString(3676), resourceCulture);
            }
        }

        public static string ExportLanguagesSuccessful
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3722), resourceCulture);
            }
        }

        public static string ExportLocalizedStrings
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3776), resourceCulture);
            }
        }

        public static string ExportTranslationLanguagesToCsvFiles
        {
            get
            {
                return (string)GetResourceString(ResourceManager, DecodeString(3824), resourceCulture);
            }
        }

        public static string ExtractStringsFromPageElements
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(3900), resourceCulture);
            }
        }

        public static string Filter
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1562), resourceCulture);
            }
        }

        public static string ImportFileFormatError
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(3964), resourceCulture);
            }
        }

        public static string ImportingTranslationsPleaseWait
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4010), resourceCulture);
            }
        }

        public static string ImportLanguageFailure
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4076), resourceCulture);
            }
        }

        public static string ImportSuccessful
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4122), resourceCulture);
            }
        }

        public static string ImportTook0ms
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4158), resourceCulture);
            }
        }

        public static string ImportTranslationLanguagesFromCsvFiles
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4188), resourceCulture);
            }
        }

        public static string Language
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4268), resourceCulture);
            }
        }

        public static string LanguageNames
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(4288), resourceCulture);
            }
        }

        public static string LanguageNamesCannotBeNullEmptyOrBlank
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4318), resourceCulture);
            }
        }

        public static string LanguageNamesCannotContainInvalidCharacters
        {
            get
            {
                return (string)GetResourceString(GetResourceManager(), DecodeString(4396), resourceCulture);
            }
        }

        public static string LanguageRenamesCannotConflictWithTheCurrentOriginalNamesOfExistingLanguages
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(4486), resourceCulture);
            }
        }

        public static string LanguagesCannotBeRenamedToBeDuplicates
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4640), resourceCulture);
            }
        }

        public static string LoadingPleaseWait
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(4720), resourceCulture);
            }
        }

        public static string Localization
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4758), resourceCulture);
            }
        }

        public static string LocalizationEditor
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4786), resourceCulture);
            }
        }

        public static string ManageStringTranslationsForProject
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4826), resourceCulture);
            }
        }

        public static string NoExportSelections
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4898), resourceCulture);
            }
        }

        public static string NoLanguagesWereSelectedToBeExported
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4938), resourceCulture);
            }
        }

        public static string OK
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5012), resourceCulture);
            }
        }

        public static string OpenFolderBrowserToSelectExportDirectory
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5020), resourceCulture);
            }
        }

        public static string OriginalName
        {
            get
            {
                return (string)GetResourceString(GetResourceManager(), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5104), resourceCulture);
            }
        }

        public static string OverwriteImportConflicts
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5132), resourceCulture);
            }
        }

        public static string PleaseEnsureThatTheFollowingRenameValidationsAreSatisfied
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5184), resourceCulture);
            }
        }

        public static string PleaseEnterTheNameOfTheNewLanguage
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5302), resourceCulture);
            }
        }

        public static string Remove
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5374), resourceCulture);
            }
        }

        public static string RemoveLanguage
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5390), resourceCulture);
            }
        }

        public static string RemoveLanguageOptions
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5422), resourceCulture);
            }
        }

        public static string RemoveLanguages
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5468), resourceCulture);
            }
        }

        public static string RemoveTranslationsFailed
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5502), resourceCulture);
            }
        }

        public static string RenameLanguages
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(5554), resourceCulture);
            }
        }

        public static string RenameLanguagesValidationFailed
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString((string)DecodeString(5588), resourceCulture);
            }
        }

        public static string RenameValidationError
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5654), resourceCulture);
            }
        }

        public static string SelectAll
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5700), resourceCulture);
            }
        }

        public static string SelectedLanguages
        {
            get
            {
                return (string)GetResourceString(ResourceManager, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5722), resourceCulture);
            }
        }

        public static string SelectLanguagesToRemove
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(5760), resourceCulture);
            }
        }

        public static string StringCount0
        {
            get
            {
                return (string)GetResourceString(GetResourceManager(), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5810), resourceCulture);
            }
        }

        public static string TagName
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5838), resourceCulture);
            }
        }

        public static string TagNameIsAlreadyInUse
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(5856), resourceCulture);
            }
        }

        public static string TagNameMustNotBeEmpty
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(5902), resourceCulture);
            }
        }

        public static string TheExportDirectoryDoesNotExist0
        {
            get
            {
                return ResourceManager.GetString((string)DecodeString(5948), resourceCulture);
            }
        }

        public static string TheFile0AttemptingToBeImportedHasAnInvalidExtension
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(6014), resourceCulture);
            }
        }

        public static string TheFile0CannotBeImported
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(6120), resourceCulture);
            }
        }

        public static string TheLanguage0AlreadyExistsInThisProject
        {
            get
            {
                return (string)GetResourceString(ResourceManager, DecodeString(6172), resourceCulture);
            }
        }

        public static string ThereAreConflictsBetweenTheImportedTagsInLanguage0And
        {
            get
            {
                return (string)GetResourceString(GetResourceManager(), DecodeString(6252), resourceCulture);
            }
        }

        public static string Translation
        {
            get
            {
                return ((ResourceManager)GetResourceManager()).GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(1152), resourceCulture);
            }
        }

        public static string UpdateTranslationsFailed
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(6362), resourceCulture);
            }
        }

        public static string UpdatingTranslationColumnPleaseWait
        {
            get
            {
                return ResourceManager.GetString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(6414), resourceCulture);
            }
        }

        internal static object GetResourceManager()
        {
            return ResourceManager;
        }

        internal static object GetResourceString(object manager, object name, object culture)
        {
            return ((ResourceManager)manager).GetString((string)name, (CultureInfo)culture);
        }

        internal static object DecodeString(int id)
        {
            return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(id);
        }

        // Strings that callers read and no resource table of the part holds: the file extension
        // that imports check (exact match, see LanguageImportExportHelper) and the CSV export's
        // column headers (key, default value, translation).
        public static string CsvFileExtension => ".csv";

        public static string LanguageKey => "Key";

        public static string LanguageDefaultValue => "Default Value";

        public static string LanguageEditableValue => "Translation";

        internal Resources()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.CFsaSvGz7rNSF();
        }
    }
}
