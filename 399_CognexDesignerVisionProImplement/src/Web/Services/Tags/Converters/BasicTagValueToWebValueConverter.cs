/*
 * Maps .NET primitive, string, boolean, enum and array tag types to web type names, and passes
 * values through unchanged in both directions. TagToWebHelper puts a new instance first in its
 * converter list, so any type matched here never reaches the other converters.
 */
using Cognex.Designer.Core.Tags;
using System;
using System.Composition;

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
            if (tagDataType == typeof(Byte) || tagDataType == typeof(Int16) || tagDataType == typeof(Int32) ||
                tagDataType == typeof(Int64) || tagDataType == typeof(UInt16) || tagDataType == typeof(UInt32) ||
                tagDataType == typeof(UInt64) || tagDataType == typeof(SByte))
                return "Integer";
            if (tagDataType == typeof(Single) || tagDataType == typeof(Double))
                return "Integer";
            if (tagDataType == typeof(Char) || tagDataType == typeof(String))
                return "Text";
            if (tagDataType == typeof(Boolean))
                return "Boolean";
            // Enums are reported as Text, but GetWebValue still returns the enum object itself.
            if (tagDataType.IsEnum)
                return "Text";
            if (tagDataType.IsArray)
            {
                // Recurses on the element type, so int[] gives "IntegerArray" and int[][] gives
                // "IntegerArrayArray"; an array of an unmapped type such as DateTime[] falls
                // through to null.
                var elementType = this.GetWebType(tagDataType.GetElementType());
                if (elementType != null)
                    return elementType + "Array";
            }
            return null;
        }

        public object GetWebValue(ITag tag, bool storeReference)
        {
            return tag.GetValue();
        }

        public void ReleaseWebValue(string refUrl)
        {
        }
    }
}
