/*
 * Converts tags whose data type is a supported image type into web references. The tag's value is
 * registered with the view storage server, which returns a URL that is wrapped in a Ref, and
 * ReleaseWebValue later hands that URL back. Conversion runs one way only, because values coming
 * from the web are rejected.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Remote;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags.Converters
{
    [Export(typeof(ITagValueToWebValueConverter))]
    [Shared]
    internal class ViewTagValueToWebValueConverter : ITagValueToWebValueConverter
    {
        private readonly ILogger _logger = LogManager.GetLogger("Cognex.Designer.VisionPro.Implementation.Web"); 
        private readonly IViewStorageServer _viewStorageServer;

        [ImportingConstructor]
        public ViewTagValueToWebValueConverter(IViewStorageServer viewStorageServer)
        {
            _viewStorageServer = viewStorageServer;
        }

        public object GetTagValue(object webValue)
        {
            throw new NotSupportedException($"images tag values cannot be set from the web");
        }

        public string GetWebType(Type tagDataType)
        {
            // Only an exact type match counts, so a type that merely derives from a supported
            // image type gets null.
            if (!(WebSupportedType.SupportedImageTypes.Any(t => (t == tagDataType))))
            {
                return null;
            }

            return "Ref";
        }

        public object GetWebValue(ITag tag, bool storeReference)
        {
            // Without storeReference no view is registered and null is returned, so there is
            // nothing to release later.
            if (!storeReference)
            {
                return null;
            }

            string refName;
            try
            {
                // Registers the tag's current value under the tag's name and receives the
                // reference URL.
                refName = _viewStorageServer.GetViewUrl(tag.Handle.Name, tag.GetValue());
            }
            catch (Exception e)
            {
                // A failure to register the view is logged as a warning and yields null instead of
                // propagating.
                _logger.WarnException($"Could not get value for view {tag.Handle.Name}", e);
                return null;
            }

            return new Ref(WebSupportedType.ImageType, true, refName);
        }

        public void ReleaseWebValue(string refUrl)
        {
            // Expects a URL produced by GetWebValue and returns it to the view storage server.
            _viewStorageServer.ReleaseView(refUrl);
        }
    }
}
