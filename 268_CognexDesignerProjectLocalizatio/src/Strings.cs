namespace Cognex.Designer.ProjectLocalization
{
    /// <summary>
    /// The strings that part 268's code reads: the language folder and file names, the CSV headers and the messages (no .resx of the part stands in the tree).
    /// </summary>
    internal static class Strings
    {
        public const string Folder_Language = "Languages";
        public const string CsvExtension = ".csv";
        public const string CsvExtensionPattern = "*.csv";
        public const string LocalizationTagHeader = "Localization Tag";
        public const string DefaultStringHeader = "Default String";
        public const string TranslationHeader = "Translation";
        public const string Csv_LocalizationTagHeader = LocalizationTagHeader;
        public const string Csv_DefaultStringHeader = DefaultStringHeader;
        public const string Err_FileDoesNotExist = "The file does not exist: ";
        public const string Err_LanguageFileAlreadyExists = "A language file with this name already exists: ";
        public const string Err_MsgBoxFailed = "Failed";
        public const string Err_OriginalNameNull = "The original name is null.";
        public const string FileRead_CannotWrite = "Cannot write to the language folder: ";
        public const string ProjectLocalizationLoad_LoadFailed = "Loading the language ";
        public const string ProjectLocalizationLoad_DoesNotExist = " failed: its file does not exist.";
        public const string ProjectLocalizationRemove_DoesNotExist = " cannot be removed: its file does not exist.";
        public static readonly string NewLine = System.Environment.NewLine;
    }
}
