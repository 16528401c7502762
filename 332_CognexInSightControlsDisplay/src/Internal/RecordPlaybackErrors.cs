#pragma warning disable 1591

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Common error messages provided by the Record/Playback browse controls.
    /// </summary>
    internal static class RecordPlaybackErrors
    {
        public static readonly string RecordFolderPermissionsError      = Resources.InSightDisplay.RecordFolderPermissionsErrorProvider;
        public static readonly string FolderPathCharacterError          = Resources.InSightDisplay.RecordFolderInvalidCharacterErrorProvider;
        public static readonly string PathCannotBeEmptyStringError      = Resources.InSightDisplay.RecordPlaybackFolderEmptyStringErrorProvider;
        public static readonly string FolderDoesNotExistError           = Resources.InSightDisplay.RecordFolderDoesNotExistErrorProvider;
        public static readonly string PlaybackFolderDoesNotExistError   = Resources.InSightDisplay.PlaybackFolderDoesNotExistErrorProvider;
        public static readonly string PathTooLongError                  = Resources.InSightDisplay.RecordFolderNameTooLongErrorProvider;
        public static readonly string PathInvalidFormatError            = Resources.InSightDisplay.RecordFolderInvalidFormatErrorProvider;
        /// <summary>
        /// Comes from the resource named as a record-folder-full error, so search for that name
        /// when changing this text.
        /// </summary>
        public static readonly string ImageCountFullWarning             = Resources.InSightDisplay.RecordFolderFullErrorProvider;
    }
}
