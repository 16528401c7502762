/*
 * Validates a database file path, which must be non-blank and free of the quote and
 * malformed-separator patterns in a regex built once in the static constructor. An absolute path
 * must also point into an existing directory. The file name must then pass
 * ObjectRegister.IsFullyQualifiedNameValid and end in .db3, checked without regard to case.
 */
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.IO;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Annotations;

namespace Cognex.Designer.Database.IDE.Windows.Validators
{
  public class FilePathRule : ValidationRule
  {
    private static readonly Regex regex;

    public override ValidationResult Validate([NotNull] object value, System.Globalization.CultureInfo cultureInfo)
    {
      var path = value as string;

      // Check it's not empty
      if (string.IsNullOrWhiteSpace(path))
        return new ValidationResult(false, Properties.Resources.TheFilenameCannotBeEmpty);

      // Check there won't be any invalid characters
      if (regex.IsMatch(path))
        return new ValidationResult(false, Properties.Resources.TheGivenTextIsNotAValidAbsolutePathOrFilename);

      // For an absolute path only the file name goes on to the name check, so C:\Run.DB3 splits
      // into folder C:\ and name Run.DB3. A bare root such as C:\ fails here, because
      // GetDirectoryName returns null and Directory.Exists(null) is false.
      if (Path.IsPathRooted(path))
      {
        var folder = Path.GetDirectoryName(path);
        path = Path.GetFileName(path);

        // Check the directory exists
        if (!Directory.Exists(folder))
          return new ValidationResult(false, Properties.Resources.TheGivenDirectoryDoesNotExist);
      }

      var message = "";
      if (!ObjectRegister.IsFullyQualifiedNameValid(path, ref message))
        return new ValidationResult(false, message);

      if (Path.GetExtension(path).ToLower() != ".db3")
        return new ValidationResult(false, Properties.Resources.TheExtensionOfTheDatabaseHasToBedb3);
      else
        return new ValidationResult(true, "");
    }

    static FilePathRule()
    {
      regex = new Regex(@"""|(?<=/)\.+(?=/)|((?<!:):\S+(?=[\\/]))|(:[^:]*:)|(/\./)|(//)|(\\\.\\)|(\\\\)");
    }
  }
}
