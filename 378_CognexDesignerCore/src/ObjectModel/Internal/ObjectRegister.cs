/*
 * Checks whether components can be renamed, and builds valid or unique names from raw text. A
 * rename request goes one of two ways. Tags are checked by their whole new name. Other components
 * are checked as a short name under their parent's name. After that, every descendant's resulting
 * name is checked recursively through IsChildRenameValid. All checks share one static pattern and
 * two static reserved-name sets. The sets start empty here, so they reject only names that have
 * been added to them. ConvertToSafeName filters characters and then validates the result, and
 * GenerateUniqueName adds a rising numeric suffix until the name is free.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Properties;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public static partial class ObjectRegister
    {
        /// <summary>
        /// Requires an ASCII letter first, then only ASCII letters, digits or underscores. For
        /// example, "Cam_1" matches, while "1Cam", "Cam-1" and the empty string do not.
        /// </summary>
        public static readonly Regex ShortNameRegex = new Regex(@"^[a-zA-Z][a-zA-Z0-9_]*$");
        /// <summary>
        /// Both sets ignore case, so a name that differs from an entry only in letter case is still
        /// rejected.
        /// </summary>
        public static readonly HashSet<string> ReservedWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public static readonly HashSet<string> ReservedFullNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static bool IsRenameValid(this IRegister register, IApplicationComponent component, string newName, ref string errorMessage)
        {
            // A tag's new name is validated as a complete fully qualified name, not as a short
            // name under a parent.
            if (component is ITag tag)
            {
                return IsTagRenameValid(register, tag, newName, ref errorMessage);
            }
            else
            {
                // A null component passes a null handle, which makes the overload below throw
                // ArgumentNullException.
                return IsRenameValid(register, component?.Handle, newName, ref errorMessage);
            }
        }
        public static bool IsRenameValid(this IRegister register, Handle handle, string newName, ref string errorMessage)
        {
            if (handle == null)
            {
                throw new ArgumentNullException(nameof(handle));
            }

            // A rename that changes only letter case, or changes nothing, is accepted at once,
            // skipping the format and Exists checks.
            if (newName != null && string.Equals(handle.ShortName, newName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (!IsShortNameValid(newName, ref errorMessage))
            {
                return false;
            }

            string fullyQualifiedNameToCheck;
            // A root handle's new name gets only the short-name check above.
            if (handle.Parent == null)
            {
                fullyQualifiedNameToCheck = newName;
            }
            else
            {
                // For example, parent "Job" and new name "Cam" give "Job::Cam", which is then
                // checked segment by segment.
                fullyQualifiedNameToCheck = handle.Parent.Name + "::" + newName;
                if (!IsFullyQualifiedNameValid(fullyQualifiedNameToCheck, ref errorMessage))
                {
                    return false;
                }
            }

            if (register.Exists(fullyQualifiedNameToCheck))
            {
                errorMessage = Resources.TheNameIsAlreadyInUse;
                return false;
            }

            // Each child keeps its own short name but takes the new parent prefix, so every name
            // in the subtree must also be valid and unused. The first failure stops the search,
            // and its reason stays in errorMessage.
            foreach (var child in handle.Children.ToList())
            {
                if (!IsChildRenameValid(register, child, fullyQualifiedNameToCheck, child.ShortName, ref errorMessage))
                {
                    return false;
                }
            };

            return true;
        }

        public static bool IsTagRenameValid(this IRegister register, ITag tag, string newName, ref string errorMessage)
        {
            if (tag == null)
            {
                throw new ArgumentNullException(nameof(tag));
            }

            if (newName != null && string.Equals(tag.Handle.ShortName, newName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Unlike the short-name path, a tag's name may contain "::" or "." separators.
            if (!IsFullyQualifiedNameValid(newName, ref errorMessage))
            {
                return false;
            }

            if (register.Exists(newName))
            {
                errorMessage = Resources.TheNameIsAlreadyInUse;
                return false;
            }

            return true;
        }

        public static bool IsShortNameValid(string name)
        {
            // Convenience overload that discards the failure reason.
            var errorMessage = "";
            return IsShortNameValid(name, ref errorMessage);
        }

        public static bool IsShortNameValid(string name, ref string errorMessage)
        {
            if (name == null)
            {
                errorMessage = Resources.NameCannotBeNull;
                return false;
            }

            if (!ShortNameRegex.IsMatch(name))
            {
                // The resource text is formatted with a newline placeholder, so the
                // allowed-character explanation spans lines.
                errorMessage = string.Format(
                    Resources.ANameMayOnlyUseACombinationOfTheFollowing,
                    Environment.NewLine);
                return false;
            }

            if (ReservedWords.Contains(name))
            {
                // The offending word is appended to the message.
                errorMessage = Resources.NameMatchesAReservedWord + name;
                return false;
            }

            if (ReservedFullNames.Contains(name))
            {
                errorMessage = Resources.NameMatchesAReservedSystemComponentName;
                return false;
            }

            return true;
        }

        public static bool IsFullyQualifiedNameValid(string name)
        {
            var errorMessage = "";
            return IsFullyQualifiedNameValid(name, ref errorMessage);
        }

        /// <summary>
        /// A fully qualified name is short names joined by "::" or "."; every segment must be a
        /// valid short name that is no reserved word, and the whole name no reserved system name.
        /// </summary>
        public static bool IsFullyQualifiedNameValid(string name, ref string errorMessage)
        {
            if (name == null)
            {
                errorMessage = Resources.NameCannotBeNull;
                return false;
            }

            // StringSplitOptions.None keeps empty segments, so "A..B", a leading "::" or a
            // trailing "." each produce an empty segment that fails the pattern. For example,
            // "Job::Cam.Out" splits into Job, Cam and Out.
            foreach (var segment in name.Split(new[] { "::", "." }, StringSplitOptions.None))
            {
                if (!ShortNameRegex.IsMatch(segment))
                {
                    errorMessage = string.Format(
                        Resources.EachSegmentMayOnlyUseACombinationOfTheFollowing,
                        Environment.NewLine);
                    return false;
                }

                if (ReservedWords.Contains(segment))
                {
                    errorMessage = Resources.ASegmentNameMatchesAReservedWord;
                    return false;
                }
            }

            // Only the whole name is compared with reserved full names; individual segments are
            // compared only with reserved words.
            if (ReservedFullNames.Contains(name))
            {
                errorMessage = Resources.NameMatchesAReservedSystemComponentName;
                return false;
            }

            return true;
        }

        public static string ConvertToSafeName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (name.Length == 0)
            {
                throw new ArgumentException("", nameof(name));
            }

            // Keeps ASCII letters, digits, '_' and '.', turns '-' and space into '_', and silently
            // drops every other character. For example, "my-cam 2!" becomes "my_cam_2".
            var result = new StringBuilder(name.Length);
            var nameToCheck = name;
            var idx = 0;

            while (idx < nameToCheck.Length)
            {
                var letter = nameToCheck[idx];

                if (
                    letter >= 'a' && letter <= 'z' ||
                    letter >= 'A' && letter <= 'Z' ||
                    letter >= '0' && letter <= '9' ||
                    letter == '_' ||
                    letter == '.')
                {
                    result.Append(letter);
                }
                else if (letter == '-' || letter == ' ')
                {
                    result.Append('_');
                }

                idx++;
            }

            var resultStr = result.ToString();
            string errorMessage = null;

            // Filtering alone may not produce a valid name. For example, "2cam" still starts with
            // a digit, and "!!!" becomes empty; both throw with the validator's reason.
            if (!IsFullyQualifiedNameValid(resultStr, ref errorMessage))
            {
                throw new ArgumentException(string.Format("Cannot convert {0} to valid AllenBradley name. {1}", name, errorMessage), nameof(name));
            }

            return resultStr;
        }

        /// <summary>
        /// Returns the same string, with a numeric suffix if its not unique
        /// If name is not unique, the numeric suffix will be incremented until it is unique
        /// </summary>
        /// <param name="nameToCheck">The string to append an integer suffix (if needed) to</param>
        /// <param name="existingNames">A collection of existing strings</param>
        /// <param name="caseSensitive">Whether the uniqueness check is case sensitive</param>
        /// <returns>A unique name</returns>
        public static string GenerateUniqueName(string nameToCheck, IEnumerable<string> existingNames, bool caseSensitive = true)
        {
            // With no existing names, the input is returned untouched.
            if (!existingNames.Any())
            {
                return nameToCheck;
            }
            var name = nameToCheck;
            var isUnique = IsUnique(nameToCheck, existingNames, caseSensitive);

            int number;
            string baseName;
            try
            {
                // The suffix count resumes after any trailing number. Given "Cam3", the base is
                // "Cam" and the first candidate is "Cam4". Given "Cam", the first candidate is
                // "Cam1".
                number = GetTrailingNumber(name, out baseName) + 1;
            }
            catch (OverflowException)
            {
                // When the trailing digits exceed int's range, they stay in the base and an
                // underscore is added. For example, "X99999999999" tries "X99999999999_0" first.
                baseName = name + "_";
                number = 0;
            }
            // The loop runs only when the original name is taken; otherwise the original name is
            // returned unchanged.
            while (!isUnique)
            {
                name = baseName + number.ToString();
                isUnique = IsUnique(name, existingNames, caseSensitive);
                number++;
            }

            return name;
        }

        /// <summary>
        /// Walks backwards over trailing digits, returns them as an int and outputs the prefix
        /// before them. For example, "Cam12" returns 12 with the prefix "Cam", and "123" returns
        /// 123 with an empty prefix.
        /// </summary>
        private static int GetTrailingNumber(string s, out string trimmed)
        {
            var number = string.Empty;
            var index = s.Length - 1;
            char c;
            while (index >= 0)
            {
                c = s[index];
                if (Char.IsDigit(c))
                {
                    index--;
                    number = c + number;
                }
                else
                {
                    break;
                }
            }
            trimmed = s.Substring(0, s.Length - number.Length);
            // A name with no trailing digits returns 0, so the caller starts its suffix at 1.
            if (string.IsNullOrEmpty(number))
            {
                return 0;
            }
            return int.Parse(number);
        }

        private static bool IsUnique(string itemToCheck, IEnumerable<string> existingValues, bool caseSensitive = true)
        {
            // LINQ Contains, which scans the sequence on each call.
            return !(caseSensitive
                ? existingValues.Contains(itemToCheck)
                : existingValues.Contains(itemToCheck, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// parentName is already the renamed ancestor's new fully qualified name, so this rebuilds
        /// each descendant's future name depth-first.
        /// </summary>
        private static bool IsChildRenameValid(IRegister register, Handle handle, string parentName, string shortName, ref string errorMessage)
        {
            var fullyQualifiedNameToCheck = parentName + "::" + shortName;
            if (!IsFullyQualifiedNameValid(fullyQualifiedNameToCheck, ref errorMessage))
            {
                return false;
            }

            if (register.Exists(fullyQualifiedNameToCheck))
            {
                errorMessage = Resources.TheNameIsAlreadyInUse;
                return false;
            }

            // The recursion goes down the whole subtree, and every level applies the same format
            // and existence checks.
            foreach (var child in handle.Children)
            {
                if (!IsChildRenameValid(register, child, fullyQualifiedNameToCheck, child.ShortName, ref errorMessage))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
