/*
 * Picks, for each tag, the first converter whose GetWebType returns a non-empty name, and uses it
 * to build tag descriptors, read values for the web and write web values back to tags. The
 * converter list is fixed at construction: a new BasicTagValueToWebValueConverter first, then the
 * imported converters in their given order.
 */
using Cognex.Designer.Core.Tags;
using System;
using System.Composition;
using System.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    [Export(typeof(ITagToWebHelper))]
    [Shared]
    internal class TagToWebHelper : ITagToWebHelper
    {
        [ImportingConstructor]
        public TagToWebHelper([ImportMany] ITagValueToWebValueConverter[] valueConverters)
        {
            // Because this instance comes first, it wins over any imported converter for
            // primitives, strings, booleans, enums and arrays of these.
            this.converters = new ITagValueToWebValueConverter[] { new BasicTagValueToWebValueConverter() };
            if (valueConverters != null)
                this.converters = this.converters.Concat(valueConverters).ToArray();
        }

        public bool CanCreateTagDescriptor(ITag tag)
        {
            return !string.IsNullOrEmpty(this.GetWebType(tag.DataType));
        }

        public TagDescriptor CreateTagDescriptor(ITag tag)
        {
            // Name is null when the tag has no handle; DataType and CurrentValue come from the
            // same first-match lookup, and the value is read without storing a reference.
            var tagDescriptor = new TagDescriptor { Name = tag.Handle?.Name, DataType = this.GetWebType(tag.DataType), IsReadOnly = tag.IsReadOnly };
            tagDescriptor.CurrentValue = this.GetWebValue(tag, false);
            return tagDescriptor;
        }

        public object GetWebValue(ITag tag, bool storeReference)
        {
            foreach (var converter in this.converters)
            {
                if (!string.IsNullOrEmpty(converter.GetWebType(tag.DataType)))
                    return converter.GetWebValue(tag, storeReference);
            }
            return null;
        }

        public void ReleaseWebValue(string refUrl)
        {
            // Every converter is called, since a refUrl is not tied here to any one converter.
            foreach (var converter in this.converters)
                converter.ReleaseWebValue(refUrl);
        }

        public string GetWebType(Type dataType)
        {
            foreach (var converter in this.converters)
            {
                var result = converter.GetWebType(dataType);
                if (!string.IsNullOrEmpty(result))
                    return result;
            }
            return null;
        }

        public void SetTagValue(ITag tag, object webValue)
        {
            // Null is written straight to the tag without consulting any converter.
            if (webValue == null)
            {
                tag.SetValue(null);
                return;
            }
            else
            {
                foreach (var converter in this.converters)
                {
                    if (!string.IsNullOrEmpty(converter.GetWebType(tag.DataType)))
                    {
                        tag.SetValue(converter.GetTagValue(webValue));
                        return;
                    }
                }
            }
            // Reached only when the web value is non-null and no converter maps the tag's data
            // type.
            throw new NotSupportedException("");
        }

        public string Zone => Strings.TagToWebHelperZone;

        private readonly ITagValueToWebValueConverter[] converters;

        private static readonly ILogger logger = LogManager.GetLogger(Strings.TagToWebHelperLoggerName);
    }
}
