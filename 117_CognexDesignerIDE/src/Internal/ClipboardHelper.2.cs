/*
 * Copies arrays of ProjectContent to and from the Windows clipboard as serialized data. The
 * clipboard format name is the caller's format with DefaultFormatPrefix put in front. SetClipboard
 * serializes and stores the array. GetClipboard checks that the format is present, reads it back
 * and deserializes it. ContainsData only checks for presence. Both ends must use the same format
 * string.
 */
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;

namespace Cognex.Designer.IDE.Internal
{
    public abstract class ClipboardHelper
    {
        public const string DefaultFormatPrefix = "Designer_";

        public static void SetClipboard(string format, params ProjectContent[] contents)
        {
            var serializedContents = ObjectSerialization.Serialize(contents);
            Clipboard.SetData(DefaultFormatPrefix + format, serializedContents);
        }

        public static ProjectContent[] GetClipboard(string format)
        {
            // Returns null, not an empty array, when the format is absent or its data is null, so
            // callers must check for null.
            if (!Clipboard.ContainsData(DefaultFormatPrefix + format))
                return null;

            var data = Clipboard.GetData(DefaultFormatPrefix + format);
            if (data == null)
                return null;

            // Deserialization works from the string form of the retrieved clipboard object.
            var result = ObjectSerialization.Deserialize<ProjectContent[]>(data.ToString());
            return result;
        }

        /// <summary>
        /// Returns true if clipboard contents correspond to the format passed
        /// </summary>
        public static bool ContainsData(string format)
        {
            format = DefaultFormatPrefix + format;
            return Clipboard.ContainsData(format);
        }
    }
}
