// The string resources that part 372's code reads (no .resx of the part stands in the tree).
namespace Cognex.Designer.Templates.IDE.Properties
{
    public class Resources
    {
        internal Resources() { }

        public static string ATemplateWithThisNameAlreadyExists => "A template with this name already exists: ";
        public static string AllTemplatesUnderThisFolderWillBeDeleted => "All templates under this folder will be deleted.";
        public static string AreYouSureYouWantToOverwrite => "Are you sure you want to overwrite it?";
        public static string CannotExportWhilePerformingARename => "Cannot export while performing a rename.";
        public static string DoYouWishToContinueImportAndReplaceThem => "Do you wish to continue the import and replace them?";
        public static string ErrorsDetectedWhileValidatingItemsToImport => "Errors were detected while validating the items to import:";
        public static string FolderNoLongerExists => "The folder no longer exists.";
        public static string LibraryFolderDoesNotExist => "The library folder does not exist: ";
        public static string Machine => "_Machine";
        public static string NotAValidDirectory => "Not a valid directory";
        public static string OverwriteExistingItems => "Overwrite Existing Items";
        public static string OverwriteExistingTemplate => "Overwrite Existing Template";
        public static string PleaseSelectAFolder => "Please select a folder.";
        public static string Te_mplates => "Te_mplates";
        public static string Template0ContainsAnItemCalled1Which => "Template {0} contains an item called {1} which already exists in {2}.";
        public static string Template0ContainsAnItemCalled1WhichHasNo => "Template {0} contains an item called {1} which has no place to be imported to.";
        public static string TemplateSettingsHeading => "Templates";
        public static string Templates => "Templates";
        public static string The0NameHasDuplicatedInThisImportSession => "The name {0} is duplicated in this import session.";
        public static string TheFollowingItemsAlreadyExist => "The following items already exist:";
        public static string TheFollowingTemplatesWereCreatedInANewerVersionOfTheApplication => "The following templates were created in a newer version of the application:{0}{1}";
        public static string TheTemplate0IsOnlyValidWithThe1Profile => "The template {0} is only valid with the {1} profile.";
        public static string UnableToCreateANewFolder => "Unable to create a new folder: ";
        public static string UnableToCreateNewFolder => "Unable to Create New Folder";
        public static string UnableToDeleteFolder => "Unable to delete the folder: ";
        public static string UnableToDeleteFolder__2 => "Unable to Delete Folder";
        public static string UnableToPerformTheRename => "Unable to perform the rename: ";
        public static string UnableToRename => "Unable to Rename";
        public static string UnableToUpdateTemplateSettingsModel => "Unable to update the template settings: no model.";
        public static string ValidationError => "Validation Error";
        public static string YouCantSelectADirectoryThatIsASubDirectoryOfAn => "You can't select a directory that is a sub-directory of another library folder.";
        public static string _01and2More => "{0}: {1} and {2} more";
        public static string _Export => "_Export...";
        public static string _Import => "_Import...";
        public static string _Refresh => "_Refresh";
        public static string _ShowInExplorer => "_Show in Explorer";
    }
}
