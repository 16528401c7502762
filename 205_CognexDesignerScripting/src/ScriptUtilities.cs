using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting
{
    /// <summary>
    /// Helpers for script text and for the objects a script names.
    /// </summary>
    public static class ScriptUtilities
    {
        private static readonly string[] LineBreaks = { "\r\n", "\n", "\r" };

        /// <summary>
        /// Writes onto the reference what the register knows of the object of its name: a function is a
        /// <see cref="Internal.SyntaxSegmentType.Func"/> of its return type, any other registered object a
        /// <see cref="Internal.SyntaxSegmentType.Tag"/> of its data type (a tag's) or its own type. A name the
        /// register does not hold leaves the reference as it is.
        /// </summary>
        public static void FillReference(IRegister register, ScriptObjectReference reference)
        {
            IApplicationComponent component;
            if (register == null || reference == null || string.IsNullOrEmpty(reference.OriginalName)
                || !register.TryGetComponent(reference.OriginalName, out component) || component == null)
                return;

            var function = component as IFunction;
            if (function != null)
            {
                reference.Type = Internal.SyntaxSegmentType.Func;
                reference.OriginalDataType = function.ReturnType;
                reference.IsReadOnly = true;
                return;
            }

            var tag = component as ITag;
            reference.Type = Internal.SyntaxSegmentType.Tag;
            reference.OriginalDataType = tag != null ? tag.DataType : component.GetType();
            reference.IsReadOnly = tag != null && tag.IsReadOnly;
        }

        /// <summary>The text's lines (any line break ends a line).</summary>
        /// <summary>
        /// True when both scripts hold the same lines (two missing scripts are the same).
        /// </summary>
        public static bool Compare(string[] lines, string[] otherLines)
        {
            if (lines == null || otherLines == null)
                return lines == otherLines;
            if (lines.Length != otherLines.Length)
                return false;
            for (int i = 0; i < lines.Length; i++)
            {
                if (!string.Equals(lines[i], otherLines[i], StringComparison.Ordinal))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the tag a script names in the register.
        /// </summary>
        public static bool TryGetDesignerTag(IRegister register, string name, out ITag tag)
        {
            IApplicationComponent component = null;
            tag = register != null && !string.IsNullOrEmpty(name) && register.TryGetComponent(name, out component) ? component as ITag : null;
            return tag != null;
        }

        /// <summary>
        /// Finds the function a script names in the register.
        /// </summary>
        public static bool TryGetDesignerFunction(IRegister register, string name, out IFunction function)
        {
            IApplicationComponent component = null;
            function = register != null && !string.IsNullOrEmpty(name) && register.TryGetComponent(name, out component) ? component as IFunction : null;
            return function != null;
        }

        public static string[] TextToLines(string text)
        {
            return (text ?? string.Empty).Split(LineBreaks, StringSplitOptions.None);
        }

        /// <summary>The lines joined into one text, one line break between two lines.</summary>
        public static string LinesToText(string[] lines)
        {
            return lines == null ? string.Empty : string.Join(Environment.NewLine, lines);
        }
    }
}
