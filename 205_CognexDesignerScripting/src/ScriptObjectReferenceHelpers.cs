/*
 * Helpers that test whether parsed text is a valid object name, create references filled in from a
 * register, and decide which of two references at the same position wins.
 */
using System.Text.RegularExpressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting;

public static class ScriptObjectReferenceHelpers
{
    /// <summary>
    /// Allows '$' only as the first character; the rest may be letters, digits or underscores.
    /// </summary>
    private static readonly Regex _IdentifierTestRegex = new("^[$a-zA-Z][a-zA-Z0-9_]*$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    public static bool HasPriorityOver(this ScriptObjectReference reference, ScriptObjectReference other)
    {
        if (reference.StartIndex != other.StartIndex)
        {
            return false;
        }

        if (reference.LineNumber != other.LineNumber)
        {
            return false;
        }

        // Only references at the same line and start compete. A resolved reference (Type not
        // Unknown) beats an unresolved one; otherwise the longer name wins, and equal lengths give
        // false both ways.
        var isOtherHandle = reference.Type != Internal.SyntaxSegmentType.Unknown;
        var isCurrentHandle = other.Type != Internal.SyntaxSegmentType.Unknown;
        if (isOtherHandle == isCurrentHandle)
        {
            return reference.OriginalName.Length > other.OriginalName.Length;
        }

        return isOtherHandle;
    }

    public static bool IsValidName(string text)
    {
        return _IdentifierTestRegex.IsMatch(text);
    }

    public static ScriptObjectReference Create(IRegister register, string name, int lineNumber, int startIndex, SyntaxSegmentType usage)
    {
        var scriptObjectReference = new ScriptObjectReference
        {
            OriginalName = name,
            Type = Internal.SyntaxSegmentType.Unknown
        };

        ScriptUtilities.FillReference(register, scriptObjectReference);
        // The script's segment type and the reference's are the same enumeration under two names.
        scriptObjectReference.Usage = (Internal.SyntaxSegmentType)usage;
        scriptObjectReference.LineNumber = lineNumber;
        scriptObjectReference.StartIndex = startIndex;
        // The span covers one character more than the name; for example, Cam1 at 4 gives EndIndex
        // 9.
        scriptObjectReference.EndIndex = startIndex + name.Length + 1;

        return scriptObjectReference;
    }
}
