// The messages part 214's helpers look up by id (no string table of the part stands in the tree):
// written from the ids' names.
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.Internal
{
    internal enum UIRStringId
    {
        CollectionTypeNotSupported,
        ElementTypeNotSupported,
        ImageConversionException,
        ImageGraphicsComponentNotFound
    }

    internal static class UIRString
    {
        private static readonly Dictionary<UIRStringId, string> Texts = new Dictionary<UIRStringId, string>
        {
            { UIRStringId.CollectionTypeNotSupported, "The collection type {0} is not supported." },
            { UIRStringId.ElementTypeNotSupported, "The element type {0} is not supported." },
            { UIRStringId.ImageConversionException, "The image could not be converted." },
            { UIRStringId.ImageGraphicsComponentNotFound, "The image graphics component was not found." },
        };

        public static string Get(UIRStringId id)
        {
            return Texts[id];
        }
    }
}
