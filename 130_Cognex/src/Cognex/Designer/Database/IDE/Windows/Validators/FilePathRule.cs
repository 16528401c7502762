/*
 * Validates text naming a database file: either a bare file name accepted by FilenameRegex, or a
 * rooted path whose directory exists. The file-name part is then checked with
 * ObjectRegister.IsFullyQualifiedNameValid and must end in .db3. Checks run in order, and the
 * first failing one supplies the message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.IDE.Properties;
using System.Annotations;
using Path = System.IO.Path;

namespace Cognex.Designer.Database.IDE.Windows.Validators
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class FilePathRule : ValidationRule
    {
        /// <summary>
        /// Accepts 1 to 255 characters, none of them backslash, slash, colon, asterisk, question
        /// mark, angle brackets, pipe or double quote. It rejects the device names listed in the
        /// lookahead when they stand alone or are followed by a dot.
        /// </summary>
        private static readonly Regex FilenameRegex = new Regex(@"^(?!(?:AUX|CON|COM[1-9]|,PRN|LPT[1-9]|NUL)(?:\.|$))[^\\/:*?<>|""]{1,255}$");

        public override ValidationResult Validate([NotNull] object value, CultureInfo cultureInfo)
        {
            var path = value as string;

            if (String.IsNullOrWhiteSpace(path))
            {
                return new ValidationResult(false, Resources.TheFilenameCannotBeEmpty);
            }

            // Rooted paths skip the regex, because their separators and drive colons would fail
            // it. "a/b.db3" is not rooted and fails here.
            if (!Path.IsPathRooted(path) && !FilenameRegex.IsMatch(path))
            {
                return new ValidationResult(false, Resources.TheGivenTextIsNotAValidAbsolutePathOrFilename);
            }

            if (Path.IsPathRooted(path))
            {
                var dir = Path.GetDirectoryName(path);
                // From here on only the file name is checked. For example, "C:\x\data.db3" gives
                // dir "C:\x" and path "data.db3".
                path = Path.GetFileName(path);

                if (!Directory.Exists(dir))
                {
                    return new ValidationResult(false, Resources.TheGivenDirectoryDoesNotExist);
                }
            }

            string outMessage = "";

            if (!ObjectRegister.IsFullyQualifiedNameValid(path, ref outMessage))
            {
                return new ValidationResult(false, outMessage);
            }

            // Lower-casing lets ".DB3" pass as well.
            if (Path.GetExtension(path).ToLower() != ".db3")
            {
                return new ValidationResult(false, Resources.TheExtensionOfTheDatabaseHasToBedb3);
            }

            return new ValidationResult(true, "");
        }
    }
}
