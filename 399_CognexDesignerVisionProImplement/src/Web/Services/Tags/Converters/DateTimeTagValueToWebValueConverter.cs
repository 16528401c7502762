/*
 * Handles tags whose declared data type is exactly DateTime, reporting a web type name from the
 * resource strings and wrapping the value in a CjsDateTime for the web side.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.WebHMI.Controls;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    [Export(typeof(ITagValueToWebValueConverter))]
    [Shared]
    internal partial class DateTimeTagValueToWebValueConverter : ITagValueToWebValueConverter
    {
        public string GetWebType(Type tagDataType)
        {
            if (tagDataType == typeof(DateTime))
                return Strings.DateTimeConverterDateTimeWebType;
            return null;
        }

        public object GetWebValue(ITag tag, bool storeReference)
        {
            var value = tag.GetValue();
            if (value != null)
            {
                // The test is on the runtime value, not the declared type: any other non-null
                // value is returned as is, and null stays null.
                if (value is DateTime)
                    return new CjsDateTime((DateTime)value);
                return value;
            }
            return null;
        }

        public void ReleaseWebValue(string refUrl)
        {
        }
    }
}
