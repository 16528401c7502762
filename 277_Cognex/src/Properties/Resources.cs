namespace Cognex.Designer.Resources.IDE.Properties
{
    /// <summary>
    /// The texts of the resource editor (the entries its windows and explorer nodes read).
    /// </summary>
    public static class Resources
    {
        public static string AResourceWithTheSameNameAlreadyExists => "A resource with the same name already exists.";
        public static string AddRemoveSystemResourcesImagesVideo => "Add or remove system resources (images, video).";
        public static string AreYouSureYouWantToDeleteThisResource => "Are you sure you want to delete this resource?";
        public static string Delete => "Delete";
        public static string Edit => "Edit";
        public static string EnterResourceName => "Enter Resource Name";
        public static string ImageFiles => "Image Files|";
        public static string VideoFiles => "Video Files|";
        public static string IncompatibleFileType => "Incompatible File Type";
        public static string InvalidResourceType => "Invalid resource type.";
        public static string NameOfTheResource => "Name of the resource:";
        public static string Resources_ => "Resources";
        public static string SelectedFileDoesNotHaveACompatibleFileType => "The selected file does not have a compatible file type.";
        public static string SelectedFileIsTooLargeToBeEmbeddedAsAResource => "The selected file is too large to be embedded as a resource.";
        public static string TooLarge => "Too Large";
    }
}
