using System;
using System.IO;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A folder typed into the record or playback options: checks that the path is usable and says
    /// why not, with the texts of <see cref="RecordPlaybackErrors"/>. A record folder must also be
    /// writable.
    /// </summary>
    internal class RecordPlaybackFolder
    {
        private readonly bool mMustBeWritable;

        public RecordPlaybackFolder(bool mustBeWritable)
        {
            mMustBeWritable = mustBeWritable;
            FolderDoesNotExistError = RecordPlaybackErrors.FolderDoesNotExistError;
            NoWritePermissionsError = RecordPlaybackErrors.RecordFolderPermissionsError;
            FullPath = string.Empty;
        }

        public string FolderDoesNotExistError { get; set; }

        public string NoWritePermissionsError { get; set; }

        public string FullPath { get; set; }

        /// <summary>
        /// Set by the last <see cref="Validate"/>.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Checks FullPath; returns the error text, or an empty string when the folder can be used.
        /// </summary>
        public string Validate()
        {
            string error = GetError();
            IsValid = error.Length == 0;
            return error;
        }

        private string GetError()
        {
            string path = FullPath ?? string.Empty;
            if (path.Trim().Length == 0)
            {
                return RecordPlaybackErrors.PathCannotBeEmptyStringError;
            }
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return RecordPlaybackErrors.FolderPathCharacterError;
            }
            try
            {
                path = Path.GetFullPath(path);
            }
            catch (PathTooLongException)
            {
                return RecordPlaybackErrors.PathTooLongError;
            }
            catch (Exception e) when (e is ArgumentException || e is NotSupportedException || e is System.Security.SecurityException)
            {
                return RecordPlaybackErrors.PathInvalidFormatError;
            }
            if (!Directory.Exists(path))
            {
                return FolderDoesNotExistError;
            }
            if (mMustBeWritable && !CanWrite(path))
            {
                return NoWritePermissionsError;
            }
            return string.Empty;
        }

        private static bool CanWrite(string folder)
        {
            string probe = Path.Combine(folder, Path.GetRandomFileName());
            try
            {
                using (new FileStream(probe, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException || e is System.Security.SecurityException)
            {
                return false;
            }
        }
    }
}
