/*
 * Picks a converter for each tag from an ordered list: the basic converter comes first, followed
 * by every imported converter. Type lookup, reading and writing all take the first converter that
 * returns a non-empty web type for the tag's DataType, so the three operations always agree on
 * which converter is used. Release requests go to every converter.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters;
using Cognex.Designer.Core.Tags;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.VisionPro.Interfaces.Web;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    [Shared]
    [Export(typeof(ITagToWebHelper))]
    internal class TagToWebHelper : ITagToWebHelper
    {
        readonly ITagValueToWebValueConverter[] _valueConverters;

        /// <summary>
        /// Logging
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger(nameof(TagToWebHelper));

        [ImportingConstructor]
        public TagToWebHelper([ImportMany] ITagValueToWebValueConverter[] valueConverters)
        {
            // The basic converter is placed first, so it wins for any type it maps, even when an
            // imported converter also maps that type.
            _valueConverters = new ITagValueToWebValueConverter[] { new BasicTagValueToWebValueConverter() };

            if (valueConverters != null)
                _valueConverters = _valueConverters.Concat(valueConverters).ToArray();
        }

        /// <summary>
        /// A tag is supported only when some converter gives it a non-empty web type.
        /// </summary>
        public bool CanCreateTagDescriptor(ITag tag)
        {
            return !string.IsNullOrEmpty(GetWebType(tag.DataType));
        }

        public TagDescriptor CreateTagDescriptor(ITag tag)
        {
            var tagDescriptor = new TagDescriptor
                                    {
                                        Name = tag.Handle?.Name,
                                        DataType = GetWebType(tag.DataType),
                                        IsReadOnly = tag.IsReadOnly,
                                        CurrentValue = GetWebValue(tag, storeReference: false)
                                    };
            return tagDescriptor;
        }

        public object GetWebValue(ITag tag, bool storeReference)
        {
            foreach (var converter in _valueConverters)
            {
                // Choosing by the same test as GetWebType keeps the value in step with the
                // advertised DataType.
                if (string.IsNullOrEmpty(converter.GetWebType(tag.DataType)))
                    continue;

                return converter.GetWebValue(tag, storeReference);
            }

            // Returns null when no converter supports the tag's type.
            return null;
        }

        public void ReleaseWebValue(string refUrl)
        {
            var converters = _valueConverters;
            // The refUrl does not say which converter made the reference, so every converter is
            // asked to release it.
            for (int i = 0; i < converters.Length; i++)
            {
                converters[i].ReleaseWebValue(refUrl);
            }
        }

        public string GetWebType(Type dataType)
        {
            foreach (var converter in _valueConverters)
            {
                string webType = converter.GetWebType(dataType);
                if (!string.IsNullOrEmpty(webType))
                {
                    return webType;
                }
            }

            return null;
        }

        public void SetTagValue(ITag tag, object webValue)
        {
            // A null web value skips the converters, so null can be set on a tag of any type.
            if (webValue == null)
            {
                tag.SetValue(null);
                return;
            }

            foreach (var converter in _valueConverters)
            {
                if (string.IsNullOrEmpty(converter.GetWebType(tag.DataType)))
                    continue;

                var convertedValue = converter.GetTagValue(webValue);
                tag.SetValue(convertedValue);
                return;
            }

            // Thrown when a non-null value arrives for a type that no converter handles.
            throw new NotSupportedException($"{nameof(webValue)}");
        }

        public string Zone => nameof(VisionProAppTagService);
    }
}
