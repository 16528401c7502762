using System;
using System.IO;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The record or playback folder that the record/playback options edit. Validate checks the
    /// path and gives the error text to show (empty when the folder can be used); a record folder
    /// must also be writable.
    /// </summary>
    internal class RecordPlaybackFolder
    {
        private readonly bool mIsRecordFolder;

        public RecordPlaybackFolder(bool isRecordFolder)
        {
            mIsRecordFolder = isRecordFolder;
        }

        public string FullPath { get; set; }

        public string FolderDoesNotExistError { get; set; } = RecordPlaybackErrors.FolderDoesNotExistError;

        public string NoWritePermissionsError { get; set; } = RecordPlaybackErrors.RecordFolderPermissionsError;

        /// <summary>
        /// The outcome of the last Validate.
        /// </summary>
        public bool IsValid { get; private set; }

        public string Validate()
        {
            string error = GetError();
            IsValid = error.Length == 0;
            return error;
        }

        private string GetError()
        {
            if (string.IsNullOrEmpty(FullPath))
            {
                return RecordPlaybackErrors.PathCannotBeEmptyStringError;
            }
            try
            {
                DirectoryInfo folder = new DirectoryInfo(FullPath);
                if (!folder.Exists)
                {
                    return FolderDoesNotExistError;
                }
                if (mIsRecordFolder && !IsWritable(folder))
                {
                    return NoWritePermissionsError;
                }
            }
            catch (PathTooLongException)
            {
                return RecordPlaybackErrors.PathTooLongError;
            }
            catch (ArgumentException)
            {
                return RecordPlaybackErrors.PathInvalidFormatError;
            }
            catch (NotSupportedException)
            {
                return RecordPlaybackErrors.PathInvalidFormatError;
            }
            return string.Empty;
        }

        private static bool IsWritable(DirectoryInfo folder)
        {
            string probe = Path.Combine(folder.FullName, Path.GetRandomFileName());
            try
            {
                using (File.Create(probe, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
