/*
 * Maps booleans, numbers, chars, strings, enums and arrays of these to web type names, and passes
 * tag values through unchanged in both directions. A null web type means the converter does not
 * handle that type, so the helper moves on to the next converter.
 */
using System;
using System.Composition;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    [Shared]
    [Export(typeof(ITagValueToWebValueConverter))]
    internal class BasicTagValueToWebValueConverter : ITagValueToWebValueConverter
    {
        public object GetTagValue(object webValue)
        {
            return webValue;
        }

        public string GetWebType(Type tagDataType)
        {

            // Arrays recurse on the element type, so int[][] gives "Number" for int, then
            // "Number[]", then "Number[][]".
            if (tagDataType.IsArray)
            {
                string elementType = GetWebType(tagDataType.GetElementType());
                if (elementType != null)
                    return $"{elementType}[]";
                // If the element type is unsupported, the whole array is unsupported.
                return null;
            }

            if (tagDataType == typeof(bool))
                return "Bool";

            if (tagDataType == typeof(byte))
                return "Number";

            if (tagDataType == typeof(sbyte) || tagDataType == typeof(short))
                return "Number";

            if (tagDataType == typeof(ushort))
                return "Number";

            if (tagDataType == typeof(int) || tagDataType == typeof(uint))
                return "Number";

            if (tagDataType == typeof(long) || tagDataType == typeof(ulong))
                return "Number";

            if (tagDataType == typeof(float))
                return "Number";
            if (tagDataType == typeof(double))
                return "Number";

            if (tagDataType == typeof(char))
                return "String";

            if (tagDataType == typeof(string))
                return "String";

            // Every enum becomes "String", whatever its underlying type.
            if (tagDataType.IsEnum)
                return "String";

            return null;
        }

        public object GetWebValue(ITag tag, bool storeReference)
        {
            // The raw value is returned whatever storeReference is.
            return tag.GetValue();
        }

        /// <summary>
        /// There is nothing to release, because this converter stores no references.
        /// </summary>
        public void ReleaseWebValue(string refUrl)
        {
        }
    }

}
