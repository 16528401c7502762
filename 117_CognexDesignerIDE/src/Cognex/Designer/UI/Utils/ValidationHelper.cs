using System;
using System.IO;
using System.Linq;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Checks of the names and versions the user types in the settings views.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// True when no element in the logical tree below (and including) the given one holds a
        /// binding validation error; otherwise false, with the first error's message.
        /// </summary>
        public static bool IsValid(System.Windows.DependencyObject element, out string errorMessage)
        {
            errorMessage = null;
            if (element == null)
            {
                return true;
            }

            if (System.Windows.Controls.Validation.GetHasError(element))
            {
                errorMessage = System.Windows.Controls.Validation.GetErrors(element)
                    .Select(error => error.ErrorContent?.ToString())
                    .FirstOrDefault(message => !string.IsNullOrEmpty(message));
                return false;
            }

            foreach (var child in System.Windows.LogicalTreeHelper.GetChildren(element).OfType<System.Windows.DependencyObject>())
            {
                if (!IsValid(child, out errorMessage))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True when the name can be used as a file name: not empty, no characters a file name
        /// cannot hold, not ending in a dot or a space.
        /// </summary>
        public static bool ValidateFilename(string name, out string errorMessage)
        {
            errorMessage = null;
            if (string.IsNullOrWhiteSpace(name))
            {
                errorMessage = "The name must not be empty.";
                return false;
            }

            var invalid = name.Where(c => Path.GetInvalidFileNameChars().Contains(c)).Distinct().ToArray();
            if (invalid.Length > 0)
            {
                errorMessage = "The name must not contain the characters " + string.Join(" ", invalid.Select(c => char.IsControl(c) ? "\\x" + ((int)c).ToString("X2") : c.ToString())) + ".";
                return false;
            }

            if (name.EndsWith(".", StringComparison.Ordinal) || name.EndsWith(" ", StringComparison.Ordinal))
            {
                errorMessage = "The name must not end with a dot or a space.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the path is a folder given as a full local path, a network (UNC) path or a file URI, whose names a
        /// file name can hold (checked as <see cref="ValidateFolderPath"/> checks them); with mustExist the folder must
        /// exist too (the image recorders' root folders of parts 042 and 133).
        /// </summary>
        public static bool ValidateUriPath(string path, out string errorMessage, bool mustExist)
        {
            if (!string.IsNullOrWhiteSpace(path) && Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && uri.IsFile)
            {
                return ValidateFolderPath(uri.LocalPath, out errorMessage, mustExist);
            }

            errorMessage = "The folder must be a full path or a network path, for example C:\\Data or \\\\server\\share.";
            return false;
        }

        /// <summary>
        /// True when the text is a full folder path (rooted, no characters a path cannot hold, each
        /// folder name valid) and, where <paramref name="mustExist"/> is set, the folder is there;
        /// otherwise the reason is written to <paramref name="errorMessage"/>.
        /// </summary>
        public static bool ValidateFolderPath(string path, out string errorMessage, bool mustExist)
        {
            errorMessage = null;
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || !Path.IsPathRooted(path))
            {
                errorMessage = "The folder must be a full path, for example C:\\Data.";
                return false;
            }

            foreach (var name in path.Substring(Path.GetPathRoot(path).Length).Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!ValidateFilename(name, out errorMessage))
                {
                    return false;
                }
            }

            if (mustExist && !Directory.Exists(path))
            {
                errorMessage = "The folder " + path + " does not exist.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the text is a version of two to four numbers separated by dots (1.0,
        /// 1.2.3.4), or empty where that is allowed; otherwise the reason is written to
        /// <paramref name="errorMessage"/>.
        /// </summary>
        public static bool ValidateFileVersion(string version, ref string errorMessage, bool allowEmpty)
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                if (allowEmpty)
                {
                    return true;
                }

                errorMessage = "The version must not be empty.";
                return false;
            }

            var parts = version.Split('.');
            if (parts.Length < 2 || parts.Length > 4 || parts.Any(p => p.Length == 0 || !p.All(char.IsDigit) || !int.TryParse(p, out _)))
            {
                errorMessage = "The version must be two to four numbers separated by dots, for example 1.0 or 1.2.3.4.";
                return false;
            }

            return true;
        }
    }
}
