/*
 * Builds and ranks script object references: HasPriorityOver picks between two references at the
 * same spot, IsValidName tests text against one shared regex, and Create makes a reference that
 * ScriptUtilities.FillReference fills from a register. Create sets Type to Unknown before the
 * fill, then sets usage and position afterwards.
 */
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.JavaScript.Internal
{
    using SyntaxSegmentType = Cognex.Designer.Scripting.Internal.SyntaxSegmentType;
    public static class ScriptObjectReferenceHelpers
    {
        private static readonly Regex validNameRegex =
            new Regex("", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// Returns false unless both references share start index and line number; then a typed
        /// reference beats an untyped one, otherwise the longer original name wins, so equal
        /// lengths give false.
        /// </summary>
        public static bool HasPriorityOver(this ScriptObjectReference reference,
            ScriptObjectReference other)
        {
            if (reference.StartIndex != other.StartIndex || reference.LineNumber != other.LineNumber)
                return false;

            bool otherTyped = other.Type != SyntaxSegmentType.Unknown;
            bool referenceTyped = reference.Type != SyntaxSegmentType.Unknown;

            return referenceTyped != otherTyped
                ? referenceTyped
                : reference.OriginalName.Length > other.OriginalName.Length;
        }

        public static bool IsValidName(string text)
        {
            return validNameRegex.IsMatch(text);
        }

        public static ScriptObjectReference Create(IRegister register, string name, int lineNumber, int startIndex,
            SyntaxSegmentType usage = SyntaxSegmentType.Unknown)
        {
            var scriptObjectReference = new ScriptObjectReference
            {
                OriginalName = name,

                Type = SyntaxSegmentType.Unknown
            };
            ScriptUtilities.FillReference(register, scriptObjectReference);
            scriptObjectReference.Usage = usage;
            scriptObjectReference.LineNumber = lineNumber;
            scriptObjectReference.StartIndex = startIndex;
            // EndIndex adds one past the name's length, e.g. start 4 with name "abc" gives 8.
            scriptObjectReference.EndIndex = startIndex + name.Length + 1;
            return scriptObjectReference;
        }
    }
}
