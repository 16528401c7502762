// Converts tag values to and from the values the web services exchange (part 399's converters implement it and
// TagToWebHelper asks them in turn; no part holds it).
using System;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    internal interface ITagValueToWebValueConverter
    {
        /// <summary>The web type name for a tag data type, or null when this converter does not handle it.</summary>
        string GetWebType(Type tagDataType);

        object GetWebValue(ITag tag, bool storeReference);

        object GetTagValue(object webValue);

        void ReleaseWebValue(string refUrl);
    }
}
