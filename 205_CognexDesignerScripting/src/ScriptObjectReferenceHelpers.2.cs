using System.Text.RegularExpressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting
{
    /// <summary>
    /// Helper for a <see cref="ScriptObjectReference"/>.
    /// </summary>
    public static class ScriptObjectReferenceHelpers
    {
        /// <summary>
        /// The pattern allows only ASCII letters, digits and underscore. Because of the star
        /// quantifier, an empty string also matches, so an empty name counts as valid.
        /// </summary>
        private static readonly Regex SimpleReferenceNameRegex = new Regex(@"^([A-Z]|[a-z]|[0-9]|_)*$", RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

        /// <summary>
        /// Determines whether the specified text is valid name.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns><c>true</c> if the specified text is valid name; otherwise, <c>false</c>.</returns>
        public static bool IsValidName(string text)
        {
            // A null text makes Regex.IsMatch throw ArgumentNullException instead of returning
            // false.
            return SimpleReferenceNameRegex.IsMatch(text);
        }

        /// <summary>
        /// Creates the specified register.
        /// </summary>
        /// <param name="register">The register.</param>
        /// <param name="name">The name.</param>
        /// <param name="lineNumber">The line number.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="usage">The usage.</param>
        /// <returns>A <see cref="ScriptObjectReference"/>.</returns>
        public static ScriptObjectReference Create(IRegister register, string name, int lineNumber, int startIndex, SyntaxSegmentType usage)
        {
            var scriptObjectReference = new ScriptObjectReference
            {
                OriginalName = name,
                Type = SyntaxSegmentType.Unknown
            };

            // FillReference is given the reference while its Type is still Unknown, so anything it
            // resolves from the register is written onto it. Usage and the positions are set
            // afterwards, so whatever it may have set for them is overwritten.
            ScriptUtilities.FillReference(register, scriptObjectReference);

            scriptObjectReference.Usage = usage;
            scriptObjectReference.LineNumber = lineNumber;
            scriptObjectReference.StartIndex = startIndex;
            // The end index lies just past the name, so for startIndex 4 and name "abc" it
            // comes to 7.
            scriptObjectReference.EndIndex = startIndex + name.Length;
            return scriptObjectReference;
        }
    }
}
