namespace Cognex.Designer.ProjectLocalization.IDE.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.ProjectLocalization.IDE.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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
                return ResourceManager.GetString("_LoadLanguagesFromCsvFile", resourceCulture);
            }
        }
        
        public static string _SaveLanguagesToCsvFile
        {
            get
            {
                return ResourceManager.GetString("_SaveLanguagesToCsvFile", resourceCulture);
            }
        }
        
        public static string AddANewLanguageOption
        {
            get
            {
                return ResourceManager.GetString("AddANewLanguageOption", resourceCulture);
            }
        }
        
        public static string AddNewLanguage
        {
            get
            {
                return ResourceManager.GetString("AddNewLanguage", resourceCulture);
            }
        }
        
        public static string AllSelectedLanguagesWereSuccessfullyExportedTo0
        {
            get
            {
                return ResourceManager.GetString("AllSelectedLanguagesWereSuccessfullyExportedTo0", resourceCulture);
            }
        }
        
        public static string AnErrorOccurredWhileAddingANewLanguage
        {
            get
            {
                return ResourceManager.GetString("AnErrorOccurredWhileAddingANewLanguage", resourceCulture);
            }
        }
        
        public static string AnErrorOccurredWhileExportingLanguage0
        {
            get
            {
                return ResourceManager.GetString("AnErrorOccurredWhileExportingLanguage0", resourceCulture);
            }
        }
        
        public static string AnExportFileForLanguage0AlreadyExistsIntheDirectory1
        {
            get
            {
                return ResourceManager.GetString("AnExportFileForLanguage0AlreadyExistsIntheDirectory1", resourceCulture);
            }
        }
        
        public static string AnUnexpectedErrorOccurredWhileRemoving
        {
            get
            {
                return ResourceManager.GetString("AnUnexpectedErrorOccurredWhileRemoving", resourceCulture);
            }
        }
        
        public static string AnUnexpectedErrorOccurredWhileUpdating
        {
            get
            {
                return ResourceManager.GetString("AnUnexpectedErrorOccurredWhileUpdating", resourceCulture);
            }
        }
        
        public static string Apply
        {
            get
            {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheHighlighted
        {
            get
            {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheHighlighted", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheHighlighted_1
        {
            get
            {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheHighlighted_1", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToRemoveTheSelected
        {
            get
            {
                return ResourceManager.GetString("AreYouSureYouWantToRemoveTheSelected", resourceCulture);
            }
        }
        
        public static string ConfirmDelete
        {
            get
            {
                return ResourceManager.GetString("ConfirmDelete", resourceCulture);
            }
        }
        
        public static string DefaultString
        {
            get
            {
                return ResourceManager.GetString("DefaultString", resourceCulture);
            }
        }
        
        public static string DeletingTranslationsPleaseWait
        {
            get
            {
                return ResourceManager.GetString("DeletingTranslationsPleaseWait", resourceCulture);
            }
        }
        
        public static string DeselectAll
        {
            get
            {
                return ResourceManager.GetString("DeselectAll", resourceCulture);
            }
        }
        
        public static string DoubleClickTheTextEntriesInThe0ColumnToRenameLanguages
        {
            get
            {
                return ResourceManager.GetString("DoubleClickTheTextEntriesInThe0ColumnToRenameLanguages", resourceCulture);
            }
        }
        
        public static string DuplicateExportLanguageFileDetected
        {
            get
            {
                return ResourceManager.GetString("DuplicateExportLanguageFileDetected", resourceCulture);
            }
        }
        
        public static string DuplicateLanguageDetected
        {
            get
            {
                return ResourceManager.GetString("DuplicateLanguageDetected", resourceCulture);
            }
        }
        
        public static string Edit
        {
            get
            {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditName
        {
            get
            {
                return ResourceManager.GetString("EditName", resourceCulture);
            }
        }
        
        public static string ErrorAddingLanguage
        {
            get
            {
                return ResourceManager.GetString("ErrorAddingLanguage", resourceCulture);
            }
        }
        
        public static string ErrorRemovingLanguage
        {
            get
            {
                return ResourceManager.GetString("ErrorRemovingLanguage", resourceCulture);
            }
        }
        
        public static string ErrorsOccurredWhileImportingLanguageFiles0
        {
            get
            {
                return ResourceManager.GetString("ErrorsOccurredWhileImportingLanguageFiles0", resourceCulture);
            }
        }
        
        public static string Export
        {
            get
            {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        public static string ExportDirectory
        {
            get
            {
                return ResourceManager.GetString("ExportDirectory", resourceCulture);
            }
        }
        
        public static string ExportLanguageFailure
        {
            get
            {
                return ResourceManager.GetString("ExportLanguageFailure", resourceCulture);
            }
        }
        
        public static string ExportLanguagesSuccessful
        {
            get
            {
                return ResourceManager.GetString("ExportLanguagesSuccessful", resourceCulture);
            }
        }
        
        public static string ExportLocalizedStrings
        {
            get
            {
                return ResourceManager.GetString("ExportLocalizedStrings", resourceCulture);
            }
        }
        
        public static string ExportTranslationLanguagesToCsvFiles
        {
            get
            {
                return ResourceManager.GetString("ExportTranslationLanguagesToCsvFiles", resourceCulture);
            }
        }
        
        public static string ExtractStringsFromPageElements
        {
            get
            {
                return ResourceManager.GetString("ExtractStringsFromPageElements", resourceCulture);
            }
        }
        
        public static string Filter
        {
            get
            {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string ImportFileFormatError
        {
            get
            {
                return ResourceManager.GetString("ImportFileFormatError", resourceCulture);
            }
        }
        
        public static string ImportingTranslationsPleaseWait
        {
            get
            {
                return ResourceManager.GetString("ImportingTranslationsPleaseWait", resourceCulture);
            }
        }
        
        public static string ImportLanguageFailure
        {
            get
            {
                return ResourceManager.GetString("ImportLanguageFailure", resourceCulture);
            }
        }
        
        public static string ImportSuccessful
        {
            get
            {
                return ResourceManager.GetString("ImportSuccessful", resourceCulture);
            }
        }
        
        public static string ImportTook0ms
        {
            get
            {
                return ResourceManager.GetString("ImportTook0ms", resourceCulture);
            }
        }
        
        public static string ImportTranslationLanguagesFromCsvFiles
        {
            get
            {
                return ResourceManager.GetString("ImportTranslationLanguagesFromCsvFiles", resourceCulture);
            }
        }
        
        public static string Language
        {
            get
            {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string LanguageNames
        {
            get
            {
                return ResourceManager.GetString("LanguageNames", resourceCulture);
            }
        }
        
        public static string LanguageNamesCannotBeNullEmptyOrBlank
        {
            get
            {
                return ResourceManager.GetString("LanguageNamesCannotBeNullEmptyOrBlank", resourceCulture);
            }
        }
        
        public static string LanguageNamesCannotContainInvalidCharacters
        {
            get
            {
                return ResourceManager.GetString("LanguageNamesCannotContainInvalidCharacters", resourceCulture);
            }
        }
        
        public static string LanguageRenamesCannotConflictWithTheCurrentOriginalNamesOfExistingLanguages
        {
            get
            {
                return ResourceManager.GetString("LanguageRenamesCannotConflictWithTheCurrentOriginalNamesOfExistingLanguages", resourceCulture);
            }
        }
        
        public static string LanguagesCannotBeRenamedToBeDuplicates
        {
            get
            {
                return ResourceManager.GetString("LanguagesCannotBeRenamedToBeDuplicates", resourceCulture);
            }
        }
        
        public static string LoadingPleaseWait
        {
            get
            {
                return ResourceManager.GetString("LoadingPleaseWait", resourceCulture);
            }
        }
        
        public static string Localization
        {
            get
            {
                return ResourceManager.GetString("Localization", resourceCulture);
            }
        }
        
        public static string LocalizationEditor
        {
            get
            {
                return ResourceManager.GetString("LocalizationEditor", resourceCulture);
            }
        }
        
        public static string ManageStringTranslationsForProject
        {
            get
            {
                return ResourceManager.GetString("ManageStringTranslationsForProject", resourceCulture);
            }
        }
        
        public static string NoExportSelections
        {
            get
            {
                return ResourceManager.GetString("NoExportSelections", resourceCulture);
            }
        }
        
        public static string NoLanguagesWereSelectedToBeExported
        {
            get
            {
                return ResourceManager.GetString("NoLanguagesWereSelectedToBeExported", resourceCulture);
            }
        }
        
        public static string OK
        {
            get
            {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OpenFolderBrowserToSelectExportDirectory
        {
            get
            {
                return ResourceManager.GetString("OpenFolderBrowserToSelectExportDirectory", resourceCulture);
            }
        }
        
        public static string OriginalName
        {
            get
            {
                return ResourceManager.GetString("OriginalName", resourceCulture);
            }
        }
        
        public static string OverwriteImportConflicts
        {
            get
            {
                return ResourceManager.GetString("OverwriteImportConflicts", resourceCulture);
            }
        }
        
        public static string PleaseEnsureThatTheFollowingRenameValidationsAreSatisfied
        {
            get
            {
                return ResourceManager.GetString("PleaseEnsureThatTheFollowingRenameValidationsAreSatisfied", resourceCulture);
            }
        }
        
        public static string PleaseEnterTheNameOfTheNewLanguage
        {
            get
            {
                return ResourceManager.GetString("PleaseEnterTheNameOfTheNewLanguage", resourceCulture);
            }
        }
        
        public static string Remove
        {
            get
            {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string RemoveLanguage
        {
            get
            {
                return ResourceManager.GetString("RemoveLanguage", resourceCulture);
            }
        }
        
        public static string RemoveLanguageOptions
        {
            get
            {
                return ResourceManager.GetString("RemoveLanguageOptions", resourceCulture);
            }
        }
        
        public static string RemoveLanguages
        {
            get
            {
                return ResourceManager.GetString("RemoveLanguages", resourceCulture);
            }
        }
        
        public static string RemoveTranslationsFailed
        {
            get
            {
                return ResourceManager.GetString("RemoveTranslationsFailed", resourceCulture);
            }
        }
        
        public static string RenameLanguages
        {
            get
            {
                return ResourceManager.GetString("RenameLanguages", resourceCulture);
            }
        }
        
        public static string RenameLanguagesValidationFailed
        {
            get
            {
                return ResourceManager.GetString("RenameLanguagesValidationFailed", resourceCulture);
            }
        }
        
        public static string RenameValidationError
        {
            get
            {
                return ResourceManager.GetString("RenameValidationError", resourceCulture);
            }
        }
        
        public static string SelectAll
        {
            get
            {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SelectedLanguages
        {
            get
            {
                return ResourceManager.GetString("SelectedLanguages", resourceCulture);
            }
        }
        
        public static string SelectLanguagesToRemove
        {
            get
            {
                return ResourceManager.GetString("SelectLanguagesToRemove", resourceCulture);
            }
        }
        
        public static string StringCount0
        {
            get
            {
                return ResourceManager.GetString("StringCount0", resourceCulture);
            }
        }
        
        public static string TagName
        {
            get
            {
                return ResourceManager.GetString("TagName", resourceCulture);
            }
        }
        
        public static string TagNameIsAlreadyInUse
        {
            get
            {
                return ResourceManager.GetString("TagNameIsAlreadyInUse", resourceCulture);
            }
        }
        
        public static string TagNameMustNotBeEmpty
        {
            get
            {
                return ResourceManager.GetString("TagNameMustNotBeEmpty", resourceCulture);
            }
        }
        
        public static string TheExportDirectoryDoesNotExist0
        {
            get
            {
                return ResourceManager.GetString("TheExportDirectoryDoesNotExist0", resourceCulture);
            }
        }
        
        public static string TheFile0AttemptingToBeImportedHasAnInvalidExtension
        {
            get
            {
                return ResourceManager.GetString("TheFile0AttemptingToBeImportedHasAnInvalidExtension", resourceCulture);
            }
        }
        
        public static string TheFile0CannotBeImported
        {
            get
            {
                return ResourceManager.GetString("TheFile0CannotBeImported", resourceCulture);
            }
        }
        
        public static string TheLanguage0AlreadyExistsInThisProject
        {
            get
            {
                return ResourceManager.GetString("TheLanguage0AlreadyExistsInThisProject", resourceCulture);
            }
        }
        
        public static string ThereAreConflictsBetweenTheImportedTagsInLanguage0And
        {
            get
            {
                return ResourceManager.GetString("ThereAreConflictsBetweenTheImportedTagsInLanguage0And", resourceCulture);
            }
        }
        
        public static string Translation
        {
            get
            {
                return ResourceManager.GetString("Translation", resourceCulture);
            }
        }
        
        public static string UpdateTranslationsFailed
        {
            get
            {
                return ResourceManager.GetString("UpdateTranslationsFailed", resourceCulture);
            }
        }
        
        public static string UpdatingTranslationColumnPleaseWait
        {
            get
            {
                return ResourceManager.GetString("UpdatingTranslationColumnPleaseWait", resourceCulture);
            }
        }
    }
}
