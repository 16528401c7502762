/*
 * Handles DateTime tags only: it gives them the "CJS:DateTime" web type and wraps values in
 * CjsDateTime on the way out. It unwraps a CjsDateTime on the way back in and passes anything else
 * through unchanged.
 */
using System;
using System.Composition;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    [Export(typeof(ITagValueToWebValueConverter))]
    [Shared]
    internal class DateTimeTagValueToWebValueConverter : ITagValueToWebValueConverter
    {
        public string GetWebType(Type tagDataType)
        {
            if (tagDataType != typeof(DateTime))
                return null;

            return "CJS:DateTime";

        }

        public object GetWebValue(Cognex.Designer.Core.Tags.ITag tag, bool storeReference)
        {
            var val = tag.GetValue();
            if (val == null)
                return null;

            // If the tag holds something other than a DateTime, that value is returned unwrapped.
            if (val is DateTime dt)
                return new CjsDateTime(dt);
            
            return val;
        }

        public object GetTagValue(object webValue)
        {
            // A date the web side sends back is turned into the DateTime the tag holds.
            return webValue is CjsDateTime date ? date.ToDateTime() : webValue;
        }

        public void ReleaseWebValue(string refUrl)
        {
        }
    }
}
