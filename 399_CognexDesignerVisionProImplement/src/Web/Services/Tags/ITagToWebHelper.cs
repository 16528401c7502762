// Turns tags into the descriptors and values the web services exchange (TagToWebHelper implements it; the tag
// resources and subscriptions of part 399 call it; no part holds it).
using System;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    internal interface ITagToWebHelper
    {
        string Zone { get; }

        bool CanCreateTagDescriptor(ITag tag);

        TagDescriptor CreateTagDescriptor(ITag tag);

        object GetWebValue(ITag tag, bool storeReference);

        void ReleaseWebValue(string refUrl);

        string GetWebType(Type dataType);

        void SetTagValue(ITag tag, object webValue);
    }
}
